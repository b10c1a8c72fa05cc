/*
 * Checks a parsed XBRL instance document against XBRL 2.1 rules and records each breach as an
 * error code in a shared error model. The constructor pulls the instance, its schema and linkbase
 * lists, and the error-detail store from the LocalDAO it is given. run, the Runnable entry point,
 * calls startValidation. That runs the per-section checks in a fixed order, but only when the DAO
 * reports an instance. Each check delegates the rule logic to a dedicated element validator and
 * turns its integer result into an error code under the instance file's HTML-escaped name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ikvm.runtime;
using IKVM.Attributes;
using java.lang;
using org.apache.commons.lang;
using org.apache.log4j;

using com.brarozo.xbrl.validator.ElementValidators;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using java.util;
namespace com.brarozo.xbrl.validator.process
{
	[Implements(new string[]
	{
		"java.lang.Runnable"
	})]
	public class XBRLInstanceValidator : java.lang.Object, java.lang.Runnable
	{
		// Shared by all instances; the static constructor registers it under the XBRLValidator
		// class, so its output follows that logger's configuration rather than one named after
		// this class.
		private static Logger XbrlValidatorLogger;

		// Taken from localDAO in the constructor; every instance check reads its schemaRefs,
		// linkbaseRefs, contexts, footnote links and tuples from here.
		private InstanceDocument instanceDocument;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
		private java.util.List arrSchemaDocument;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
		private java.util.List arrLinkbaseDocument;

		private LocalDAO localDAO;

		// The "XBRL" category bucket of the DAO's error detail; every check in this class files
		// its codes under a file entry inside it.
		[Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private java.util.HashMap localErrorDetail;

		// The "MCA" category bucket, fetched or created from the same DAO error detail in the
		// constructor.
		[Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private java.util.HashMap localErrorDetailMCA;

		// Bucket registered under the literal key "USGGAP"; any reader of the error detail must
		// use that exact spelling.
		[Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private java.util.HashMap localErrorDetailUSGAAP;

		static XBRLInstanceValidator()
		{
			XbrlValidatorLogger = Logger.getLogger(ikvm.@internal.ClassLiteral<XBRLValidator>.Value);
		}

		public virtual void startValidation()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering startValidation method of XBRLValidator");
			// Instance-only rules: when the DAO does not flag an instance, no checks run and
			// nothing is recorded.
			if (localDAO.isInstance())
			{
				// Each step appends to the same file entry, so this order is the order in which
				// codes accumulate for the file.
				validateRoot();
				validateSchemaRef();
				validateInstanceLinkbaseRef();
				validateContext();
				validateUnit();
				validateFootNoteLink();
				validateInsElement();
				validateTuple();
			}
			XbrlValidatorLogger.log(Level.INFO, "Exiting startValidation method of XBRLValidator");
		}

		// Root-level checks run only when at least one schemaRef exists; with none,
		// validateSchemaRef reports the absence instead.
		public virtual void validateRoot()
		{
			// addFile is keyed by the escaped file name, so every validate method that passes the
			// same name reaches the entry for the same document.
			TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
			if (instanceDocument.getArrSchemaRef() != null && instanceDocument.getArrSchemaRef().size() != 0)
			{
				try
				{
					// Both codes key off the same flag, so a schemaRef that is not the first child
					// yields both xbrl_primary_2 and xbrl_primary_3 with the detail "schemaRef".
					if (!instanceDocument.isFirstChild())
					{
						ErrorModel.addErrorCode("xbrl_primary_2", treeMap, "schemaRef");
					}
					if (!instanceDocument.isFirstChild())
					{
						ErrorModel.addErrorCode("xbrl_primary_3", treeMap, "schemaRef");
					}
				}
				catch (java.lang.Exception ex)
				{
					ex.printStackTrace();
				}
			}
		}

		// Requires at least one schemaRef; with one or more, each is checked for type and role by
		// a SchemaRefValidator built on the DAO.
		public virtual void validateSchemaRef()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateSchemaRef method of XBRLValidator...");
			SchemaRefValidator schemaRefValidator = new SchemaRefValidator(localDAO);
			java.util.List arrSchemaRef = instanceDocument.getArrSchemaRef();
			TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
			try
			{
				// A null list and an empty list are treated alike: one xbrl_primary_1 code with no
				// line number.
				if (arrSchemaRef == null || arrSchemaRef.size() == 0)
				{
					ErrorModel.addErrorCode("xbrl_primary_1", treeMap, "schemaRef");
				}
				else
				{
					for (int i = 0; i < arrSchemaRef.size(); i++)
					{
						// chkType returns 1 or 2 for two distinct type failures, mapped to
						// xbrl_schemaref_3 and _4; any other value records nothing.
						int schemaRefCheckResult = schemaRefValidator.chkType((SchemaRef)arrSchemaRef.get(i));
						if (schemaRefCheckResult == 1)
						{
							ErrorModel.addErrorCode("xbrl_schemaref_3", treeMap, "schemaRef" + "!!" + ((SchemaRef)arrSchemaRef.get(i)).getLinenumber());
						}
						else if (schemaRefCheckResult == 2)
						{
							ErrorModel.addErrorCode("xbrl_schemaref_4", treeMap, "schemaRef" + "!!" + ((SchemaRef)arrSchemaRef.get(i)).getLinenumber());
						}
						// The role check runs independently of the type result, so one schemaRef
						// can collect both a type code and xbrl_2.1_4.2.4.
						schemaRefCheckResult = schemaRefValidator.chkRole((SchemaRef)arrSchemaRef.get(i));
						if (schemaRefCheckResult == 1)
						{
							ErrorModel.addErrorCode("xbrl_2.1_4.2.4", treeMap, "schemaRef" + "!!" + ((SchemaRef)arrSchemaRef.get(i)).getLinenumber());
						}
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
			XbrlValidatorLogger.log(Level.INFO, "Exiting validateSchemaRef method of XBRLValidator.");
		}

		// linkbaseRefs are optional in an instance: a null list returns early with no code, and
		// the exit log line is not written.
		public virtual void validateInstanceLinkbaseRef()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateInstanceLinkbaseRef method of XBRLValidator...");
			InstLinkBaseRefValidator instLinkBaseRefValidator = new InstLinkBaseRefValidator();
			java.util.List arrLinkBaseRef = instanceDocument.getArrLinkBaseRef();
			TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
			try
			{
				if (arrLinkBaseRef == null)
				{
					return;
				}
				for (int i = 0; i < arrLinkBaseRef.size(); i++)
				{
					// Result 1 maps to xbrl_linkbaseref_3 and 2 to _4; the arcrole check then runs
					// regardless of that outcome.
					int linkbaseRefCheckResult = instLinkBaseRefValidator.chkType((LinkBaseRef)arrLinkBaseRef.get(i));
					if (linkbaseRefCheckResult == 1)
					{
						ErrorModel.addErrorCode("xbrl_linkbaseref_3", treeMap, "linkbaseRef" + "!!" + ((LinkBaseRef)arrLinkBaseRef.get(i)).getLinenumber());
					}
					else if (linkbaseRefCheckResult == 2)
					{
						ErrorModel.addErrorCode("xbrl_linkbaseref_4", treeMap, "linkbaseRef" + "!!" + ((LinkBaseRef)arrLinkBaseRef.get(i)).getLinenumber());
					}
					if (instLinkBaseRefValidator.chkArcRole((LinkBaseRef)arrLinkBaseRef.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_linkbaseref_5", treeMap, "linkbaseRef" + "!!" + ((LinkBaseRef)arrLinkBaseRef.get(i)).getLinenumber());
					}
				}
				XbrlValidatorLogger.log(Level.INFO, "Exiting validateInstanceLinkbaseRef method of XBRLValidator.");
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
		}

		// Applies per-context rules on id, period, entity, identifier, period type and
		// segment/scenario content, each producing its own code.
		public virtual void validateContext()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateContext method of XBRLValidator ...");
			ContextValidator contextValidator = new ContextValidator();
			SegmentValidator segmentValidator = new SegmentValidator(localDAO);
			java.util.List arrContext = instanceDocument.getArrContext();
			TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
			try
			{
				// The loop sits inside one outer try, so an exception from any check ends
				// validation of all remaining contexts; only the first-character test has its own
				// guard.
				for (int i = 0; i < arrContext.size(); i++)
				{
					try
					{
						// Flags ids whose first character is a digit, e.g. "2019Q1" gives
						// xbrl_2.1_4.7.1. An empty or null id throws inside this guarded block,
						// and the failure is swallowed so the other checks still run.
						if (java.lang.String.instancehelper_matches(java.lang.String.instancehelper_substring(((Context)arrContext.get(i)).getId(), 0, 1), "\\d"))
						{
							ErrorModel.addErrorCode("xbrl_2.1_4.7.1", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getPeriod().getLinenumber());
						}
					}
					catch (java.lang.Exception)
					{
					}
					// chkId is evaluated twice against the DAO's instance: result 1 gives
					// xbrl_context_1 here and result 2 gives xbrl_context_2 below.
					int contextCheckResult = contextValidator.chkId((Context)arrContext.get(i), localDAO.getInstanceDocument());
					// The period-flag code is logged against the period's own line number, whereas
					// the other context codes use the context's line.
					if (!((Context)arrContext.get(i)).getPeriod().isPeriodFlag())
					{
						ErrorModel.addErrorCode("xbrl_2.1_4.7.2", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getPeriod().getLinenumber());
					}
					if (contextCheckResult == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_1", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					contextCheckResult = contextValidator.chkId((Context)arrContext.get(i), localDAO.getInstanceDocument());
					if (contextCheckResult == 2)
					{
						ErrorModel.addErrorCode("xbrl_context_2", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					if (contextValidator.chkEntity((Context)arrContext.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_3", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					if (contextValidator.chkIdentifier((Context)arrContext.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_4", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					// chkPeriodType reuses contextCheckResult: 2 maps to xbrl_context_5 and 1 to
					// xbrl_context_6.
					contextCheckResult = contextValidator.chkPeriodType((Context)arrContext.get(i));
					if (contextCheckResult == 2)
					{
						ErrorModel.addErrorCode("xbrl_context_5", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					if (contextCheckResult == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_6", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					if (segmentValidator.chkSegmentBlank((Context)arrContext.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_7", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					if (segmentValidator.chkTypedMember((Context)arrContext.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_8", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					if (segmentValidator.chkScenario((Context)arrContext.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_9", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					if (segmentValidator.chkOutsideSegment((Context)arrContext.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_10", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
					}
					// Segment membership checks run only when the context has a segment object
					// (getSegm non-null).
					if (((Context)arrContext.get(i)).getSegm() != null)
					{
						// segmentValid drops to 0 once an invalid-element code is filed, so the
						// per-member substitution-group check below cannot file a second
						// xbrl_context_12 for the same context.
						int segmentValid = 1;
						if (((Context)arrContext.get(i)).getEntity().getSegment().isInvalidElementFlag() || ((Context)arrContext.get(i)).getSegm().isInvalidElementFlag())
						{
							ErrorModel.addErrorCode("xbrl_context_12", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
							segmentValid = 0;
						}
						java.util.List arrExplicitMember = ((Context)arrContext.get(i)).getSegm().getArrExplicitMember();
						// Each explicit member is checked for an invalid namespace
						// (xbrl_context_11, once per offending member) and, while segmentValid
						// holds, for its substitution group against the schema documents.
						for (int j = 0; j < arrExplicitMember.size(); j++)
						{
							if (segmentValidator.chkSegamentNameSpaceInvalid((ExplicitMember)arrExplicitMember.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_context_11", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
							}
							if (segmentValid != 0 && segmentValidator.chkSegmentSubstitutiongrp(((ExplicitMember)arrExplicitMember.get(j)).getTextContent(), arrSchemaDocument) == 1)
							{
								ErrorModel.addErrorCode("xbrl_context_12", treeMap, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
							}
						}
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
			XbrlValidatorLogger.log(Level.INFO, "Exiting validateContext method of XBRLValidator.");
		}

		public virtual void validateUnit()
		{
			throw new java.lang.Error("Unresolved compilation problem: \n\tType mismatch: cannot convert from List<String> to String\n");
		}

		// Checks every footnote link's locators, footnotes and arcs against the facts in the
		// instance and against each other within the same link.
		public virtual void validateFootNoteLink()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateFootNoteLink method of XBRLValidator...");
			FootNoteLinkValidator footNoteLinkValidator = new FootNoteLinkValidator();
			FootNoteValidator footNoteValidator = new FootNoteValidator(localDAO);
			java.util.List arrFootNoteLink = instanceDocument.getArrFootNoteLink();
			// The set of facts a locator may point at: top-level elements plus the items nested in
			// every tuple, so a locator to a tuple child still resolves.
			java.util.ArrayList instanceItems = new java.util.ArrayList();
			instanceItems.addAll(instanceDocument.getArrElement());
			for (int i = 0; i < instanceDocument.getTupleElement().size(); i++)
			{
				instanceItems.addAll(((Tuple)instanceDocument.getTupleElement().get(i)).getTupleItem());
			}
			TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
			try
			{
				// A null footnote-link list means nothing to check; the exit log still runs.
				if (arrFootNoteLink != null)
				{
					for (int i = 0; i < arrFootNoteLink.size(); i++)
					{
						java.util.ArrayList arrLocator = ((FootNoteLink)arrFootNoteLink.get(i)).getArrLocator();
						java.util.ArrayList arrFootNoteArcs = ((FootNoteLink)arrFootNoteLink.get(i)).getArrFootNoteArcs();
						java.util.ArrayList arrFootNote = ((FootNoteLink)arrFootNoteLink.get(i)).getArrFootNote();
						for (int j = 0; j < arrLocator.size(); j++)
						{
							if (footNoteLinkValidator.chkFootNoteLinkLocator((Locator)arrLocator.get(j), instanceItems) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_1", treeMap, ((Locator)arrLocator.get(j)).getHref() + "!!" + ((Locator)arrLocator.get(j)).getLinenumber());
							}
							if (footNoteLinkValidator.chkFootNoteLinkLocalNameLocator((Locator)arrLocator.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_2", treeMap, ((Locator)arrLocator.get(j)).getHref() + "!!" + ((Locator)arrLocator.get(j)).getLinenumber());
							}
							// A label starting with a digit gives xbrl_2.1_4.11.1.1. An empty
							// label throws here, and the outer catch then abandons all remaining
							// footnote links.
							if (java.lang.String.instancehelper_matches(java.lang.String.instancehelper_substring(((Locator)arrLocator.get(j)).getLabel(), 0, 1), "\\d"))
							{
								ErrorModel.addErrorCode("xbrl_2.1_4.11.1.1", treeMap, ((Locator)arrLocator.get(j)).getHref() + "!!" + ((Locator)arrLocator.get(j)).getLinenumber());
							}
						}
						for (int j = 0; j < arrFootNote.size(); j++)
						{
							if (footNoteValidator.chkFootNoteType((FootNote)arrFootNote.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_3", treeMap, ((FootNote)arrFootNote.get(j)).getType() + "!!" + ((FootNote)arrFootNote.get(j)).getLinenumber());
							}
							// Language is checked against the shared list from
							// SharedDAO.getLangDetail rather than per-document data.
							if (footNoteValidator.chkFootNoteLang((FootNote)arrFootNote.get(j), SharedDAO.getLangDetail()) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_5", treeMap, ((FootNote)arrFootNote.get(j)).getLabel() + "!!" + ((FootNote)arrFootNote.get(j)).getLinenumber());
							}
						}
						for (int j = 0; j < arrFootNoteArcs.size(); j++)
						{
							// Arcs are resolved only within their own link: from must match one of
							// this link's locators and to one of this link's footnotes.
							if (footNoteLinkValidator.chkFootNoteLinkLocalNameArcs((Arcs)arrFootNoteArcs.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_8", treeMap, ((Arcs)arrFootNoteArcs.get(j)).getTo() + "!!" + ((Arcs)arrFootNoteArcs.get(j)).getLinenumber());
							}
							if (footNoteValidator.chkFootNoteFrom(((Arcs)arrFootNoteArcs.get(j)).getFrom(), arrLocator) == 1)
							{
								ErrorModel.addErrorCode("XBRL_2.1_4.11.1.3a", treeMap, ((Arcs)arrFootNoteArcs.get(j)).getFrom() + "!!" + ((Arcs)arrFootNoteArcs.get(j)).getLinenumber());
							}
							if (footNoteValidator.chkFootNoteTo(((Arcs)arrFootNoteArcs.get(j)).getTo(), arrFootNote) == 1)
							{
								ErrorModel.addErrorCode("XBRL_2.1_4.11.1.3b", treeMap, ((Arcs)arrFootNoteArcs.get(j)).getTo() + "!!" + ((Arcs)arrFootNoteArcs.get(j)).getLinenumber());
							}
							if (footNoteValidator.chkFootNoteArcDuplicate(arrFootNoteArcs, (Arcs)arrFootNoteArcs.get(j)) == 1)
							{
								ErrorModel.addErrorCode("XBRL_2.1_4.11.1.3c", treeMap, ((Arcs)arrFootNoteArcs.get(j)).getTo() + "!!" + ((Arcs)arrFootNoteArcs.get(j)).getLinenumber());
							}
						}
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
			XbrlValidatorLogger.log(Level.INFO, "Exiting ValidateFootnoteLink method of XBRLValidator.");
		}

		public virtual void validateInsElement()
		{
			throw new java.lang.Error("Unresolved compilation problem: \n\tThe method chkReportValue(InsElement, TreeMap<String,HashSet<String>>, TreeMap<String,HashSet<String>>, List<SchemaDocument>, String) in the type InsElementValidator is not applicable for the arguments (InsElement, TreeMap<String,HashSet<String>>, TreeMap<String,HashSet<String>>, String)\n");
		}

		// For each tuple, TupleValidator checks the content model using the DAO; a failure records
		// xbrl_2.1_4.6 with the tuple's local name and line. There is no try block, so an
		// exception reaches the caller.
		public virtual void validateTuple()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateTuple method of XBRLValidator...");
			TupleValidator tupleValidator = new TupleValidator();
			TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
			java.util.List tupleElement = instanceDocument.getTupleElement();
			for (int i = 0; i < tupleElement.size(); i++)
			{
				if (tupleValidator.chkContentModel((Tuple)tupleElement.get(i), localDAO) == 1)
				{
					ErrorModel.addErrorCode("xbrl_2.1_4.6", treeMap, ((Tuple)tupleElement.get(i)).getLocalName() + "!!" + ((Tuple)tupleElement.get(i)).getLinenumber());
				}
			}
		}

		// Everything is taken from localDAO at construction, so later changes to the DAO's
		// document lists are not seen by the field references already held.
		public XBRLInstanceValidator(LocalDAO localDAO)
		{
			this.instanceDocument = null;
			this.arrSchemaDocument = null;
			this.arrLinkbaseDocument = null;
			this.localDAO = localDAO;
			instanceDocument = localDAO.getInstanceDocument();
			arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			arrSchemaDocument = localDAO.getArrSchemaDocument();
			// The three category buckets are obtained up front through ErrorModel.addErrorType
			// against the DAO's shared error detail.
			localErrorDetail = ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
			localErrorDetailMCA = ErrorModel.addErrorType("MCA", localDAO.getErrorDetail());
			localErrorDetailUSGAAP = ErrorModel.addErrorType("USGGAP", localDAO.getErrorDetail());
			XbrlValidatorLogger.log(Level.INFO, "Exiting Constructor method of XBRLValidator");
		}

		public virtual void run()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering run method of XBRLValidator");

			// Start and end are printed as whole seconds since the epoch (milliseconds divided by
			// 1000), e.g. 1700000000123 ms prints 1700000000.
			java.lang.System.@out.println("XBRL Validation start: " + java.lang.System.currentTimeMillis() / 1000L);

			startValidation();
			// Set only after startValidation returns normally; if it throws, the XBRL flag stays
			// unset.
			localDAO.setXbrl(true);

			java.lang.System.@out.println("XBRL Validation end: " + java.lang.System.currentTimeMillis() / 1000L);

			XbrlValidatorLogger.log(Level.INFO, "Exiting run method of XBRLValidator");
		}

		// Validates the linkbaseRefs declared inside each schema document, filing codes under that
		// schema's own escaped file name rather than the instance's.
		public virtual void validateSchemaLinkbaseRef()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateInstanceLinkbaseRef method of XBRLValidator...");
			LinkBaseRefValidator linkBaseRefValidator = new LinkBaseRefValidator();
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					java.util.List arrlinkBaseRef = ((SchemaDocument)arrSchemaDocument.get(i)).getArrlinkBaseRef();
					TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(i)).getFileName()), localErrorDetail);
					// A schema with no linkbaseRef list is skipped; one exception in any check
					// aborts the remaining schemas through the shared catch.
					if (arrlinkBaseRef != null)
					{
						for (int j = 0; j < arrlinkBaseRef.size(); j++)
						{
							// chkhref results 1 and 2 map to xbrl__xsd_linkbaseref_1 and _2.
							// chktype then reuses the variable, mapping 1 and 2 to _3 and _4, and
							// chkarcrole 1 gives _5.
							int linkbaseRefCheckResult = linkBaseRefValidator.chkhref((LinkBaseRef)arrlinkBaseRef.get(j));
							if (linkbaseRefCheckResult == 1)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_1", treeMap, "linkbaseRef" + "!!" + ((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber());
							}
							else if (linkbaseRefCheckResult == 2)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_2", treeMap, "linkbaseRef" + "!!" + ((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber());
							}
							linkbaseRefCheckResult = linkBaseRefValidator.chktype((LinkBaseRef)arrlinkBaseRef.get(j));
							if (linkbaseRefCheckResult == 1)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_3", treeMap, "linkbaseRef" + "!!" + ((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber());
							}
							else if (linkbaseRefCheckResult == 2)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_4", treeMap, "linkbaseRef" + "!!" + ((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber());
							}
							if (linkBaseRefValidator.chkarcrole((LinkBaseRef)arrlinkBaseRef.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_5", treeMap, "linkbaseRef" + "!!" + ((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber());
							}
						}
						XbrlValidatorLogger.log(Level.INFO, "Exiting validateInstanceLinkbaseRef method of XBRLValidator.");
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
		}

		// True when the type string contains any listed numeric item type. The match is by
		// substring, so "xbrli:monetaryItemType" or a longer string containing it returns true,
		// and "xbrli:stringItemType" returns false. A null argument throws NullReferenceException.
		public static bool isNumeric(string ele_typ)
		{
			string[] numericTypes = new string[]
			{
				"xbrli:monetaryItemType",
				"xbrli:sharesItemType",
				"xbrli:decimalItemType",
				"xbrli:floatItemType",
				"xbrli:doubleItemType",
				"xbrli:pureItemType",
				"xbrli:integerItemType",
				"xbrli:nonPositiveIntegerItemType",
				"xbrli:negativeIntegerItemType",
				"xbrli:longItemType",
				"xbrli:intItemType",
				"xbrli:shortItemType",
				"xbrli:byteItemType",
				"xbrli:nonNegativeIntegerItemType",
				"xbrli:unsignedLongItemType",
				"xbrli:unsignedIntItemType",
				"xbrli:unsignedShortItemType",
				"xbrli:unsignedByteItemType",
				"xbrli:positiveIntegerItemType",
				"xbrli:fractionItemType",
				"num:percentItemType"
			};
			// Stops at the first hit; the list order only affects speed, not the result.
			foreach (string numericType in numericTypes)
			{
				if (ele_typ.Contains(numericType))
				{
					return true;
				}
			}
			return false;
		}
	}
}
