/*
 * Runs a fixed set of rule checks over one XBRL instance document and the schema and linkbase
 * documents held by a LocalDAO, and records each failure as an error code. Each check method
 * builds the matching element validator, walks one kind of element, and turns a non-zero result
 * into one or more codes. A code is added only for the categories (USGAAP, FRIS, XBRL, FRTA,
 * Dimension) whose localDAO switch is on. Codes go into the map ErrorModel.addFile returns for the
 * owning file, inside the category maps the constructor takes from the DAO's error detail. Most
 * details have the form "subject!!linenumber". Static helpers at the end test strings for ASCII,
 * file-name form, active content and XML well-formedness.
 */
using System;
using ikvm.extensions;

namespace com.brarozo.xbrl.validator.process
{
	using SchemaRefValidator = com.brarozo.xbrl.validator.ElementValidators.SchemaRefValidator;
	using ArcRoleTypeValidator = com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator;
	using ArcsValidator = com.brarozo.xbrl.validator.ElementValidators.ArcsValidator;
	using FootNoteLinkValidator = com.brarozo.xbrl.validator.ElementValidators.FootNoteLinkValidator;
	using FootNoteValidator = com.brarozo.xbrl.validator.ElementValidators.FootNoteValidator;
	using InsElementValidator = com.brarozo.xbrl.validator.ElementValidators.InsElementValidator;
	using InstLinkBaseRefValidator = com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator;
	using LinkBaseRefValidator = com.brarozo.xbrl.validator.ElementValidators.LinkBaseRefValidator;
	using RoleTypeValidator = com.brarozo.xbrl.validator.ElementValidators.RoleTypeValidator;
	using XsdElementValidator = com.brarozo.xbrl.validator.ElementValidators.XsdElementValidator;
	using LocalDAO = com.brarozo.xbrl.validator.dao.LocalDAO;
	using ArcRoleType = com.brarozo.xbrl.validator.dao.ArcRoleType;
	using Arcs = com.brarozo.xbrl.validator.dao.Arcs;
	using Context = com.brarozo.xbrl.validator.dao.Context;
	using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;
	using FootNote = com.brarozo.xbrl.validator.dao.FootNote;
	using FootNoteLink = com.brarozo.xbrl.validator.dao.FootNoteLink;
	using InsElement = com.brarozo.xbrl.validator.dao.InsElement;
	using InstanceDocument = com.brarozo.xbrl.validator.dao.InstanceDocument;
	using LinkBaseRef = com.brarozo.xbrl.validator.dao.LinkBaseRef;
	using LinkbaseDocument = com.brarozo.xbrl.validator.dao.LinkbaseDocument;
	using RoleType = com.brarozo.xbrl.validator.dao.RoleType;
	using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;
	using SchemaRef = com.brarozo.xbrl.validator.dao.SchemaRef;
	using Unit = com.brarozo.xbrl.validator.dao.Unit;
	using XsdElement = com.brarozo.xbrl.validator.dao.XsdElement;
	using ErrorModel = com.brarozo.xbrl.validator.datamodel.ErrorModel;
	using ContextValidator = com.brarozo.xbrl.validator.ElementValidators.ContextValidator;
	using UnitValidator = com.brarozo.xbrl.validator.ElementValidators.UnitValidator;
	using Logger = org.apache.log4j.Logger;

	/// <summary>
	/// Implements java.lang.Runnable, so run() can start the whole pass on a Java-style thread. All
	/// state comes from the LocalDAO given to the constructor.
	/// </summary>
	public class CommonValidator : java.lang.Runnable
	{
		/// <summary>
		/// Instance checks run only when the DAO supplied an instance document. The schema and
		/// linkbase checks after the block run in every case. Each check adds its own codes, so the
		/// order here sets the order of entries, not their outcome.
		/// </summary>
		public virtual void startValidation()
		{
			// Prints whole seconds, because integer division drops the milliseconds; for example
			// 12345 ms prints as 12.
			Console.WriteLine("Common Validation start " + java.lang.System.currentTimeMillis() / 1000);

			if (instanceDocument != null)
			{
					validateSchemaRef();
					validateContext();
					validateUnit();
					validateLinkBase();
					validateFootNoteLink();
					validateItem();
			}
			validateArcRoleType();
			validateArcs();
			validateLinkBaseRef();
			validateRoleType();
			validateElement();
			Console.WriteLine("Common Validation end " + java.lang.System.currentTimeMillis() / 1000);
}

		/// <summary>
		/// Static, so one logger serves every instance, and setCommonValidatorlogger swaps it for
		/// all of them at once.
		/// </summary>
		private static Logger CommonValidatorlogger = Logger.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(FRTAValidator).TypeHandle));
        /// <summary>
        /// Schema documents from the DAO. Each entry is cast to SchemaDocument, and entries flagged
        /// by isFlag() are skipped unless the DAO's import switch is on.
        /// </summary>
        private java.util.List arrSchemaDocument;

        /// <summary>
        /// Linkbase documents from the DAO, cast to LinkbaseDocument. Only validateArcs walks them,
        /// with the same flag skip as the schema list.
        /// </summary>
        private java.util.List arrLinkBaseDocument;

        /// <summary>
        /// Null means no instance document, and startValidation then skips every instance check.
        /// </summary>
        private InstanceDocument instanceDocument;

        /// <summary>
        /// Supplies the per-category on/off switches, the import switch and the shared error
        /// detail. Several validators also take it in their constructors.
        /// </summary>
        private LocalDAO localDAO;

        /// <summary>
        /// Each of these five maps is the category branch the constructor gets from
        /// ErrorModel.addErrorType on the DAO's error detail. Check methods then add per-file maps
        /// inside it.
        /// </summary>
        private java.util.HashMap localErrorDetailUSGAAP;

        private java.util.HashMap localErrorDetailFRIS;

        private java.util.HashMap localErrorDetailXBRL;

        private java.util.HashMap localErrorDetailFRTA;

        private java.util.HashMap localErrorDetailDimension;

		/// <summary>
		/// SchemaRef validasyonu iceren <method>validateSchemaRef</method> metodu
		/// </summary>
        public virtual void validateSchemaRef()
		{
			// The entry and exit messages frame each check in the log at INFO level.
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateSchemaRef method of CommonValidator ...");
			try
			{
				// Reads the schemaRef entries of the instance. The FRIS and XBRL file maps are
				// fetched once before the loop and reused for every entry.
				java.util.List schemaList = instanceDocument.getArrSchemaRef();
				SchemaRefValidator schemaRefValidator = new SchemaRefValidator(localDAO);
				java.util.HashMap hm = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailFRIS);
				java.util.HashMap hmXbrl = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailXBRL);
				for (int i = 0; i < schemaList.size(); i++)
				{
					// The result code decides the entry: 1 and 2 give different XBRL codes but the
					// same FRIS code. Any other value adds nothing.
					int result = schemaRefValidator.chkSchemaRef((SchemaRef)schemaList.get(i));
					if (result == 1)
					{
						if (localDAO.isCHKXBRL())
						{
							// The XBRL detail uses the literal "schemaRef" as subject, while the
							// FRIS detail below uses the entry's href.
							ErrorModel.addErrorCode("xbrl_schemaref_1", hmXbrl, "schemaRef!!" + ((SchemaRef) schemaList.get(i)).getLinenumber());
						}
						if (localDAO.isCHKFRIS())
						{
							ErrorModel.addErrorCode("fris_schemaref_1", hm, ((SchemaRef) schemaList.get(i)).getHref() + "!!" + ((SchemaRef) schemaList.get(i)).getLinenumber());
						}
					}
					else if (result == 2)
					{
						if (localDAO.isCHKXBRL())
						{
							ErrorModel.addErrorCode("xbrl_schemaref_2", hmXbrl, "schemaRef!!" + ((SchemaRef) schemaList.get(i)).getLinenumber());
						}
						if (localDAO.isCHKFRIS())
						{
							ErrorModel.addErrorCode("fris_schemaref_1", hm, ((SchemaRef) schemaList.get(i)).getHref() + "!!" + ((SchemaRef) schemaList.get(i)).getLinenumber());
						}
					}
				}
			}
			catch (Exception e)
			{
				// An exception ends the loop, so entries after the failing one are not checked.
				// The exit log line still runs.
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateSchemaRef method of CommonValidator.");
		}
		/// <summary>
		/// Context validasyonu iceren <method>validateContext</method> metodu
		/// </summary>

		public virtual void validateContext()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateContext method of CommonValidator ...");
			ContextValidator ContextValidator = new ContextValidator();
			// The first pass collects the start and end dates of every duration context, meaning
			// any context with a non-empty start date. The two lists are filled together, so index
			// k in both belongs to the same context.
			java.util.List listContext = instanceDocument.getArrContext();
			java.util.HashMap hm = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailFRIS);
			java.util.HashMap hmUSGAAP = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailUSGAAP);
			java.util.ArrayList contextEndDateList = new java.util.ArrayList();
			java.util.ArrayList contextStartDateList = new java.util.ArrayList();
			for (int i = 0; i < listContext.size(); i++)
			{
				if (((Context)listContext.get(i)).getPeriod().getStartDate() != null && !((Context)listContext.get(i)).getPeriod().getStartDate().Equals(""))
				{
					contextEndDateList.add(((Context)listContext.get(i)).getPeriod().getEndDate());
					contextStartDateList.add(((Context)listContext.get(i)).getPeriod().getStartDate());
				}
			}
			// Each context then gets four independent checks. One context can produce up to four
			// USGAAP and two FRIS entries.
			try
			{
				for (int i = 0; i < listContext.size(); i++)
				{
					if (ContextValidator.chkContextSEqual((Context)listContext.get(i), instanceDocument) == 1)
					{
						if (localDAO.isCHKUSGAAP())
						{
							// instanceDocument.getArrContext() is the same list as listContext, so
							// the index i points at the same context.
							ErrorModel.addErrorCode("60507", hmUSGAAP, ((Context)instanceDocument.getArrContext().get(i)).getId() + "!!" + ((Context)instanceDocument.getArrContext().get(i)).getLinenumber());
						}
						if (localDAO.isCHKFRIS())
						{
							ErrorModel.addErrorCode("fris_context_1", hm, ((Context)listContext.get(i)).getId() + "!!" + ((Context)listContext.get(i)).getLinenumber());
						}
					}
					if (ContextValidator.chkUnUsedContext((Context)listContext.get(i), instanceDocument) == 1)
					{
						if (localDAO.isCHKUSGAAP())
						{
							ErrorModel.addErrorCode("60508", hmUSGAAP, ((Context)instanceDocument.getArrContext().get(i)).getId() + "!!" + ((Context)instanceDocument.getArrContext().get(i)).getLinenumber());
						}
						if (localDAO.isCHKFRIS())
						{
							ErrorModel.addErrorCode("fris_context_2", hm, ((Context)listContext.get(i)).getId() + "!!" + ((Context)listContext.get(i)).getLinenumber());
						}
					}
					// Duration contexts only. Their start date is tested against the collected end
					// dates. The detail names this context and the first context whose end date
					// equals that start date, e.g. "c2/c1!!42". When no context matches, the null
					// id joins as an empty string, e.g. "c2/!!42".
					if (!((Context)instanceDocument.getArrContext().get(i)).getPeriod().getStartDate().Equals("") && ContextValidator.chkUSGAAPDurationStartDateEndDate(((Context)instanceDocument.getArrContext().get(i)).getPeriod().getStartDate(), contextEndDateList) == 1)
					{
						if (localDAO.isCHKUSGAAP()) ErrorModel.addErrorCode("60509", hmUSGAAP, ((Context)instanceDocument.getArrContext().get(i)).getId() + "/" + getContextIdforendDate(((Context)instanceDocument.getArrContext().get(i)).getPeriod().getStartDate(), instanceDocument.getArrContext()) + "!!" + ((Context)instanceDocument.getArrContext().get(i)).getLinenumber());
					}
					// Instant contexts only (empty start date). Their end date is tested against
					// the collected start dates. The second id in the detail comes from the first
					// context whose start date equals it.
					if (((Context)instanceDocument.getArrContext().get(i)).getPeriod().getStartDate().Equals("") && ContextValidator.chkUSGAAPInstanceDate(((Context)instanceDocument.getArrContext().get(i)).getPeriod().getEndDate(), contextStartDateList) == 1)
					{
						if (localDAO.isCHKUSGAAP()) ErrorModel.addErrorCode("60510", hmUSGAAP, ((Context)instanceDocument.getArrContext().get(i)).getId() + "/" + getContextIdforstartDate(((Context)instanceDocument.getArrContext().get(i)).getPeriod().getEndDate(), instanceDocument.getArrContext()) + "!!" + ((Context)instanceDocument.getArrContext().get(i)).getLinenumber());
					}
				}

			}
			catch (Exception e)
			{
				// An exception stops checking the remaining contexts. The date-collection pass
				// above runs outside this try, so a failure there leaves the method.
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateContext method of CommonValidator.");
		}
		/// <summary>
		/// Unit validasyonu iceren <method>validateUnit</method> metodu
		/// </summary>

		public virtual void validateUnit()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateUnit method of CommonValidator...");
			try
			{
				// One check per unit. Result 1 gives a FRIS and a USGAAP entry, both with the unit
				// id and line.
				UnitValidator UnitValidator = new UnitValidator();
				java.util.List unitList = instanceDocument.getArrUnit();
				java.util.HashMap hm = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailFRIS);
				java.util.HashMap hmUSGAAP = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailUSGAAP);
				for (int i = 0; i < unitList.size(); i++)
				{
					if (UnitValidator.chkUnitSEqual((Unit) unitList.get(i), instanceDocument) == 1)
					{
						if (localDAO.isCHKFRIS())
						{
							ErrorModel.addErrorCode("fris_unit_1", hm, ((Unit)unitList.get(i)).getId() + "!!" + ((Unit)unitList.get(i)).getLinenumber());
						}
						if (localDAO.isCHKUSGAAP())
						{
							ErrorModel.addErrorCode("60511", hmUSGAAP, ((Unit) unitList.get(i)).getId() + "!!" + ((Unit) unitList.get(i)).getLinenumber());
						}
					}
				}
			}
			catch (Exception e)
			{
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateUnit method of CommonValidator.");
		}
		/// <summary>
		/// LinkBase validasyonu iceren <method>validateLinkBase</method> metodu
		/// </summary>

		public virtual void validateLinkBase()
		{
			// This body has no try/catch. An exception here leaves startValidation, so the checks
			// after it in that call do not run.
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateLinkBase method of CommonValidator...");

				java.util.List linkBaseList = instanceDocument.getArrLinkBaseRef();

				InstLinkBaseRefValidator instLinkBaseRefValidator = new InstLinkBaseRefValidator();

				java.util.HashMap hm = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailFRIS);

				java.util.HashMap hmXbrl = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailXBRL);

				// A null linkbaseRef list is skipped, but the FRIS and XBRL file maps above have
				// already been fetched for the instance file.
				if (linkBaseList != null)
				{
					for (int i = 0; i < linkBaseList.size(); i++)
					{
						int result = instLinkBaseRefValidator.chkHref((LinkBaseRef) linkBaseList.get(i));
						// Result 1 adds only an XBRL code. Result 2 adds an XBRL code and a FRIS
						// code with the href.
						if (result == 1)
						{
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_linkbaseref_1", hmXbrl, "linkbaseRef!!" + ((LinkBaseRef)linkBaseList.get(i)).getLinenumber());
							}
						}
						else if (result == 2)
						{
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_linkbaseref_2", hmXbrl, "linkbaseRef!!" + ((LinkBaseRef) linkBaseList.get(i)).getLinenumber());
							}
							if (localDAO.isCHKFRIS())
							{
								ErrorModel.addErrorCode("fris_linkbase_1", hm, ((LinkBaseRef) linkBaseList.get(i)).getHref() + "!!" + ((LinkBaseRef) linkBaseList.get(i)).getLinenumber());
							}
						}
					}
				}
				CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateLinkBase method of CommonValidator.");
		}
		/// <summary>
		/// FootNoteLink validasyonu iceren <method>validateFootNoteLink</method> metodu
		/// </summary>

		public virtual void validateFootNoteLink()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateFootNoteLink method of CommonValidator...");
			try
			{
				FootNoteLinkValidator FootNoteLinkValidator = new FootNoteLinkValidator();
				java.util.List ListFootNoteLink = instanceDocument.getArrFootNoteLink();
				java.util.HashMap hm = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailFRIS);
				java.util.HashMap hmUSGAAP = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailUSGAAP);
				java.util.HashMap hmXbrl = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailXBRL);
				// For each footnote link: two role checks on the link itself, then a check on each
				// of its footnote arcs, then a check on each of its footnotes.
				for (int i = 0; i < ListFootNoteLink.size(); i++)
				{
					if (FootNoteLinkValidator.chkrole((FootNoteLink) ListFootNoteLink.get(i)) == 1)
					{
						if (localDAO.isCHKFRIS())
						{
							ErrorModel.addErrorCode("fris_footnote_1", hm, ((FootNoteLink)ListFootNoteLink.get(i)).getRole() + "!!" + ((FootNoteLink)ListFootNoteLink.get(i)).getLinenumber());
						}
						if (localDAO.isCHKUSGAAP())
						{
							// This USGAAP code and the one for the arcrole check carry an empty
							// detail, so they name neither the element nor a line.
							ErrorModel.addErrorCode("60526", hmUSGAAP, "");
						}
					}
					if (FootNoteLinkValidator.chkarcrole((FootNoteLink) ListFootNoteLink.get(i)) == 1)
					{
						if (localDAO.isCHKFRIS())
						{
							ErrorModel.addErrorCode("fris_footnote_4", hm, ((FootNoteLink)ListFootNoteLink.get(i)).getRole() + "!!" + ((FootNoteLink)ListFootNoteLink.get(i)).getLinenumber());
						}
						if (localDAO.isCHKUSGAAP())
						{
							ErrorModel.addErrorCode("usgaap_footnote_8", hmUSGAAP, "");
						}
					}
					java.util.List arrFootNoteArcs = ((FootNoteLink)ListFootNoteLink.get(i)).getArrFootNoteArcs();
					for (int j = 0; j < arrFootNoteArcs.size(); j++)
					{
						// Both result 1 and result 2 raise the same USGAAP code 60530, with the
						// arcrole as subject. The XBRL codes differ and use the arc's target as
						// subject.
						int result = FootNoteLinkValidator.chkFootNoteLinkArcRole((Arcs)arrFootNoteArcs.get(j));
						if (result == 1)
						{
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_footnote_6", hmXbrl, ((Arcs)arrFootNoteArcs.get(j)).getTo() + "!!" + ((Arcs)arrFootNoteArcs.get(j)).getLinenumber());
							}
							if (localDAO.isCHKUSGAAP())
							{
								ErrorModel.addErrorCode("60530", hmUSGAAP, ((Arcs)arrFootNoteArcs.get(j)).getArcRole() + "!!" + ((Arcs)arrFootNoteArcs.get(j)).getLinenumber());
							}
						}
						else if (result == 2)
						{
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_footnote_7", hmXbrl, ((Arcs)arrFootNoteArcs.get(j)).getTo() + "!!" + ((Arcs)arrFootNoteArcs.get(j)).getLinenumber());
							}
							if (localDAO.isCHKUSGAAP())
							{
								ErrorModel.addErrorCode("60530", hmUSGAAP, ((Arcs)arrFootNoteArcs.get(j)).getArcRole() + "!!" + ((Arcs)arrFootNoteArcs.get(j)).getLinenumber());
							}
						}
					}
					java.util.List arrFootNote = ((FootNoteLink) ListFootNoteLink.get(i)).getArrFootNote();
					// A new FootNoteValidator is built for each footnote link, with the DAO passed
					// in.
					FootNoteValidator FootNoteValidator = new FootNoteValidator(localDAO);
					for (int j = 0; j < arrFootNote.size(); j++)
					{
						// The XBRL entry names the footnote's role, while the USGAAP entry names
						// its label.
						if (FootNoteValidator.chkFootNoteRole((FootNote) arrFootNote.get(j)) == 1)
						{
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_footnote_4", hmXbrl, ((FootNote)arrFootNote.get(j)).getRole() + "!!" + ((FootNote)arrFootNote.get(j)).getLinenumber());
							}
							if (localDAO.isCHKUSGAAP())
							{
								ErrorModel.addErrorCode("60528", hmUSGAAP, ((FootNote)arrFootNote.get(j)).getLabel() + "!!" + ((FootNote)arrFootNote.get(j)).getLinenumber());
							}
						}
					}
				}

			}
			catch (Exception e)
			{
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateFootNoteLink method of CommonValidator.");
		}
		/// <summary>
		/// Item validasyonu iceren <method>validateItem</method> metodu
		/// </summary>

		public virtual void validateItem()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateItem method of CommonValidator...");
			try
			{
				java.util.List elementList = instanceDocument.getArrElement();
				InsElementValidator elementValidator = new InsElementValidator(localDAO);
				java.util.HashMap hm = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailFRIS);
				java.util.HashMap hmUSGAAP = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailUSGAAP);
				// Tracks the local names already seen, so only the first fact with a given local
				// name is passed to chkduplicate_item. For example, three facts of one concept
				// give one check and at most one FRIS and one USGAAP entry.
				java.util.HashSet hasset = new java.util.HashSet();
				for (int i = 0; i < elementList.size(); i++)
				{
					if (!hasset.contains(((InsElement)elementList.get(i)).getLocalName()))
					{
						hasset.add(((InsElement)elementList.get(i)).getLocalName());
						if (elementValidator.chkduplicate_item((InsElement) elementList.get(i), instanceDocument) == 1)
						{
							if (localDAO.isCHKFRIS())
							{
								ErrorModel.addErrorCode("fris_item_1", hm, ((InsElement)elementList.get(i)).getLocalName() + "!!" + ((InsElement)elementList.get(i)).getLinenumber());
							}
							if (localDAO.isCHKUSGAAP())
							{
								ErrorModel.addErrorCode("60512", hmUSGAAP, ((InsElement)elementList.get(i)).getLocalName() + "!!" + ((InsElement)elementList.get(i)).getLinenumber());
							}
						}
					}
				}
				// Empties the set before the method ends. A new set is built on every call anyway.
				hasset.clear();
			}
			catch (Exception e)
			{
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateItem method of CommonValidator.");
		}
		/// <summary>
		/// ArcRoleType validasyonu iceren <method>validateArcRoleType</method> metodu
		/// </summary>

		public virtual void validateArcRoleType()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateArcRoleType method of CommonValidator ...");
			ArcRoleTypeValidator ArcRoleTypeValidator = new ArcRoleTypeValidator();
			try
			{
				// This loop, and those in validateLinkBaseRef, validateRoleType and
				// validateElement, skips schemas where isFlag() is true unless localDAO.isIMPORT()
				// is on.
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					// Codes go to the FRTA and XBRL maps of the schema's own file. The whole
					// schema list is passed to the validator, so the check can look across
					// documents.
					java.util.HashMap hm = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailFRTA);
					java.util.HashMap hmXbrl = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailXBRL);
					java.util.List listArcRoleType = ((SchemaDocument) arrSchemaDocument.get(i)).getArrArcRoleType();
					for (int j = 0; j < listArcRoleType.size(); j++)
					{
						if (ArcRoleTypeValidator.chkArcRoleType((ArcRoleType) listArcRoleType.get(j), arrSchemaDocument) == 1)
						{
							if (localDAO.isCHKFRTA())
							{
								ErrorModel.addErrorCode("frta_arcroletype_1", hm, ((ArcRoleType) listArcRoleType.get(j)).getId() + "!!" + ((ArcRoleType) listArcRoleType.get(j)).getLinenumber());
							}
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_arcroletype_1", hmXbrl, ((ArcRoleType) listArcRoleType.get(j)).getId() + "!!" + ((ArcRoleType) listArcRoleType.get(j)).getLinenumber());
							}

						}
					}
				}
			}
			catch (Exception e)
			{
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateArcRoleType method of CommonValidator.");
		}
		/// <summary>
		/// Arcs validasyonu iceren <method>validateArcs</method> metodu
		/// </summary>

		public virtual void validateArcs()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateArcs method of CommonValidator");
			ArcsValidator arcsValidator = new ArcsValidator(localDAO);
			try
			{
				// For each linkbase, the arcs of all its extended links are merged into one list.
				// The arc checks below then run once over that list with the linkbase's four file
				// maps.
				for (int i = 0; i < arrLinkBaseDocument.size(); i++)
				{
					if (((LinkbaseDocument)arrLinkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
					continue;
					}
					java.util.HashMap hm = ErrorModel.addFile(((LinkbaseDocument) arrLinkBaseDocument.get(i)).getFileName(), localErrorDetailFRTA);
					java.util.HashMap hmXbrl = ErrorModel.addFile(((LinkbaseDocument) arrLinkBaseDocument.get(i)).getFileName(), localErrorDetailXBRL);
					java.util.HashMap hmusgaap = ErrorModel.addFile(((LinkbaseDocument) arrLinkBaseDocument.get(i)).getFileName(), localErrorDetailUSGAAP);
					java.util.HashMap hmDimension = ErrorModel.addFile(((LinkbaseDocument) arrLinkBaseDocument.get(i)).getFileName(), localErrorDetailDimension);
					java.util.List listArcs = new java.util.ArrayList();
					for (int j = 0; j < ((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
					{
						listArcs.addAll(((ExtendedLink)((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs());
					}

					for (int j = 0; j < listArcs.size(); j++)
					{
						// Dimension-domain and dimension-default arcs get a target check against
						// their own linkbase. A failure gives different Dimension codes but the
						// same USGAAP code 61603.
						if (((Arcs)listArcs.get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
						{
							if (arcsValidator.chkDimensionTarget((Arcs) listArcs.get(j), (LinkbaseDocument) arrLinkBaseDocument.get(i)) == 1)
							{
								if (localDAO.isCHKDIMENSION())
								{
									ErrorModel.addErrorCode("dim_arc_8", hmDimension, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
								}
								// The USGAAP code is left out for arcs whose use attribute is
								// "prohibited". The Dimension code is still added for them.
								if (localDAO.isCHKUSGAAP() && !((Arcs)listArcs.get(j)).getUse().Equals("prohibited"))
								{
									ErrorModel.addErrorCode("61603", hmusgaap, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
								}
							}
						}
						if (((Arcs)listArcs.get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-default"))
						{
							if (arcsValidator.chkDimensionTarget((Arcs) listArcs.get(j), (LinkbaseDocument) arrLinkBaseDocument.get(i)) == 1)
							{
								if (localDAO.isCHKDIMENSION())
								{
									ErrorModel.addErrorCode("dim_arc_18", hmDimension, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
								}
								if (localDAO.isCHKUSGAAP() && !((Arcs)listArcs.get(j)).getUse().Equals("prohibited"))
								{
									ErrorModel.addErrorCode("61603", hmusgaap, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
								}
							}
						}
						// The result variable is reassigned by each check before it is read, so no
						// result carries over to the next check.
						int result = arcsValidator.chkClosed((Arcs) listArcs.get(j));
						if (result == 2)
						{
							if (localDAO.isCHKUSGAAP()) ErrorModel.addErrorCode("61606", hmusgaap, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
						}
						if (result == 1)
						{
							if (localDAO.isCHKDIMENSION()) ErrorModel.addErrorCode("dim_arc_11", hmDimension, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
						}
						// A result of 2 from the order check is reported only for arcs whose local
						// name does not contain "labelArc". A result of 1 is reported for every
						// arc.
						result = arcsValidator.chkOrder((Arcs) listArcs.get(j));
						if (!((Arcs)listArcs.get(j)).getLocalName().Contains("labelArc"))
						{
							if (result == 2)
							{
								if (localDAO.isCHKFRTA()) ErrorModel.addErrorCode("frta_arc_1", hm, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
							}
						}
						if (result == 1)
						{
							if (localDAO.isCHKXBRL()) ErrorModel.addErrorCode("xbrl_arc_11", hmXbrl, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
						}

						// Use check: result 1 gives an XBRL code, result 2 gives an FRTA code.
						result = arcsValidator.chkUse((Arcs) listArcs.get(j));
						if (result == 1)
						{
							if (localDAO.isCHKXBRL()) ErrorModel.addErrorCode("xbrl_arc_9", hmXbrl, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
						}
						if (result == 2)
						{
							if (localDAO.isCHKFRTA()) ErrorModel.addErrorCode("frta_arc_2", hm, ((Arcs)listArcs.get(j)).getTo() + "!!" + ((Arcs)listArcs.get(j)).getLinenumber());
						}
					}
				}
			}
			catch (Exception e)
			{
				// An exception ends the pass over all remaining linkbases, not only the current
				// one.
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateArcRoleType method of DimenionValidator.");
		}
		/// <summary>
		/// LinkBaseRef validasyonu iceren <method>validateLinkBaseRef</method> metodu
		/// </summary>

		public virtual void validateLinkBaseRef()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateLinkBaseRef method of CommonValidator ...");
			LinkBaseRefValidator linkBaseRefValidator = new LinkBaseRefValidator();
			try
			{
				// Checks the role of each linkbaseRef declared in each schema. The FRTA code
				// carries an empty detail, while the XBRL code gives the line.
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hm = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailFRTA);
					java.util.HashMap hmXbrl = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailXBRL);
					for (int j = 0; j < ((SchemaDocument) arrSchemaDocument.get(i)).getArrlinkBaseRef().size(); j++)
					{
						if (linkBaseRefValidator.chkRole((LinkBaseRef)((SchemaDocument)arrSchemaDocument.get(i)).getArrlinkBaseRef().get(j)) == 1)
						{
							if (localDAO.isCHKFRTA())
							{
								ErrorModel.addErrorCode("frta_linkbaseref_1", hm, "");
							}
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_6", hmXbrl, "linkbaseRef!!" + ((LinkBaseRef)((SchemaDocument)arrSchemaDocument.get(i)).getArrlinkBaseRef().get(j)).getLinenumber());
							}
						}
					}
					// This log line sits inside the schema loop, so it runs once per schema that
					// is not skipped.
					CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateLinkBaseRef method of CommonValidator.");
				}
			}
			catch (Exception e)
			{
				e.printStackTrace();
			}
		}
		/// <summary>
		/// RoleType validasyonu iceren <method>validateRoleType</method> metodu
		/// </summary>

		public virtual void validateRoleType()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateRoleType method of CommonValidator ...");
			RoleTypeValidator RoleTypeValidator = new RoleTypeValidator(localDAO);
			try
			{
				// Role types get two independent checks. chkRoleType receives the whole schema
				// list, while chkDefinition looks only at the role type.
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					// The FRTA, XBRL and USGAAP file maps are fetched per schema even when their
					// switches are off.
					java.util.HashMap hm = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailFRTA);
					java.util.HashMap hmXbrl = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailXBRL);
					java.util.HashMap hmusgaap = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailUSGAAP);

					java.util.List listRoleType = ((SchemaDocument) arrSchemaDocument.get(i)).getArrRoleType();

					for (int j = 0; j < listRoleType.size(); j++)
					{
						if (RoleTypeValidator.chkRoleType((RoleType) listRoleType.get(j), arrSchemaDocument) == 1)
						{
							if (localDAO.isCHKFRTA())
							{
								ErrorModel.addErrorCode("frta_roletype_1", hm, ((RoleType)listRoleType.get(j)).getId() + "!!" + ((RoleType)listRoleType.get(j)).getLinenumber());
							}
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_roletype_1", hmXbrl, ((RoleType)listRoleType.get(j)).getId() + "!!" + ((RoleType)listRoleType.get(j)).getLinenumber());
							}
						}
						if (RoleTypeValidator.chkDefinition((RoleType) listRoleType.get(j)) == 1)
						{
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_roletype_3", hmXbrl, ((RoleType)listRoleType.get(j)).getId() + "!!" + ((RoleType)listRoleType.get(j)).getLinenumber());
							}
							if (localDAO.isCHKUSGAAP())
							{
								ErrorModel.addErrorCode("60712a", hmusgaap, ((RoleType)listRoleType.get(j)).getId() + "!!" + ((RoleType)listRoleType.get(j)).getLinenumber());
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateRoleType method of CommonValidator.");
		}
		/// <summary>
		/// Element validasyonu iceren <method>validateElement</method> metodu
		/// </summary>

		public virtual void validateElement()
		{
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateElement method of FRTAValidator ...");
			// Each schema element gets a nillable check and then a prefix check. The prefix check
			// also receives the schema's root object.
			XsdElementValidator XsdElementValidator = new XsdElementValidator(localDAO);
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hm = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailFRTA);
					java.util.HashMap hmusgaap = ErrorModel.addFile(((SchemaDocument) arrSchemaDocument.get(i)).getFileName(), localErrorDetailUSGAAP);
					java.util.List listXsdElement = ((SchemaDocument) arrSchemaDocument.get(i)).getArrXsdElement();

					for (int j = 0; j < listXsdElement.size(); j++)
					{
						if (XsdElementValidator.chkNillable((XsdElement) listXsdElement.get(j)) == 1)
						{
							if (localDAO.isCHKFRTA())
							{
								ErrorModel.addErrorCode("frta_xsd_element_2", hm, ((XsdElement)listXsdElement.get(j)).getId() + "!!" + ((XsdElement)listXsdElement.get(j)).getLinenumber());
							}
							if (localDAO.isCHKUSGAAP())
							{
								ErrorModel.addErrorCode("60718", hmusgaap, ((XsdElement)listXsdElement.get(j)).getId() + "!!" + ((XsdElement)listXsdElement.get(j)).getLinenumber());
							}
						}
						int result = XsdElementValidator.chkPrefix(((SchemaDocument) arrSchemaDocument.get(i)).getRootObj(), (XsdElement) listXsdElement.get(j));
						// Prefix result 1 adds an FRTA code with an empty detail. Result 2 adds an
						// FRTA code naming the element's name and a USGAAP code naming its id.
						if (result == 1)
						{
							if (localDAO.isCHKFRTA()) ErrorModel.addErrorCode("frta_xsd_element_4", hm, "");
						}
						else if (result == 2)
						{
							if (localDAO.isCHKFRTA()) ErrorModel.addErrorCode("frta_xsd_element_5", hm, ((XsdElement)listXsdElement.get(j)).getName() + "!!" + ((XsdElement)listXsdElement.get(j)).getLinenumber());
							if (localDAO.isCHKUSGAAP()) ErrorModel.addErrorCode("60717", hmusgaap, ((XsdElement)listXsdElement.get(j)).getId() + "!!" + ((XsdElement)listXsdElement.get(j)).getLinenumber());
						}
					}
				}
			}
			catch (Exception e)
			{
				e.printStackTrace();
			}
			CommonValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateElement method of CommonValidator.");
		}
		/// <summary>
		/// bu method verilen tarihe esit EndDate'i olan context'in id'sini donduruyor
		/// </summary>
		public virtual string getContextIdforendDate(string date, java.util.List listContext)
		{
			// Linear scan that returns the id of the first context whose end date equals date, or
			// null when none does. date must be non-null, because Equals is called on it.
			for (int i = 0; i < listContext.size(); i++)
			{
				if (date.Equals(((Context)listContext.get(i)).getPeriod().getEndDate()))
				{
					return ((Context)listContext.get(i)).getId();
				}
			}
			return null;
		}

		/// <summary>
		/// bu method verilen tarihe esit StartDate'i olan context'in id'sini donduruyor
		/// </summary>
		public virtual string getContextIdforstartDate(string date, java.util.List listContext)
		{
			// Same scan matched on start date. Instant contexts have an empty start date, so an
			// empty date would match the first of them.
			for (int i = 0; i < listContext.size(); i++)
			{
				if (date.Equals(((Context)listContext.get(i)).getPeriod().getStartDate()))
				{
					return ((Context)listContext.get(i)).getId();
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the document lists and instance once from the DAO. Later setters replace these
		/// fields, but setLocalDAO does not reload them.
		/// </summary>
		public CommonValidator(LocalDAO localDAO)
		{
			arrSchemaDocument = null;
			arrLinkBaseDocument = null;
			instanceDocument = null;
			this.localDAO = localDAO;
			arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
			arrSchemaDocument = localDAO.getArrSchemaDocument();
			instanceDocument = localDAO.getInstanceDocument();
			// The five category maps come from the same error detail object of the DAO. Each
			// addErrorType call is keyed by the category name.
			localErrorDetailUSGAAP = ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
			localErrorDetailFRIS = ErrorModel.addErrorType("FRIS", localDAO.getErrorDetail());
			localErrorDetailXBRL = ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
			localErrorDetailFRTA = ErrorModel.addErrorType("FRTA", localDAO.getErrorDetail());
			localErrorDetailDimension = ErrorModel.addErrorType("Dimension", localDAO.getErrorDetail());
		}

		public virtual java.util.List getArrSchemaDocument()
		{
			return arrSchemaDocument;
		}

		public virtual void setArrSchemaDocument(java.util.List arrSchemaDocument)
		{
			this.arrSchemaDocument = arrSchemaDocument;
		}

		public virtual java.util.List getArrLinkBaseDocument()
		{
			return arrLinkBaseDocument;
		}

		public virtual void setArrLinkBaseDocument(java.util.List arrLinkBaseDocument)
		{
			this.arrLinkBaseDocument = arrLinkBaseDocument;
		}


		public virtual InstanceDocument getInstanceDocument()
		{
			return instanceDocument;
		}

		public virtual void setInstanceDocument(InstanceDocument instanceDocument)
		{
			this.instanceDocument = instanceDocument;
		}

		public virtual LocalDAO getLocalDAO()
		{
			return localDAO;
		}

		public virtual void setLocalDAO(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		public static Logger getCommonValidatorlogger()
		{
			return CommonValidatorlogger;
		}

		public static void setCommonValidatorlogger(Logger commonValidatorlogger)
		{
			CommonValidatorlogger = commonValidatorlogger;
		}


		/// <summary>
		/// Entry point for a thread. Any exception that leaves startValidation is dropped here with
		/// no log or stack trace. Exceptions inside most checks are printed by their own catch
		/// blocks.
		/// </summary>
		public virtual void run()
		{
			try
			{
				startValidation();
			}
			catch (Exception)
			{
			}
		}

		public virtual java.util.HashMap getLocalErrorDetailUSGAAP()
		{
			return localErrorDetailUSGAAP;
		}

		public virtual void setLocalErrorDetailUSGAAP(java.util.HashMap localErrorDetailUSGAAP)
		{
			this.localErrorDetailUSGAAP = localErrorDetailUSGAAP;
		}

		public virtual java.util.HashMap getLocalErrorDetailFRIS()
		{
			return localErrorDetailFRIS;
		}

		public virtual void setLocalErrorDetailFRIS(java.util.HashMap localErrorDetailFRIS)
		{
			this.localErrorDetailFRIS = localErrorDetailFRIS;
		}

		public virtual java.util.HashMap getLocalErrorDetailXBRL()
		{
			return localErrorDetailXBRL;
		}

		public virtual void setLocalErrorDetailXBRL(java.util.HashMap localErrorDetailXBRL)
		{
			this.localErrorDetailXBRL = localErrorDetailXBRL;
		}

		public virtual java.util.HashMap getLocalErrorDetailFRTA()
		{
			return localErrorDetailFRTA;
		}

		public virtual void setLocalErrorDetailFRTA(java.util.HashMap localErrorDetailFRTA)
		{
			this.localErrorDetailFRTA = localErrorDetailFRTA;
		}

		public virtual java.util.HashMap getLocalErrorDetailDimension()
		{
			return localErrorDetailDimension;
		}

		public virtual void setLocalErrorDetailDimension(java.util.HashMap localErrorDetailDimension)
		{
			this.localErrorDetailDimension = localErrorDetailDimension;
		}

		/// <summary>
		/// The characters of value outside 7-bit ASCII, each as a one-character string; an empty set
		/// means the value is plain ASCII.
		/// </summary>
		public static java.util.HashSet isValidateASCII(string value)
		{
			// Collects the distinct chars above 127. Repeats collapse in the set, so "çaç" gives
			// {"ç"}. An empty string gives an empty set, and a null value throws on the foreach.
			// Each UTF-16 code unit is tested, so a character outside the Basic Multilingual Plane
			// adds its two surrogates.
			java.util.HashSet nonAscii = new java.util.HashSet();
			foreach (char c in value)
			{
				if (c > 127)
				{
					nonAscii.add(c.ToString());
				}
			}
			return nonAscii;
		}

		/// <summary>
		/// True for a file name of at most 32 characters that starts with a lower-case letter, holds
		/// only lower-case letters, digits, '-' and '_', and ends in one extension such as ".xsd".
		/// </summary>
		public static bool isValidateFileName(string fileName)
		{
			// The length limit counts the extension. "a.xsd" passes. "Report.xsd" fails on the
			// capital, "1a.xsd" on the leading digit, and "a.b.xsd" on the second dot, since the
			// name part cannot hold '.'.
			return fileName.Length <= 32 && global::System.Text.RegularExpressions.Regex.IsMatch(fileName, "^[a-z][a-z0-9_-]*\\.[a-z0-9]+$");
		}

		/// <summary>
		/// False when a text-block or escaped value carries active content: a script, applet, embed,
		/// form, frame, iframe, input or object tag, or a javascript: reference.
		/// </summary>
		public static bool checkUsgaap60515(string value)
		{
			// IgnoreCase lets "<SCRIPT" match, and \s* lets "< script" match. The \b keeps
			// "<format" from matching "form". "<frameset" still matches because the regex
			// backtracks from frame to frameset. "javascript:" matches anywhere in the value.
			return !global::System.Text.RegularExpressions.Regex.IsMatch(value, "<\\s*(script|applet|embed|form|frame|frameset|iframe|input|object)\\b|javascript:", global::System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// True when value parses as well-formed XML content (text and elements, no single root needed).
		/// </summary>
		public static bool isValidStringAsXML(string value)
		{
			try
			{
				global::System.Xml.XmlReaderSettings settings = new global::System.Xml.XmlReaderSettings();
				// Fragment conformance accepts several top-level elements and bare text, so
				// "a<b/>c<d/>" is valid, while an unclosed "<b>" fails.
				settings.ConformanceLevel = global::System.Xml.ConformanceLevel.Fragment;
				using (global::System.Xml.XmlReader reader = global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(value), settings))
				{
					// Reading to the end is what makes the parser check the whole input.
					while (reader.Read())
					{
					}
				}
				return true;
			}
			catch (global::System.Xml.XmlException)
			{
				// Only XmlException maps to false. A null value throws ArgumentNullException from
				// StringReader, and that exception leaves the method.
				return false;
			}
		}
	}

}
