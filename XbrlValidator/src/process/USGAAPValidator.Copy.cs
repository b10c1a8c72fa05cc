/*
 * Runs a fixed sequence of rule checks over the parsed instance, schema and linkbase documents
 * held by a LocalDAO. Each failure is recorded as an error code plus a detail string in a per-file
 * map under the "USGAAP" error type. The constructor takes its document lists from the DAO,
 * startValidation calls the check methods in order, and run wraps that for a thread and always
 * sets the DAO's edgar flag afterward. Each check asks a validator for an int, where 1 (and for
 * some checks 2) means a rule failed. All href checks share one result cache.
 */
using System;
using System.Collections.Generic;
using com.brarozo.xbrl.validator.ElementValidators;

using com.brarozo.xbrl.validator.datamodel;

using org.apache.log4j;

namespace  com.brarozo.xbrl.validator.process {
	using ArcRoleTypeValidator = ElementValidators.ArcRoleTypeValidator;
	using ArcroleRefValidator = ElementValidators.ArcroleRefValidator;
	using ArcsValidator = ElementValidators.ArcsValidator;
	using ExtendedLinkValidator = ElementValidators.ExtendedLinkValidator;
	using FootNoteLinkValidator = ElementValidators.FootNoteLinkValidator;
	using FootNoteValidator = ElementValidators.FootNoteValidator;
	using ContextValidator = ElementValidators.ContextValidator;
	using ImportValidator = ElementValidators.ImportValidator;
	using InsElementValidator = ElementValidators.InsElementValidator;
	using LinkBaseDocumentValidator = ElementValidators.LinkBaseDocumentValidator;
	using LinkBaseRefValidator = ElementValidators.LinkBaseRefValidator;
	using LocatorValidator = ElementValidators.LocatorValidator;
	using ResourcesValidator = ElementValidators.ResourcesValidator;
	using RoleTypeValidator = ElementValidators.RoleTypeValidator;
	using RootXsdValidator = ElementValidators.RootXsdValidator;
	using SchemaDocumentValidator = ElementValidators.SchemaDocumentValidator;
	using SchemaRefValidator = ElementValidators.SchemaRefValidator;
	using SegmentValidator = ElementValidators.SegmentValidator;
	using XsdElementValidator = ElementValidators.XsdElementValidator;
	using ErrorModel = com.brarozo.xbrl.validator.datamodel.ErrorModel;
	using ArcRoleType = com.brarozo.xbrl.validator.dao.ArcRoleType;
	using Arcs = com.brarozo.xbrl.validator.dao.Arcs;
	using Context = com.brarozo.xbrl.validator.dao.Context;
	using ExplicitMember = com.brarozo.xbrl.validator.dao.ExplicitMember;
	using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;
	using FootNote = com.brarozo.xbrl.validator.dao.FootNote;
	using FootNoteLink = com.brarozo.xbrl.validator.dao.FootNoteLink;
	using Import = com.brarozo.xbrl.validator.dao.Import;
	using InsElement = com.brarozo.xbrl.validator.dao.InsElement;
	using InstanceDocument = com.brarozo.xbrl.validator.dao.InstanceDocument;
	using LinkBaseRef = com.brarozo.xbrl.validator.dao.LinkBaseRef;
	using LinkbaseDocument = com.brarozo.xbrl.validator.dao.LinkbaseDocument;
	using Locator = com.brarozo.xbrl.validator.dao.Locator;
	using LocalDAO = com.brarozo.xbrl.validator.dao.LocalDAO;
	using Resources = com.brarozo.xbrl.validator.dao.Resources;
	using RoleType = com.brarozo.xbrl.validator.dao.RoleType;
	using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;
	using SchemaRef = com.brarozo.xbrl.validator.dao.SchemaRef;
	using SharedDAO = com.brarozo.xbrl.validator.dao.SharedDAO;
	using XsdElement = com.brarozo.xbrl.validator.dao.XsdElement;
	using RoleRef = com.brarozo.xbrl.validator.dao.RoleRef;
	using ArcRoleRef = com.brarozo.xbrl.validator.dao.ArcRoleRef;

	/// <summary>
	/// Implements java.lang.Runnable so a validation can run on its own thread. Each instance
	/// validates one LocalDAO and keeps its href cache for its own lifetime.
	/// </summary>
	public class USGAAPValidator : java.lang.Object, java.lang.Runnable
	{
		private static Logger logger;
		/// <summary>
		/// Cache for chkUSGAAPhref, holding 1 for a failed href and 0 otherwise. It is keyed by the
		/// href text that method ends up examining, and it is shared by every check in this object,
		/// so a repeated href is answered from the map.
		/// </summary>
		private java.util.HashMap uriList;
		private LocalDAO localDAO;
		/// <summary>
		/// These lists are read once in the constructor. If the DAO later replaces its list, this
		/// validator keeps using the old one.
		/// </summary>
		private java.util.List schemaDoc;
		/// <summary>
		/// May be null. startValidation then skips every check that reads the instance.
		/// </summary>
		private InstanceDocument instanceDocument;
		private java.util.List linkBaseDocument;
		/// <summary>
		/// Map for the "USGAAP" error type inside the DAO's error detail. Every check gets its
		/// per-file map from it through ErrorModel.addFile.
		/// </summary>
		private java.util.HashMap localErrorDetail;


		/// <summary>
		/// The first five checks read instanceDocument and run only when it exists. The schema and
		/// linkbase checks always run. schemaRefValidation, arcroleRefValidation and
		/// roleRefValidation have no catch of their own, so an exception there leaves
		/// startValidation and skips every later check. The other methods print the exception to
		/// standard error and return normally.
		/// </summary>
		public virtual void startValidation()
		{
			// The start and end lines print the time in whole seconds, so their difference gives a
			// rough run time.
			java.lang.System.@out.println("USGAAP Validation start " + java.lang.System.currentTimeMillis() / 1000);
			if (instanceDocument != null)
			{
				schemaRefValidation();
				contextValidation();
				footnoteValidation();
				insElementValidation();
				validateRoot();
			}

			arcroleRefValidation();
			roleRefValidation();
			linkbaseDocumentValidation();
			arcroletypeValidation();
			xsdElementValidation();
			rootElementValidation();
			resourceValidation();
			arcsValidation();
			extendedlinkValidation();
			linkbaseRefValidation();
			roleTypeValidation();
			importValidation();
			java.lang.System.@out.println("USGAAP Validation end " + java.lang.System.currentTimeMillis() / 1000);
		}


		/// <summary>
		/// Checks every schemaRef and linkbaseRef href of the instance with chkUSGAAPhref. Each
		/// failure is reported as 60306 with the href, "!!" and the element's line number, the
		/// detail format most checks in this class use.
		/// </summary>
		public virtual void schemaRefValidation()
		{
			java.util.HashMap fileErrorMap = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetail);
			for (int i = 0; i < instanceDocument.getArrSchemaRef().size(); i++)
			{
				if (chkUSGAAPhref(((SchemaRef) instanceDocument.getArrSchemaRef().get(i)).getHref()) == 1)
				{
					ErrorModel.addErrorCode("60306", fileErrorMap, ((SchemaRef) instanceDocument.getArrSchemaRef().get(i)).getHref() + "!!" + ((SchemaRef) instanceDocument.getArrSchemaRef().get(i)).getLinenumber());
				}
			}

			if (instanceDocument.getArrLinkBaseRef() != null)
			{
				for (int i = 0; i < instanceDocument.getArrLinkBaseRef().size(); i++)
				{
					if (chkUSGAAPhref(((LinkBaseRef) instanceDocument.getArrLinkBaseRef().get(i)).getHref()) == 1)
					{
						ErrorModel.addErrorCode("60306", fileErrorMap, ((LinkBaseRef) instanceDocument.getArrLinkBaseRef().get(i)).getHref() + "!!" + ((LinkBaseRef) instanceDocument.getArrLinkBaseRef().get(i)).getLinenumber());
					}
				}
			}
		}


		/// <summary>
		/// For each context of the instance, runs dimension, explicit-member, scenario and
		/// identifier-scheme checks. The whole method sits in one try, so the first exception ends
		/// the checks for all remaining contexts.
		/// </summary>
		public virtual void contextValidation()
		{
			logger.log(Level.INFO, "Entering contextValidation method ");
			try
			{
				SegmentValidator segmentValidator = new SegmentValidator(localDAO);
				ContextValidator contextValidator = new ContextValidator();
				java.util.HashMap fileErrorMap = ErrorModel.addFile(instanceDocument.getFileName(),localErrorDetail);
				java.util.List contextList = instanceDocument.getArrContext();
				System.Collections.Generic.List<string> endDateList = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<string> startDateList = new System.Collections.Generic.List<string>();
				// With an empty suffix, chkfileName only requires a '-' in the bare file name and
				// a successful extension step. This flags an instance file name without that form.
				if (chkfileName(instanceDocument.getFileName(), "") == 1)
				{
					ErrorModel.addErrorCode("60303", fileErrorMap,instanceDocument.getFileName());
				}

				for (int i = 0; i < contextList.size(); i++)
				{
					if (((Context) contextList.get(i)).getPeriod().getStartDate() != null && !((Context) contextList.get(i)).getPeriod().getStartDate().Equals(""))
					{
						endDateList.Add(((Context) contextList.get(i)).getPeriod().getEndDate());
						startDateList.Add(((Context) contextList.get(i)).getPeriod().getStartDate());
					}
				}

				for (int i = 0; i < instanceDocument.getArrContext().size(); i++)
				{
					// getDimension receives the context's segment and entity. Each entry it
					// returns is cast to string for the dimension checks further down.
					java.util.List dimensions = ((Context) instanceDocument.getArrContext().get(i)).getDimension(((Context) instanceDocument.getArrContext().get(i)).getSegm(), ((Context) instanceDocument.getArrContext().get(i)).getEntity());
					System.Collections.Generic.List<string> explicitMemberAsList = new System.Collections.Generic.List<string>();
					for (int j = 0; j < ((Context) instanceDocument.getArrContext().get(i)).getSegm().getArrExplicitMember().size(); j++)
					{
						explicitMemberAsList.Add(((ExplicitMember) ((Context) instanceDocument.getArrContext().get(i)).getSegm().getArrExplicitMember().get(j)).getLocalName());
					}

					// Explicit members come from the entity's segment. Each member is checked by
					// its local name for the dimension rule, and by its text content for the
					// member, label and presentation rules.
					java.util.List explicitMembers = ((Context) instanceDocument.getArrContext().get(i)).getEntity().getSegment().getArrExplicitMember();
					InsElementValidator insElementValidator=new InsElementValidator(localDAO);
					for(int j=0;j<explicitMembers.size();j++){
						// A failing dimension adds 60505 once per failing member, each time with
						// the same context id and line. One context can therefore produce several
						// equal entries.
						if(segmentValidator.chkUSGAAPDimension(((ExplicitMember) explicitMembers.get(j)).getLocalName()) == 1){
							ErrorModel.addErrorCode("60505", fileErrorMap,((Context) instanceDocument.getArrContext().get(i)).getId()+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
						}
						if(explicitMembers.get(j)!=null){
							explicitMemberAsList.Add(((ExplicitMember) explicitMembers.get(j)).getLocalName());
						}
						if(insElementValidator.chkUSGAAPexplicitmember(((ExplicitMember) explicitMembers.get(j)).getTextContent()) == 1){
							ErrorModel.addErrorCode("61001", fileErrorMap,((ExplicitMember) explicitMembers.get(j)).getTextContent()+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
						}
						if(insElementValidator.chkUSGAAPfactLabel(((ExplicitMember) explicitMembers.get(j)).getTextContent()) == 1){
							ErrorModel.addErrorCode("61002", fileErrorMap,((ExplicitMember) explicitMembers.get(j)).getTextContent()+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
						}
						if(insElementValidator.chkUSGAAPfactEnglishLabel(((ExplicitMember) explicitMembers.get(j)).getTextContent()) == 1){
							ErrorModel.addErrorCode("61003", fileErrorMap,((ExplicitMember) explicitMembers.get(j)).getTextContent()+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
						}
						// The presentation check runs only for members whose text content is not
						// empty.
						if(!((ExplicitMember) explicitMembers.get(j)).getTextContent().Equals("") && ((ExplicitMember) explicitMembers.get(j)).getTextContent() != null && insElementValidator.USGAAPchkElementinPresentation(((ExplicitMember) explicitMembers.get(j)).getTextContent()) == 1){
							ErrorModel.addErrorCode("61203", fileErrorMap,((ExplicitMember) explicitMembers.get(j)).getTextContent()+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
						}
					}
					// Each dimension value from getDimension is checked as a value and for its
					// default. The 61602 detail names the dimension value rather than the context.
					for(int j=0;j<dimensions.size();j++){
						if(segmentValidator.chkUSGAAPDimensionValue((string) dimensions.get(j)) == 1){
							ErrorModel.addErrorCode("60506", fileErrorMap,((Context) instanceDocument.getArrContext().get(i)).getId()+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
						}
						if(insElementValidator.chkUSGAAPdimensionDefault((string) dimensions.get(j)) == 1){
							ErrorModel.addErrorCode("61602", fileErrorMap,(string) dimensions.get(j)+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
						}
					}
					// The scenario check gets the whole context. A result of 1 adds 60504 with the
					// context id and line.
					if(segmentValidator.USGAAPChkScenario((Context) instanceDocument.getArrContext().get(i)) == 1){
                        ErrorModel.addErrorCode("60504", fileErrorMap,((Context) instanceDocument.getArrContext().get(i)).getId()+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
                    }
					// When the identifier scheme check returns 1, the method adds 60501 with the
					// context id. It then calls the check again and adds 60502, with the context's
					// string form plus its scheme, and 60503, with a fixed expected scheme text.
					if(contextValidator.chkEDGAARRuleIdentifierScheme((Context) instanceDocument.getArrContext().get(i)) == 1){
						ErrorModel.addErrorCode("60501", fileErrorMap,((Context) instanceDocument.getArrContext().get(i)).getId()+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
					}
					if(contextValidator.chkEDGAARRuleIdentifierScheme((Context) instanceDocument.getArrContext().get(i)) == 1){
						string text=instanceDocument.getArrContext().get(i)+" - "+ ((Context) instanceDocument.getArrContext().get(i)).getEntity().getIdentifier().getScheme();
						ErrorModel.addErrorCode("60502", fileErrorMap,text+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
						ErrorModel.addErrorCode("60503", fileErrorMap,"http://www.sec.gov/CIK"+"!!"+((Context) instanceDocument.getArrContext().get(i)).getLinenumber());
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions are printed to standard error only. No error code is recorded for
				// them.
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting contextValidation method ");
		}

		
		/// <summary>
		/// Walks each footnoteLink of the instance in turn: its child element names, its footnotes,
		/// its locators, its arcs, and finally every fact against the link.
		/// </summary>
		public virtual void footnoteValidation()
		{
			logger.log(Level.INFO, "Entering footnoteValidation method ");
			try
			{
				FootNoteValidator footNoteValidator = new FootNoteValidator(localDAO);
				FootNoteLinkValidator footNoteLinkValidator = new FootNoteLinkValidator();
				ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(localDAO);
				java.util.HashMap fileErrorMap = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetail);
				java.util.List insElements = instanceDocument.getArrElement();
				// getArrFootNoteLink is read without a null check. The InstanceDocument
				// constructor's empty list covers documents that have no footnote links.
				for (int i = 0; i < instanceDocument.getArrFootNoteLink().size(); i++)
				{
					java.util.List footNoteLinkchildList = ((FootNoteLink) instanceDocument.getArrFootNoteLink().get(i)).getChildList();
					for (int j = 0; j < footNoteLinkchildList.size(); j++)
					{
						// DOM text nodes are named "#text". Skipping them keeps whitespace between
						// elements from being checked as a child element.
						if (!((string) footNoteLinkchildList.get(j)).Equals("#text") && footNoteLinkValidator.USGAAPchkFootnoteLinkchild((string) footNoteLinkchildList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60527",fileErrorMap,(string) footNoteLinkchildList.get(j));
						}
					}

					java.util.ArrayList footnotes = ((FootNoteLink) instanceDocument.getArrFootNoteLink().get(i)).getArrFootNote();
					InsElementValidator insElementValidator=new InsElementValidator(localDAO);
					for (int j = 0; j < footnotes.size(); j++)
					{
						// Only footnotes whose type is exactly "resource" get the extended link
						// role check. The 60904 detail is the footnote label and line.
						if (((FootNote) footnotes.get(j)).getType().Equals("resource"))
						{
							string role = ((FootNote) footnotes.get(j)).getRole();
							if (extendedLinkValidator.chkEDGAARextendedlinkrole(role) == 1)
							{
								ErrorModel.addErrorCode("60904",fileErrorMap,((FootNote) footnotes.get(j)).getLabel()+"!!"+((FootNote) footnotes.get(j)).getLinenumber());
							}
						}

						// The language check gets the whole footnote. A failure adds 60513 with
						// the label and line.
						if (footNoteValidator.USGAAPFootNoteLang((FootNote) footnotes.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60513",fileErrorMap,((FootNote) footnotes.get(j)).getLabel()+"!!"+((FootNote) footnotes.get(j)).getLinenumber());
						}

						// An empty label is skipped. Otherwise the label, all facts of the
						// instance and the current link go to the fact check, and a result of 1
						// adds 60518.
						if (!((FootNote) footnotes.get(j)).getLabel().Equals("") && footNoteValidator.chkUSGAAPfootNoteforFact(((FootNote) footnotes.get(j)).getLabel(), instanceDocument.getArrElement(),(FootNoteLink) instanceDocument.getArrFootNoteLink().get(i)) == 1)
						{
							ErrorModel.addErrorCode("60518",fileErrorMap,((FootNote) footnotes.get(j)).getLabel()+"!!"+((FootNote) footnotes.get(j)).getLinenumber());
						}

						// chkUSGAAPfactTextBlock returns an empty string when the text passes. Any
						// other string is placed after the label in the 60534 detail.
						string text = insElementValidator.chkUSGAAPfactTextBlock(((FootNote) footnotes.get(j)).getTextcontent());
						if (!text.Equals(""))
						{
							ErrorModel.addErrorCode("60534",fileErrorMap,((FootNote) footnotes.get(j)).getLabel()+" - "+text+"!!"+((FootNote) footnotes.get(j)).getLinenumber());
						}
					}

					java.util.ArrayList locators = ((FootNoteLink) instanceDocument.getArrFootNoteLink().get(i)).getArrLocator();
					LocatorValidator locatorValidator=new LocatorValidator(localDAO);
					for (int j = 0; j < locators.size(); j++)
					{
						// Each locator href goes through the shared href check first, then two
						// locator-specific checks. The 60532 detail uses the locator label, while
						// 60306 and 60529 use the href.
						if (chkUSGAAPhref(((Locator) locators.get(j)).getHref()) == 1)
						{
							ErrorModel.addErrorCode("60306",fileErrorMap,((Locator) locators.get(j)).getHref()+"!!"+((Locator) locators.get(j)).getLinenumber());
						}
						if (footNoteLinkValidator.chkEDGAARFootNoteLinkHref((Locator) locators.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60532",fileErrorMap,((Locator) locators.get(j)).getLabel()+"!!"+((Locator) locators.get(j)).getLinenumber());
						}

						if (locatorValidator.chkEDGAARLinkLocator((Locator) locators.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60529",fileErrorMap,((Locator) locators.get(j)).getHref()+"!!"+((Locator) locators.get(j)).getLinenumber());
						}
					}

					java.util.ArrayList footNoteArcs = ((FootNoteLink) instanceDocument.getArrFootNoteLink().get(i)).getArrFootNoteArcs();
					for (int j = 0; j < footNoteArcs.size(); j++)
					{
						// Each footnote arc is checked for order on its own. Failures give 60531
						// with the arc's to label and line.
						if (footNoteLinkValidator.chkEDGAARFootNoteLinkOrder((Arcs) footNoteArcs.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60531",fileErrorMap,((Arcs) footNoteArcs.get(j)).getTo()+"!!"+((Arcs) footNoteArcs.get(j)).getLinenumber());
						}
					}
					// The must-contain-fact check runs for every pairing of this link with a fact.
					// 60533 is therefore added once for each fact that returns 1, each time with
					// the same link role and line.
					for(int j=0;j<insElements.size();j++){
						if(footNoteLinkValidator.chkEDGAARFootNoteLinkMustContainFact((FootNoteLink) instanceDocument.getArrFootNoteLink().get(i), (InsElement) insElements.get(j)) == 1){
							ErrorModel.addErrorCode("60533",fileErrorMap,((FootNoteLink) instanceDocument.getArrFootNoteLink().get(i)).getRole()+"!!"+((FootNoteLink) instanceDocument.getArrFootNoteLink().get(i)).getLinenumber());
						}
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting footnoteValidation method ");
		}


		/// <summary>
		/// Checks each fact of the instance, then checks the presence and content of the dei
		/// elements that the document type makes required.
		/// </summary>
		public virtual void insElementValidation()
		{
			logger.log(Level.INFO, "Entering insElementValidation method ");
			try
			{
				InsElementValidator insElementValidator = new InsElementValidator(localDAO);
				java.util.List insElements = instanceDocument.getArrElement();
				System.Collections.Generic.HashSet<string> insElementAsList = new System.Collections.Generic.HashSet<string>();
				java.util.HashMap fileErrorMap = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetail);
				// A base attribute on the instance root is reported once, with an empty detail.
				if (instanceDocument.isBaseAttribute())
				{
					ErrorModel.addErrorCode("60311", fileErrorMap,"");
				}
				for (int i = 0; i < insElements.size(); i++)
				{
					// insElementAsList holds local names already seen, so the name-level checks in
					// this block run only for the first fact with a given name. For example, three
					// facts of one concept yield at most one 61002. The checks after this block
					// run for every fact.
					if (!insElementAsList.Contains(((InsElement) insElements.get(i)).getLocalName()))
					{
						insElementAsList.Add(((InsElement) insElements.get(i)).getLocalName());
						if (insElementValidator.chkDepricated(((InsElement) insElements.get(i)).getLocalName()) == 1)
						{
							ErrorModel.addErrorCode("deprecated",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
						}

						if (insElementValidator.USGAAPinsElementType((InsElement) insElements.get(i)) == 1)
						{
							ErrorModel.addErrorCode("60525",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
						}

						if (insElementValidator.chkUSGAAPfactLabel(((InsElement) insElements.get(i)).getLocalName()) == 1)
						{
							ErrorModel.addErrorCode("61002",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
						}
						if (insElementValidator.chkUSGAAPfactEnglishLabel(((InsElement) insElements.get(i)).getLocalName()) == 1)
						{
							ErrorModel.addErrorCode("61003",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
						}
						// instanceDocument.getArrElement() returns the same list as insElements,
						// so index i names the same fact.
						if(insElementValidator.USGAAPchkElementinPresentation(((InsElement) instanceDocument.getArrElement().get(i)).getLocalName()) == 1){
							ErrorModel.addErrorCode("61203",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
						}
						if(insElementValidator.USGAAPchkRelationship(((InsElement) insElements.get(i)).getLocalName()) == 1){
							ErrorModel.addErrorCode("61405",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
						}
					}

					if(insElementValidator.chkUSGAAPexplicitmember(((InsElement) insElements.get(i)).getLocalName()) == 1){
						ErrorModel.addErrorCode("61001",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
					}
					if(insElementValidator.chkUSGAAPPreferredlabel(((InsElement) instanceDocument.getArrElement().get(i)).getLocalName()) == 1){
						ErrorModel.addErrorCode("61205",fileErrorMap,((InsElement) instanceDocument.getArrElement().get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
					}
					if(insElementValidator.USGAAPChkPrecision(((InsElement) insElements.get(i)).getDecimalsAttributeName()) == 1){
						ErrorModel.addErrorCode("60517",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
					}
					// The xml:lang check receives the whole instance document along with the fact.
					if(insElementValidator.chkUSGAAPXmllang((InsElement) insElements.get(i),instanceDocument) == 1){
						ErrorModel.addErrorCode("60514",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
					}
					// Only facts whose local name ends with "TextBlock" are checked here. A
					// non-empty result marks a problem, and the body check is run a second time to
					// get that text for the detail.
					if(((InsElement) insElements.get(i)).getLocalName().EndsWith("TextBlock") && !insElementValidator.chkUSGAAPfactTextBlockBody(((InsElement) insElements.get(i)).getReportValue()).Equals("")){
						 string result= insElementValidator.chkUSGAAPfactTextBlockBody(((InsElement) insElements.get(i)).getReportValue());
					   // The detail keeps result from its second character up to, but not
					   // including, its last '>'. For example, "<div>" has its last '>' at 4,
					   // giving Substring(1, 3), which is "div".
					   ErrorModel.addErrorCode("60516",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"-"+result.Substring(1, result.LastIndexOf('>') - 1)+"!!"+((InsElement) insElements.get(i)).getLinenumber());
					}
					// Facts with a non-empty id are checked against the locators of all
					// footnoteLinks. A result of 1 is reported under 60518, the same code the
					// footnote-side check uses.
					if(!((InsElement) instanceDocument.getArrElement().get(i)).getId().Equals("") && insElementValidator.chkUSGAAPFactIdinLocator(((InsElement) instanceDocument.getArrElement().get(i)).getId(),instanceDocument.getArrFootNoteLink()) == 1){
						 ErrorModel.addErrorCode("60518",fileErrorMap,((InsElement) insElements.get(i)).getLocalName()+"!!"+((InsElement) insElements.get(i)).getLinenumber());
					}
				}
				insElementAsList.Clear();

				if (insElementValidator.USGAAPchkElement("dei:DocumentType", insElements) == 1)
				{
					ErrorModel.addErrorCode("60520",fileErrorMap,"dei:DocumentType");
				}
				// USGAAPchkDocumentTypeElement returns a string whose first character is a flag
				// and whose remainder, trimmed, is the document type. A leading '1' adds 60520.
				// Otherwise the rest selects which dei elements are required; for example, "0
				// 10-Q" gives "10-Q". A type that matches no branch adds no 60521 codes.
				string documentTypeReportValue = insElementValidator.USGAAPchkDocumentTypeElement("dei:DocumentType", insElements);
				if (documentTypeReportValue[0] == '1')
				{
					ErrorModel.addErrorCode("60520",fileErrorMap,"dei:DocumentType");
				}
				else if (documentTypeReportValue.Substring(1).Trim().Equals("10-K"))
				{
					// In each document-type branch, every element that USGAAPchkElement flags adds
					// 60521 with the element name. The names listed in a branch are the required
					// set for that type.
					if (insElementValidator.USGAAPchkElement("dei:EntityCurrentReportingStatus", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityCurrentReportingStatus");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityVoluntaryFilers", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityVoluntaryFilers");
					}
					if (insElementValidator.USGAAPchkElement("dei:CurrentFiscalYearEndDate", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:CurrentFiscalYearEndDate");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityFilerCategory", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityFilerCategor");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityWellKnownSeasonedIssuer", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityWellKnownSeasonedIssuer");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityCommonStockSharesOutstanding", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityCommonStockSharesOutstanding");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityPublicFloat", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityPublicFloat");
					}
				}
				else if (documentTypeReportValue.Substring(1).Trim().Equals("10-Q"))
				{
					if (insElementValidator.USGAAPchkElement("dei:CurrentFiscalYearEndDate", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:CurrentFiscalYearEndDate");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityFilerCategory", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityFilerCategor");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityCommonStockSharesOutstanding", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityCommonStockSharesOutstanding");
					}
				}
				else if (documentTypeReportValue.Substring(1).Trim().Equals("20-F"))
				{
					if (insElementValidator.USGAAPchkElement("dei:EntityCurrentReportingStatus", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityCurrentReportingStatus");
					}
					if (insElementValidator.USGAAPchkElement("dei:CurrentFiscalYearEndDate", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:CurrentFiscalYearEndDate");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityFilerCategory", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityFilerCategor");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityWellKnownSeasonedIssuer", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityWellKnownSeasonedIssuer");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityCommonStockSharesOutstanding", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityCommonStockSharesOutstanding");
					}
				}
				else if (documentTypeReportValue.Substring(1).Trim().Equals("40-F"))
				{
					if (insElementValidator.USGAAPchkElement("dei:EntityCurrentReportingStatus", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityCurrentReportingStatus");
					}
					if (insElementValidator.USGAAPchkElement("dei:CurrentFiscalYearEndDate", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:CurrentFiscalYearEndDate");
					}
					if (insElementValidator.USGAAPchkElement("dei:EntityCommonStockSharesOutstanding", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityCommonStockSharesOutstanding");
					}
				}
				else if (documentTypeReportValue.Substring(1).Trim().Equals("6-K") || documentTypeReportValue.Substring(1).Trim().Equals("N-CSR") || documentTypeReportValue.Substring(1).Trim().Equals("N-Q") || documentTypeReportValue.Substring(1).Trim().Equals("NCSRS"))
				{
					// These four document types require only dei:CurrentFiscalYearEndDate among
					// the 60521 elements.
					if (insElementValidator.USGAAPchkElement("dei:CurrentFiscalYearEndDate", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:CurrentFiscalYearEndDate");
					}
				}
				else if (documentTypeReportValue.Substring(1).Trim().Equals("10") || documentTypeReportValue.Substring(1).Trim().Equals("S-1") || documentTypeReportValue.Substring(1).Trim().Equals("S-3") || documentTypeReportValue.Substring(1).Trim().Equals("S-4") || documentTypeReportValue.Substring(1).Trim().Equals("S-11"))
				{
					// These registration types require only the filer category element.
					if (insElementValidator.USGAAPchkElement("dei:EntityFilerCategory", insElements) == 1)
					{
						ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityFilerCategor");
					}
				}

				// DocumentPeriodEndDate is required whatever the document type.
				if (insElementValidator.USGAAPchkElement("dei:DocumentPeriodEndDate", insElements) == 1)
				{
					ErrorModel.addErrorCode("60520",fileErrorMap,"dei:DocumentPeriodEndDate");
				}

				// If AmendmentFlag is missing, 60520 is added. If it is present,
				// USGAAPchkAmendmentFlag returning 1 adds 60520a, and returning 0 makes
				// dei:AmendmentDescription required. The present case is tested as an explicit 0,
				// so any other result skips the inner checks.
				if (insElementValidator.USGAAPchkElement("dei:AmendmentFlag", insElements) == 1)
				{
					ErrorModel.addErrorCode("60520",fileErrorMap,"dei:AmendmentFlag");
				}
				else if (insElementValidator.USGAAPchkElement("dei:AmendmentFlag", insElements) == 0)
				{
					if (insElementValidator.USGAAPchkAmendmentFlag("dei:AmendmentFlag", insElements) == 1)
					{
						ErrorModel.addErrorCode("60520a", fileErrorMap,"dei:AmendmentFlag");
					}
					else if (insElementValidator.USGAAPchkAmendmentFlag("dei:AmendmentFlag", insElements) == 0 && insElementValidator.USGAAPchkElement("dei:AmendmentDescription", insElements) == 1)
					{
						ErrorModel.addErrorCode("60520",fileErrorMap,"dei:AmendmentDescription");
					}
				}

				if (insElementValidator.USGAAPchkElement("dei:EntityCentralIndexKey", insElements) == 1)
				{
					// When EntityCentralIndexKey is flagged, 60521 is added and the key value
					// checks are skipped.
					ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityCentralIndexKey");
				}
				else if (insElementValidator.USGAAPchkElement("dei:EntityCentralIndexKey", insElements) == 0)
				{
					// getReportValue returns text that is split at the first '~'. The part before
					// goes into unitRef and the rest into actualValue; for example, "c1~123" gives
					// "c1" and "123". These are checked against the instance contexts, and a
					// failure adds 60523 with unitRef. Without a '~', Substring(0, -1) throws, and
					// the catch ends the method before the EntityRegistrantName check.
					string reportValue = insElementValidator.getReportValue("dei:EntityCentralIndexKey", insElements);
					string unitRef = reportValue.Substring(0, reportValue.IndexOf('~'));
					string actualValue = reportValue.Substring(reportValue.IndexOf('~') + 1);
					if (insElementValidator.USGAAPchkEntityCentralIndexKey(actualValue, unitRef, instanceDocument.getArrContext()) == 1)
					{
						ErrorModel.addErrorCode("60523",fileErrorMap,unitRef);
					}
				}

				// EntityRegistrantName is checked last, after every other dei rule.
				if(insElementValidator.USGAAPchkElement("dei:EntityRegistrantName", insElements) == 1){
					 ErrorModel.addErrorCode("60521",fileErrorMap,"dei:EntityRegistrantName");
				}
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting insElementValidation method ");
		}

		/// <summary>
		/// Adds 60302 with an empty detail for every included schema document, and for the
		/// instance, whose isRoot() is false.
		/// </summary>
		public virtual void validateRoot()
		{
			try
			{
				RootXsdValidator rootXsdValidator = new RootXsdValidator(localDAO);
				for (int i = 0; i < schemaDoc.size(); i++)
				{
					// Documents whose isFlag() is true are skipped unless the DAO's IMPORT setting
					// is on. Every schema and linkbase loop in this class uses the same test, so
					// turning on isIMPORT widens all of them at once.
					if (((SchemaDocument) schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((SchemaDocument) schemaDoc.get(i)).getFileName(), localErrorDetail);
					if (((SchemaDocument) schemaDoc.get(i)).isRoot() == false)
					{
						ErrorModel.addErrorCode("60302",fileErrorMap,"");
					}
				}
				// instanceDocument is used without a null check. startValidation calls this method
				// only when it is non-null.
				java.util.HashMap instanceFileErrorMap = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetail);
				if (instanceDocument.isRoot() == false)
				{
					ErrorModel.addErrorCode("60302",instanceFileErrorMap,"");
				}
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
		}

		/// <summary>
		/// For each arcroleRef of each included linkbase, runs the href check (60306) and the
		/// arcrole check (60906). There is no catch here, so an exception propagates out of
		/// startValidation.
		/// </summary>
		public virtual void arcroleRefValidation()
		{
			ArcroleRefValidator arcRoleRefValidator = new ArcroleRefValidator(localDAO);
			for (int i = 0; i < linkBaseDocument.size(); i++)
			{
				if (((LinkbaseDocument) linkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
				{
					continue;
				}
				java.util.HashMap fileErrorMap = ErrorModel.addFile(((LinkbaseDocument) linkBaseDocument.get(i)).getFileName(), localErrorDetail);
				java.util.ArrayList arcRoleRefList = ((LinkbaseDocument) linkBaseDocument.get(i)).getArrArcRoleRef();
				for (int j = 0; j < arcRoleRefList.size(); j++)
				{
					if (chkUSGAAPhref(((ArcRoleRef) arcRoleRefList.get(j)).getHref()) == 1)
					{
						ErrorModel.addErrorCode("60306",fileErrorMap,((ArcRoleRef) arcRoleRefList.get(j)).getHref()+"!!"+((ArcRoleRef) arcRoleRefList.get(j)).getLinenumber());
					}
					if (arcRoleRefValidator.chkUSGAAPArcrole((ArcRoleRef) arcRoleRefList.get(j)) == 1)
					{
						ErrorModel.addErrorCode("60906",fileErrorMap,((ArcRoleRef) arcRoleRefList.get(j)).getHref()+"!!"+((ArcRoleRef) arcRoleRefList.get(j)).getLinenumber());
					}
				}
			}
		}

		/// <summary>
		/// Applies the shared href check to each roleRef of each included linkbase. Failures give
		/// 60306 with the href and line.
		/// </summary>
		public virtual void roleRefValidation()
		{
			for (int i = 0; i < linkBaseDocument.size(); i++)
			{
				if (((LinkbaseDocument) linkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
				{
					continue;
				}
				java.util.HashMap fileErrorMap = ErrorModel.addFile(((LinkbaseDocument) linkBaseDocument.get(i)).getFileName(), localErrorDetail);
				java.util.ArrayList roleRefList = ((LinkbaseDocument) linkBaseDocument.get(i)).getArrRoleref();
				for (int j = 0; j < roleRefList.size(); j++)
				{
					if (chkUSGAAPhref(((RoleRef) roleRefList.get(j)).getHref()) == 1)
					{
						ErrorModel.addErrorCode("60306",fileErrorMap,((RoleRef) roleRefList.get(j)).getHref()+"!!"+((RoleRef) roleRefList.get(j)).getLinenumber());
					}
				}
			}
		}


		public virtual void linkbaseDocumentValidation()
		{
			LinkBaseDocumentValidator linkBaseDocumentValidator = new LinkBaseDocumentValidator(localDAO);
			try
			{
				for (int i = 0; i < linkBaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) linkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((LinkbaseDocument) linkBaseDocument.get(i)).getFileName(), localErrorDetail);
					if (((LinkbaseDocument) linkBaseDocument.get(i)).isRoot() == false)
					{
						ErrorModel.addErrorCode("60302",fileErrorMap,"");
					}
					// Here the failing result is 0, not 1. USGAAPchkRequiredElemnt returning 0 for
					// the linkbase's required flag adds 60302a with "link:linkbase".
					if (linkBaseDocumentValidator.USGAAPchkRequiredElemnt(((LinkbaseDocument) linkBaseDocument.get(i)).isRequiredFlag()) == 0)
					{
						ErrorModel.addErrorCode("60302a",fileErrorMap,"link:linkbase");
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}
		
		public virtual void arcroletypeValidation()
		{
			logger.log(Level.INFO, "Entering linkbaseRefValidation method ");
			ArcRoleTypeValidator arcRoleTypeValidator = new ArcRoleTypeValidator();
			try
			{
				for (int i = 0; i < schemaDoc.size(); i++)
				{
					// The nested ifs apply the same isFlag and isIMPORT skip as the other loops.
					if (((SchemaDocument) schemaDoc.get(i)).isFlag())
					{
						if (!localDAO.isIMPORT())
						{
							continue;
						}
					}

					java.util.List arcroleType = ((SchemaDocument) schemaDoc.get(i)).getArrArcRoleType();
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((SchemaDocument) schemaDoc.get(i)).getFileName(), localErrorDetail);
					for (int j = 0; j < arcroleType.size(); j++)
					{
						// The URI check also receives the owning schema. The definition check
						// looks at the arcrole type alone. Both report the type's id and line.
						if (arcRoleTypeValidator.chkUSGAAParcroleURI(((ArcRoleType) arcroleType.get(j)), (SchemaDocument) schemaDoc.get(i)) == 1)
						{
							ErrorModel.addErrorCode("60713",fileErrorMap,((ArcRoleType) arcroleType.get(j)).getId()+"!!"+((ArcRoleType) arcroleType.get(j)).getLinenumber());
						}
						if (arcRoleTypeValidator.chkUSGAAParcroletypedefinition(((ArcRoleType) arcroleType.get(j))) == 1)
						{
							ErrorModel.addErrorCode("60715",fileErrorMap,((ArcRoleType) arcroleType.get(j)).getId()+"!!"+((ArcRoleType) arcroleType.get(j)).getLinenumber());
						}

						// The arcrole type check runs only when the arcrole URI is non-null. It
						// receives every schema document, so it can compare across files. 60714 is
						// reported with the URI.
						if (((ArcRoleType) ((SchemaDocument) schemaDoc.get(i)).getArrArcRoleType().get(j)).getArcRoleURI() != null && arcRoleTypeValidator.chkUSGAAParcRoleType((ArcRoleType) ((SchemaDocument) schemaDoc.get(i)).getArrArcRoleType().get(j),schemaDoc) == 1)
						{
							ErrorModel.addErrorCode("60714",fileErrorMap,((ArcRoleType) ((SchemaDocument) schemaDoc.get(i)).getArrArcRoleType().get(j)).getArcRoleURI()+"!!"+((ArcRoleType) ((SchemaDocument) schemaDoc.get(i)).getArrArcRoleType().get(j)).getLinenumber());
						}
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}
		/// <summary>
		/// For each included schema, checks the include and base attributes, the target namespace,
		/// each element definition, the embedded list and the version date.
		/// </summary>
		public virtual void xsdElementValidation()
		{
			logger.log(Level.INFO, "Entering xsdElementValidation method ");
			XsdElementValidator elementValidator = new XsdElementValidator(localDAO);
			SchemaDocumentValidator schemaDocumentValidator = new SchemaDocumentValidator(localDAO);
			InsElementValidator insElementValidator = new InsElementValidator(localDAO);
			try
			{
				for (int i = 0; i < schemaDoc.size(); i++)
				{
					if (((SchemaDocument) schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((SchemaDocument) schemaDoc.get(i)).getFileName(), localErrorDetail);
					if (((SchemaDocument) schemaDoc.get(i)).isIncludeFlag())
					{
						ErrorModel.addErrorCode("60701",fileErrorMap,"");
					}

					if (((SchemaDocument) schemaDoc.get(i)).isBaseAttribute())
					{
						ErrorModel.addErrorCode("60311",fileErrorMap,"");
					}

					// The root's attribute names and values are parallel lists, so the position of
					// "targetNamespace" among the names gives its value. An index of -1 means the
					// attribute is absent, and the namespace check is skipped.
					java.util.ArrayList roteAttNames = ((SchemaDocument) schemaDoc.get(i)).getRootObj().getArrAttributeName();
					int index = roteAttNames.indexOf("targetNamespace");
					if (index != -1)
					{
						string targetNameSpace = (string) ((SchemaDocument) schemaDoc.get(i)).getRootObj().getArrAttributeValue().get(index);
						if (chkTargetNamespace(targetNameSpace) == 1)
						{
							ErrorModel.addErrorCode("60703",fileErrorMap,targetNameSpace);
						}
					}

					java.util.List xsdElements = ((SchemaDocument) schemaDoc.get(i)).getArrXsdElement();
					for (int j = 0; j < xsdElements.size(); j++)
					{
						// The date-string type check needs the instance facts, so it runs only
						// when the DAO holds an instance. When it returns 1, the element's exact
						// type picks 60636, 60637 or 60638. Any other type adds nothing.
						if (localDAO.getInstanceDocument() != null && insElementValidator.chkUSGAAPTypeDateString((XsdElement) xsdElements.get(j), localDAO.getInstanceDocument().getArrElement()) == 1)
						{
							if (((XsdElement) xsdElements.get(j)).getType().Equals("us-types:dateString"))
							{
								   ErrorModel.addErrorCode("60636",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
							}
							if (((XsdElement) xsdElements.get(j)).getType().Equals("us-types:durationString"))
							{
								ErrorModel.addErrorCode("60637",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
							}

							if (((XsdElement) xsdElements.get(j)).getType().Equals("us-types:periodString"))
							{
								ErrorModel.addErrorCode("60638",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
							}
						}
						// checkEleNameId fails on any non-zero result, unlike the == 1 tests
						// around it.
						if (elementValidator.checkEleNameId((XsdElement) xsdElements.get(j)) != 0)
						{
							ErrorModel.addErrorCode("60805",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}

						if (elementValidator.chkEDGARBalance((XsdElement) xsdElements.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60811",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPchkTypedSubstitutionalGroup((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60719",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPchktypeDomainRef((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60720",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPchkDataType((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60722",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPchkDomainItemType((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60729",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						// USGAAPchkEndsWithTable is called up to twice. A result of 1 adds 60724.
						// Only when it is not 1 does a second call returning 2 add 60724a.
						if(elementValidator.USGAAPchkEndsWithTable((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60724",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}else if(elementValidator.USGAAPchkEndsWithTable((XsdElement) xsdElements.get(j)) == 2){
							ErrorModel.addErrorCode("60724a",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPchkEndsWithDomainMember((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60727",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPchkEndsWithLineItem((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60726",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPchkPeriodType((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60721",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPchkPeriodTypeDuration((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60728",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						// Same two-call pattern: a result of 1 adds 60723, and a second call
						// returning 2 adds 60723a.
						if(elementValidator.USGAAPchkSubstitutionalGrpDimensionItem((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60723",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}else if(elementValidator.USGAAPchkSubstitutionalGrpDimensionItem((XsdElement) xsdElements.get(j)) == 2){
							ErrorModel.addErrorCode("60723a",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.USGAAPSubstitutionGroup((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60725",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						// 60716 is reported with the element name rather than its id.
						if(elementValidator.chkUSGAAPelementBaseTaxonomy((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("60716",fileErrorMap,((XsdElement) xsdElements.get(j)).getName()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.chkUSGAAPReference((XsdElement) xsdElements.get(j)) == 1){
							ErrorModel.addErrorCode("61801",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						if(elementValidator.chkElementinPresentation(((XsdElement) xsdElements.get(j)).getId()) == 1){
							ErrorModel.addErrorCode("usgaap_element_1",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
						// The start and end period check runs only for elements whose period type
						// is exactly "instant".
						if(((XsdElement) xsdElements.get(j)).getPeriodType().Equals("instant") && elementValidator.chkUSGAAPstartPeriodendPeriod(((XsdElement) xsdElements.get(j)).getId()) == 1){
							ErrorModel.addErrorCode("61107",fileErrorMap,((XsdElement) xsdElements.get(j)).getId()+"!!"+((XsdElement) xsdElements.get(j)).getLinenumber());
						}
					}
					// The 60708 detail is the string form of the schema's embedded list.
					if (schemaDocumentValidator.chkEmbeddedList((SchemaDocument) schemaDoc.get(i)) == 1)
					{
						ErrorModel.addErrorCode("60708",fileErrorMap,((SchemaDocument) schemaDoc.get(i)).getEmbedded_list().ToString());
					}
					// chkUSGAAPversiondate is called up to twice on the root: 1 adds 60706 and 2
					// adds 60704. Both report the root attribute value at the position found for
					// targetNamespace above.
					if (elementValidator.chkUSGAAPversiondate(((SchemaDocument) schemaDoc.get(i)).getRootObj()) == 1)
					{
						ErrorModel.addErrorCode("60706",fileErrorMap,(string) ((SchemaDocument) schemaDoc.get(i)).getRootObj().getArrAttributeValue().get(index));
					}
					if(elementValidator.chkUSGAAPversiondate(((SchemaDocument) schemaDoc.get(i)).getRootObj()) == 2){
						ErrorModel.addErrorCode("60704",fileErrorMap,(string) ((SchemaDocument) schemaDoc.get(i)).getRootObj().getArrAttributeValue().get(index));
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting xsdElementValidation method ");
		}

		/// <summary>
		/// Runs the root target namespace check on each included schema. A failure adds 60707 with
		/// an empty detail.
		/// </summary>
		public virtual void rootElementValidation()
		{
			logger.log(Level.INFO, "Entering rootElementValidation method ");
			RootXsdValidator rootXsdValidator = new RootXsdValidator(localDAO);
			try
			{
				for (int i = 0; i < schemaDoc.size(); i++)
				{
					if (((SchemaDocument) schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((SchemaDocument) schemaDoc.get(i)).getFileName(), localErrorDetail);
					if (rootXsdValidator.USGAAPchkTargetNamespace(((SchemaDocument) schemaDoc.get(i)).getRootObj()) == 1)
					{
						ErrorModel.addErrorCode("60707",fileErrorMap,"");
					}
				}
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting rootElementValidation method ");
		}

		public virtual void resourceValidation()
		{
			logger.log(Level.INFO, "Entering resourceValidation method ");
			ResourcesValidator resourcesValidator = new ResourcesValidator(localDAO);
			ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(localDAO);
			for (int i = 0; i < linkBaseDocument.size(); i++)
			{
				// The try sits inside the loop, so an exception in one linkbase is printed and the
				// next linkbase is still checked. The continue inside the try just moves on to the
				// next linkbase.
				try
				{
					if (((LinkbaseDocument) linkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((LinkbaseDocument) linkBaseDocument.get(i)).getFileName(), localErrorDetail);
					// Resources from all extended links of the linkbase are gathered first. Each
					// is then checked once, with the whole linkbase available to the checks that
					// need it.
					java.util.ArrayList resources = new java.util.ArrayList();
					if (((LinkbaseDocument) linkBaseDocument.get(i)).isIsbaseAttribute())
					{
						ErrorModel.addErrorCode("60311",fileErrorMap,"");
					}
					for (int j = 0; j < ((LinkbaseDocument) linkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
					{
						resources.addAll(((ExtendedLink) ((LinkbaseDocument) linkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrResources());
						string role = ((ExtendedLink) ((LinkbaseDocument) linkBaseDocument.get(i)).getArrExtendedLink().get(j)).getRole();
						// The extended link's own role gets the same role check as the footnotes.
						// 60904 is reported with the link's local name.
						if (extendedLinkValidator.chkEDGAARextendedlinkrole(role) == 1)
						{
							ErrorModel.addErrorCode("60904",fileErrorMap,((ExtendedLink) ((LinkbaseDocument) linkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName()+"!!"+((ExtendedLink) ((LinkbaseDocument) linkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLinenumber());
						}
					}

					if (resources.size() > 0)
					{
						for (int j = 0; j < resources.size(); j++)
						{
							string role = ((Resources) resources.get(j)).getRole();
							if (extendedLinkValidator.chkEDGAARextendedlinkrole(role) == 1)
							{
								ErrorModel.addErrorCode("60904",fileErrorMap,((Resources) resources.get(j)).getId()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							if (resourcesValidator.USGAAPLanguage((Resources) resources.get(j)) == 1)
							{
								ErrorModel.addErrorCode("usgaap_resource_1",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							if (resourcesValidator.chkUSGAAPError((Resources) resources.get(j)) == 1)
							{
								ErrorModel.addErrorCode("60304",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							if (resourcesValidator.chkEDGAARresourcetype((Resources) resources.get(j)) == 1)
							{
								ErrorModel.addErrorCode("usgaap_resource_4",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							if (resourcesValidator.chkEDGAARresourcesRole((Resources) resources.get(j)) == 1)
							{
								ErrorModel.addErrorCode("61007",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							if (resourcesValidator.chkEGDAARwhitespaces((Resources) resources.get(j)) == 1)
							{
								ErrorModel.addErrorCode("61008",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							if (resourcesValidator.chkUSGAAPRole((Resources) resources.get(j)) == 1)
							{
								ErrorModel.addErrorCode("60905",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							if (resourcesValidator.chkUSGAAPnormalizedstring((Resources) resources.get(j)) == 1)
							{
								ErrorModel.addErrorCode("61006",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							// The duplicate label check runs only for resources with the standard
							// label role, and the definition check only for the documentation
							// role. Both compare exact role strings and receive the whole
							// linkbase.
							if (((Resources) resources.get(j)).getRole().Equals("http://www.xbrl.org/2003/role/label") && resourcesValidator.chkUSGAAPDuplicateLabel((Resources) resources.get(j), (LinkbaseDocument) linkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("61004",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
							if (((Resources) resources.get(j)).getRole().Equals("http://www.xbrl.org/2003/role/documentation") && resourcesValidator.chkDefinitionforStanderdTaxonomyElement((Resources) resources.get(j), (LinkbaseDocument) linkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("61005",fileErrorMap,((Resources) resources.get(j)).getLabel()+"!!"+((Resources) resources.get(j)).getLinenumber());
							}
						}
					}
				} catch (Exception e) {
					Console.Error.WriteLine(e);
				}
			}
			logger.log(Level.INFO, "Exiting resourceValidation method ");
		}

		public virtual void arcsValidation()
		{
			logger.log(Level.INFO, "Entering arcsValidation method ");
			ArcsValidator arcsValidator = new ArcsValidator(localDAO);
			// fromList lives for the whole method, across every linkbase and calculation link. The
			// summation item check therefore runs once per distinct from label in the run, and a
			// label already seen in an earlier file is not checked again.
			System.Collections.Generic.List<string> fromList = new System.Collections.Generic.List<string>();
			try
			{
				for (int i = 0; i < linkBaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) linkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((LinkbaseDocument) linkBaseDocument.get(i)).getFileName(), localErrorDetail);
					java.util.ArrayList extendedLink = ((LinkbaseDocument) linkBaseDocument.get(i)).getArrExtendedLink();
					if (((LinkbaseDocument) linkBaseDocument.get(i)).getSchemaLocation() != null)
					{
						List<string> hrefs = new List<string>();
						// Double spaces, then single spaces, become '$' separators. Each pass
						// drops text up to the first '$' and keeps the next token if it contains
						// "xml" or "xsd". For example, "ns1 a.xsd ns2 b.xml" becomes
						// "ns1$a.xsd$ns2$b.xml" and yields "a.xsd" and "b.xml". A value with no
						// separator is kept whole, since IndexOf returns -1 and Substring(0)
						// leaves it unchanged.
						string text1 = ((LinkbaseDocument) linkBaseDocument.get(i)).getSchemaLocation().Replace("  ", "$").Replace(' ', '$');
						string text2;
						do
						{
							text1 = text1.Substring(text1.IndexOf("$") + 1);
							if (text1.Contains("$"))
							{
								text2 = text1.Substring(0, text1.IndexOf("$"));
							}
							else
							{
								text2 = text1;
							}
							if (text2.Contains("xml") || text2.Contains("xsd"))
							{
								hrefs.Add(text2);
							}
						} while (text1.Contains("$") && text1.Length > 0);
						for (int j = 0; j < hrefs.Count; j++)
						{
							// The 60306 entries for schemaLocation hrefs carry no line number.
							if (chkUSGAAPhref(hrefs[j]) == 1)
							{
								ErrorModel.addErrorCode("60306",fileErrorMap,hrefs[j]);
							}
						}
					}
					for (int j = 0; j < extendedLink.size(); j++)
					{
						// Link kinds are told apart by a substring of the local name. A name that
						// matches none of the four kinds gets no arc checks.
						if (((ExtendedLink) extendedLink.get(j)).getLocalName().Contains("calculationLink"))
						{
							java.util.ArrayList arcs = ((ExtendedLink) extendedLink.get(j)).getArrArcs();
							for (int k = 0; k < arcs.size(); k++)
							{
								// Calculation arcs get order, weight and period type checks, each
								// reported with the to label and line.
								if (arcsValidator.chkUSGAAPOrderPresent((Arcs) arcs.get(k)) == 1)
								{
									ErrorModel.addErrorCode("61401",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
								if (arcsValidator.USGAAPchkweight((Arcs) arcs.get(k)) == 1)
								{
									ErrorModel.addErrorCode("61402",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
								if (arcsValidator.USGAAPchkPeriodTypeforArc((Arcs) arcs.get(k),(LinkbaseDocument) linkBaseDocument.get(i)) == 1)
								{
									ErrorModel.addErrorCode("61403",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
								if (!fromList.Contains(((Arcs) arcs.get(k)).getFrom()))
								{
									fromList.Add(((Arcs) arcs.get(k)).getFrom());
									if (arcsValidator.USGAAPchksummationItem((Arcs) arcs.get(k), (ExtendedLink) extendedLink.get(j)) == 1)
									{
										ErrorModel.addErrorCode("61404",fileErrorMap,((Arcs) arcs.get(k)).getFrom()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
									}
								}
							}
						}
						else if (((ExtendedLink) extendedLink.get(j)).getLocalName().Contains("definitionLink"))
						{
							java.util.ArrayList arcs = ((ExtendedLink) extendedLink.get(j)).getArrArcs();
							// The all-arcs check gets the whole arc list of the definition link. A
							// failure adds 61605 with the link role.
							if (arcsValidator.chkUSGAAPAllArcs(arcs) == 1)
							{
								ErrorModel.addErrorCode("61605",fileErrorMap,((ExtendedLink) extendedLink.get(j)).getRole()+"!!"+((ExtendedLink) extendedLink.get(j)).getLinenumber());
							}
							for (int k = 0; k < arcs.size(); k++)
							{
								if (arcsValidator.chkUSGAAPOrderPresent((Arcs) arcs.get(k)) == 1)
								{
									ErrorModel.addErrorCode("61601",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
								// The notAll and hypercube-dimension arcroles are compared after
								// Trim, the dimension-domain arcrole without it. Surrounding
								// whitespace therefore skips only the last of these checks.
								if (((Arcs) arcs.get(k)).getArcRole().Trim().Equals("http://xbrl.org/int/dim/arcrole/notAll") && arcsValidator.USGAAPchknotAllArcs(((Arcs) arcs.get(k)).getTo(), (ExtendedLink) extendedLink.get(j)) == 1)
								{
									ErrorModel.addErrorCode("61608",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
								if (((Arcs) arcs.get(k)).getArcRole().Trim().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension") && arcsValidator.chkUSGAAPAxisElementinPositiveHC((Arcs) arcs.get(k), arcs) == 1)
								{
									ErrorModel.addErrorCode("61607",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
								if (((Arcs) arcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain") && arcsValidator.chkUSGAAPCyclesAllowed((Arcs) arcs.get(k), (ExtendedLink) extendedLink.get(j)) == 1)
								{
									ErrorModel.addErrorCode("61604",fileErrorMap,((Arcs) arcs.get(k)).getTo());
								}
								// Only arcs with a non-empty target role are checked against all
								// extended links of the linkbase.
								if (!((Arcs) arcs.get(k)).getTargetRole().Equals("") && arcsValidator.chkUSGAAPTargetRole((Arcs) arcs.get(k), extendedLink) == 1)
								{
									ErrorModel.addErrorCode("61609",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
							}

						}
						else if (((ExtendedLink) extendedLink.get(j)).getLocalName().Contains("presentationLink"))
						{
							java.util.ArrayList arcs = ((ExtendedLink) extendedLink.get(j)).getArrArcs();
							for (int k = 0; k < arcs.size(); k++)
							{
								// The preferred label check runs only when the arc has a preferred
								// label. It receives the link's locators, and 61204 lists from, to
								// and the label.
								if (!((Arcs) arcs.get(k)).getPreferedLabel().Equals("") && arcsValidator.chkUSGAAPPreferredEnglishLabel((Arcs) arcs.get(k), ((ExtendedLink) extendedLink.get(j)).getArrLocators()) == 1)
								{
									ErrorModel.addErrorCode("61204",fileErrorMap,"From = " + ((Arcs) arcs.get(k)).getFrom() + ",To = " + ((Arcs) arcs.get(k)).getTo() + ",preferredLabel = " + ((Arcs) arcs.get(k)).getPreferedLabel()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
								if (arcsValidator.chkUSGAAPOrder((Arcs) arcs.get(k), (ExtendedLink) extendedLink.get(j)) == 1)
								{
									ErrorModel.addErrorCode("61202",fileErrorMap,((Arcs) arcs.get(k)).getFrom()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
								// parseInt throws on a non-numeric priority, and the catch records
								// that as 60909 with only the to label and no line number. Any
								// exception from the order check in the same try is recorded the
								// same way. A priority of 10 or more is reported with the line.
								try
								{
									if (arcsValidator.chkUSGAAPOrderPresent((Arcs) arcs.get(k)) == 1)
									{
										ErrorModel.addErrorCode("61201",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
									}
									if (!((Arcs) arcs.get(k)).getPriority().Equals("") && java.lang.Integer.parseInt(((Arcs) arcs.get(k)).getPriority()) >= 10)
									{
										ErrorModel.addErrorCode("60909",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
									}
								}
								catch (Exception)
								{
									ErrorModel.addErrorCode("60909",fileErrorMap,((Arcs) arcs.get(k)).getTo());
								}
								// The priority check runs only for arcs with a non-empty priority
								// and use exactly "optional". It compares the arc against all arcs
								// of the link.
								if (!((Arcs) arcs.get(k)).getPriority().Equals("") && ((Arcs) arcs.get(k)).getUse().Equals("optional") && arcsValidator.chkUSGAAPpriority((Arcs) arcs.get(k), arcs) == 1)
								{
									ErrorModel.addErrorCode("60901",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
							}
						}
						else if (((ExtendedLink) extendedLink.get(j)).getLocalName().Contains("referenceLink"))
						{
							java.util.ArrayList arcs = ((ExtendedLink) extendedLink.get(j)).getArrArcs();
							for (int k = 0; k < arcs.size(); k++)
							{
								if (arcsValidator.chkUSGAAPReferenceArc((Arcs) arcs.get(k)) == 1)
								{
									ErrorModel.addErrorCode("61802",fileErrorMap,((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber());
								}
							}

						}
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting arcsValidation method ");
		}

		public virtual void extendedlinkValidation()
		{
			ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(localDAO);
			InsElementValidator insElementValidator = new InsElementValidator(localDAO);
			// This local set hides the uriList field. It keeps the document part of each locator
			// href seen in this run, so chkUSGAAPhref is called once per document across all
			// linkbases. A failing document is reported only under the first file that references
			// it.
			System.Collections.Generic.HashSet<string> uriList = new System.Collections.Generic.HashSet<string>();
			try
			{
				for (int i = 0; i < linkBaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) linkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((LinkbaseDocument) linkBaseDocument.get(i)).getFileName(), localErrorDetail);
					java.util.ArrayList extendedLink = ((LinkbaseDocument) linkBaseDocument.get(i)).getArrExtendedLink();
					for (int j = 0; j < extendedLink.size(); j++)
					{
						java.util.ArrayList locators = ((ExtendedLink) extendedLink.get(j)).getArrLocators();
						for (int k = 0; k < locators.size(); k++)
						{
							// Split('#')[0] is the text before the first '#'. An href without '#'
							// is used whole.
							if (!uriList.Contains(((Locator) locators.get(k)).getHref().Split('#')[0]))
							{
								uriList.Add(((Locator) locators.get(k)).getHref().Split('#')[0]);
								if (chkUSGAAPhref(((Locator) locators.get(k)).getHref()) == 1)
								{
									ErrorModel.addErrorCode("60306",fileErrorMap,((Locator) locators.get(k)).getHref()+"!!"+((Locator) locators.get(k)).getLinenumber());
								}
							}
							// The deprecated check runs for every locator, on the text after the
							// first '#'. An href without '#' is passed whole, since IndexOf gives
							// -1 and Substring(0) keeps everything.
							if (insElementValidator.chkDepricated(((Locator) locators.get(k)).getHref().Substring(((Locator) locators.get(k)).getHref().IndexOf("#") + 1)) == 1)
							{
								ErrorModel.addErrorCode("deprecated",fileErrorMap,((Locator) locators.get(k)).getHref().Substring(((Locator) locators.get(k)).getHref().IndexOf("#") + 1)+"!!"+((Locator) locators.get(k)).getLinenumber());
							}
						}

						// A role that fails chkUSGAAPExtendedLinkbase gets a code chosen by the
						// link's kind: presentation 61301, calculation 61501, definition 61701,
						// reference 61901.
						if (extendedLinkValidator.chkUSGAAPExtendedLinkbase(((ExtendedLink) extendedLink.get(j)).getRole()) == 1)
						{
							if (((ExtendedLink) extendedLink.get(j)).getLocalName().Contains("presentationLink"))
							{
								ErrorModel.addErrorCode("61301",fileErrorMap,((ExtendedLink) extendedLink.get(j)).getRole()+"!!"+((ExtendedLink) extendedLink.get(j)).getLinenumber());
							}
							if (((ExtendedLink) extendedLink.get(j)).getLocalName().Contains("calculationLink"))
							{
								ErrorModel.addErrorCode("61501",fileErrorMap,((ExtendedLink) extendedLink.get(j)).getRole()+"!!"+((ExtendedLink) extendedLink.get(j)).getLinenumber());
							}
							if (((ExtendedLink) extendedLink.get(j)).getLocalName().Contains("definitionLink"))
							{
								ErrorModel.addErrorCode("61701",fileErrorMap,((ExtendedLink) extendedLink.get(j)).getRole()+"!!"+((ExtendedLink) extendedLink.get(j)).getLinenumber());
							}
							if (((ExtendedLink) extendedLink.get(j)).getLocalName().Contains("referenceLink"))
							{
								ErrorModel.addErrorCode("61901",fileErrorMap,((ExtendedLink) extendedLink.get(j)).getRole()+"!!"+((ExtendedLink) extendedLink.get(j)).getLinenumber());
							}
						}
						// The type label check receives the whole linkbase along with the link.
						// Failures give 60907 with the link role and line.
						if (extendedLinkValidator.chkEdgarExtendedTypeLabel((ExtendedLink) extendedLink.get(j), (LinkbaseDocument) linkBaseDocument.get(i)) == 1)
						{
							ErrorModel.addErrorCode("60907",fileErrorMap,((ExtendedLink) extendedLink.get(j)).getRole()+"!!"+((ExtendedLink) extendedLink.get(j)).getLinenumber());
						}
						if (extendedLinkValidator.chkUSGAAPDuplicatelabelinExtendedLink((ExtendedLink) extendedLink.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60901",fileErrorMap,((ExtendedLink) extendedLink.get(j)).getRole()+"!!"+((ExtendedLink) extendedLink.get(j)).getLinenumber());
						}
						java.util.ArrayList arcs = ((ExtendedLink) extendedLink.get(j)).getArrArcs();
						for (int k = 0; k < arcs.size(); k++)
						{
							// Each arc is checked against all arcs of the same link. A failure
							// adds 60901a with the link role, the from and to labels, and the
							// line.
							if (extendedLinkValidator.chkUSGAAPDuplicateArcinExtendedLink((Arcs) arcs.get(k),arcs) == 1)
							{
								ErrorModel.addErrorCode("60901a", fileErrorMap,"ExtendedLink role ="+((ExtendedLink) extendedLink.get(j)).getRole()+"arc from = "+
								                              ((Arcs) arcs.get(k)).getFrom()+"arc to = "+((Arcs) arcs.get(k)).getTo()+"!!"+((Arcs) arcs.get(k)).getLinenumber() );
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}

		public virtual void linkbaseRefValidation()
		{
			logger.log(Level.INFO, "Entering linkbaseRefValidation method ");
			LinkBaseRefValidator linkBaseRefValidator = new LinkBaseRefValidator();
			try
			{
				for (int i = 0; i < schemaDoc.size(); i++)
				{
					if (((SchemaDocument) schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((SchemaDocument) schemaDoc.get(i)).getFileName(), localErrorDetail);
					java.util.List linkBaseRefList1 = ((SchemaDocument) schemaDoc.get(i)).getArrlinkBaseRef();
					// USGAAPchkLinkbaseRef is asked about each of the four linkbase kinds by
					// element name. A result of 1 adds 60802 with a readable kind name.
					if (linkBaseRefValidator.USGAAPchkLinkbaseRef(linkBaseRefList1, "definitionLinkbaseRef") == 1)
					{
						ErrorModel.addErrorCode("60802",fileErrorMap,"Definition Linkbase");
					}
					if (linkBaseRefValidator.USGAAPchkLinkbaseRef(linkBaseRefList1, "calculationLinkbaseRef") == 1)
					{
						ErrorModel.addErrorCode("60802",fileErrorMap,"Calculation Linkbase");
					}
					if (linkBaseRefValidator.USGAAPchkLinkbaseRef(linkBaseRefList1, "presentationLinkbaseRef") == 1)
					{
						ErrorModel.addErrorCode("60802",fileErrorMap,"Presentation Linkbase");
					}
					if (linkBaseRefValidator.USGAAPchkLinkbaseRef(linkBaseRefList1, "labelLinkbaseRef") == 1)
					{
						ErrorModel.addErrorCode("60802",fileErrorMap,"Label Linkbase");
					}
					for (int j = 0; j < linkBaseRefList1.size(); j++)
					{
						if (chkUSGAAPhref(((LinkBaseRef) linkBaseRefList1.get(j)).getHref()) == 1)
						{
							ErrorModel.addErrorCode("60306",fileErrorMap,((LinkBaseRef) linkBaseRefList1.get(j)).getHref()+"!!"+((LinkBaseRef) linkBaseRefList1.get(j)).getLinenumber());
						}
						// Role substrings pick the expected file-name suffix: presentation "pre",
						// calculation "cal", definition "def", label "lab". chkfileName returns 1
						// when the href's name lacks the dash, date and underscore form, or when
						// its suffix differs. A role containing several of these words is checked
						// against each.
						if (((LinkBaseRef) linkBaseRefList1.get(j)).getRole().Contains("presentation") && chkfileName(((LinkBaseRef) linkBaseRefList1.get(j)).getHref(), "pre") == 1)
						{
							ErrorModel.addErrorCode("60303",fileErrorMap,((LinkBaseRef) linkBaseRefList1.get(j)).getHref()+"!!"+((LinkBaseRef) linkBaseRefList1.get(j)).getLinenumber());
						}
						if (((LinkBaseRef) linkBaseRefList1.get(j)).getRole().Contains("calculation") && chkfileName(((LinkBaseRef) linkBaseRefList1.get(j)).getHref(), "cal") == 1)
						{
							ErrorModel.addErrorCode("60303",fileErrorMap,((LinkBaseRef) linkBaseRefList1.get(j)).getHref()+"!!"+((LinkBaseRef) linkBaseRefList1.get(j)).getLinenumber());
						}
						if (((LinkBaseRef) linkBaseRefList1.get(j)).getRole().Contains("definition") && chkfileName(((LinkBaseRef) linkBaseRefList1.get(j)).getHref(), "def") == 1)
						{
							ErrorModel.addErrorCode("60303",fileErrorMap,((LinkBaseRef) linkBaseRefList1.get(j)).getHref()+"!!"+((LinkBaseRef) linkBaseRefList1.get(j)).getLinenumber());
						}
						if (((LinkBaseRef) linkBaseRefList1.get(j)).getRole().Contains("label") && chkfileName(((LinkBaseRef) linkBaseRefList1.get(j)).getHref(), "lab") == 1)
						{
							ErrorModel.addErrorCode("60303",fileErrorMap,((LinkBaseRef) linkBaseRefList1.get(j)).getHref()+"!!"+((LinkBaseRef) linkBaseRefList1.get(j)).getLinenumber());
						}
					}
					// The schema's own file name is checked with an empty suffix, so only the dash
					// and the extension step matter.
					if (chkfileName(((SchemaDocument) schemaDoc.get(i)).getFileName(), "") == 1)
					{
						ErrorModel.addErrorCode("60303",fileErrorMap,((SchemaDocument) schemaDoc.get(i)).getFileName());
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting linkbaseRefValidation method ");
		}

		public virtual void roleTypeValidation()
		{
			logger.log(Level.INFO, "Entering roleTypeValidation method ");
			RoleTypeValidator roleTypeValidator = new RoleTypeValidator(localDAO);
			try
			{
				for (int i = 0; i < schemaDoc.size(); i++)
				{
					if (((SchemaDocument) schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((SchemaDocument) schemaDoc.get(i)).getFileName(), localErrorDetail);
					java.util.List roleTypeList = ((SchemaDocument) schemaDoc.get(i)).getArrRoleType();
					for (int j = 0; j < roleTypeList.size(); j++)
					{
						// The URI and role type checks receive the owning schema. Both report the
						// role type id and line.
						if (roleTypeValidator.USGAAPchkroleURI((RoleType) roleTypeList.get(j), (SchemaDocument) schemaDoc.get(i)) == 1)
						{
							ErrorModel.addErrorCode("60709",fileErrorMap,((RoleType) roleTypeList.get(j)).getId()+"!!"+((RoleType) roleTypeList.get(j)).getLinenumber());
						}
						if (roleTypeValidator.chkUSGAAPRoleType((RoleType) roleTypeList.get(j), (SchemaDocument) schemaDoc.get(i)) == 1)
						{
							ErrorModel.addErrorCode("60710",fileErrorMap,((RoleType) roleTypeList.get(j)).getId()+"!!"+((RoleType) roleTypeList.get(j)).getLinenumber());
						}
						// The sort code check runs only when chkDefinition returns 0. A result of
						// 1 adds 60712 and 2 adds 60712b, with the check called again for the
						// second comparison.
						if (roleTypeValidator.chkDefinition((RoleType) roleTypeList.get(j)) == 0)
						{
							if (roleTypeValidator.chkUSGAAPsortCodeforDefinition(((RoleType) roleTypeList.get(j)).getDefinition()) == 1)
							{
								ErrorModel.addErrorCode("60712",fileErrorMap,((RoleType) roleTypeList.get(j)).getId()+"!!"+((RoleType) roleTypeList.get(j)).getLinenumber());
							}
							if (roleTypeValidator.chkUSGAAPsortCodeforDefinition(((RoleType) roleTypeList.get(j)).getDefinition()) == 2)
							{
								ErrorModel.addErrorCode("60712b",fileErrorMap,((RoleType) roleTypeList.get(j)).getId()+"!!"+((RoleType) roleTypeList.get(j)).getLinenumber());
							}
						}
						// The usedOn check looks at the role type alone. A failure adds 60711.
						if (roleTypeValidator.USGAAPchkUsedon((RoleType) roleTypeList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60711",fileErrorMap,((RoleType) roleTypeList.get(j)).getId()+"!!"+((RoleType) roleTypeList.get(j)).getLinenumber());
						}
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting roleTypeValidation method ");
		}

		/// <summary>
		/// For each import of each included schema, checks the schemaLocation as an href (60306)
		/// and the namespace (60702).
		/// </summary>
		public virtual void importValidation()
		{
			logger.log(Level.INFO, "Entering importValidation method ");
			ImportValidator importValidator = new ImportValidator(localDAO);
			try
			{
				for (int i = 0; i < schemaDoc.size(); i++)
				{
					if (((SchemaDocument) schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap fileErrorMap = ErrorModel.addFile(((SchemaDocument) schemaDoc.get(i)).getFileName(), localErrorDetail);
					for (int j = 0; j < ((SchemaDocument) schemaDoc.get(i)).getArrImport().size(); j++)
					{
						if (chkUSGAAPhref(((Import) ((SchemaDocument) schemaDoc.get(i)).getArrImport().get(j)).getSchemaLocation()) == 1)
						{
							ErrorModel.addErrorCode("60306",fileErrorMap,((Import) ((SchemaDocument) schemaDoc.get(i)).getArrImport().get(j)).getSchemaLocation()+"!!"+((Import) ((SchemaDocument) schemaDoc.get(i)).getArrImport().get(j)).getLinenumber());
						}
						if (importValidator.USGAAPchkNameSpace((Import) ((SchemaDocument) schemaDoc.get(i)).getArrImport().get(j)) == 1)
						{
							ErrorModel.addErrorCode("60702",fileErrorMap,((Import) ((SchemaDocument) schemaDoc.get(i)).getArrImport().get(j)).getNamespace()+"!!"+((Import) ((SchemaDocument) schemaDoc.get(i)).getArrImport().get(j)).getLinenumber());
						}
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			logger.log(Level.INFO, "Exiting importValidation method ");
		}


		/// <summary>
		/// Returns 1 when an href is judged broken and 0 otherwise, storing each answer in uriList.
		/// Hrefs that name an .xsd or .xml file are checked by fragment, then by cache, then by web
		/// request, relative path or backslash path. Other hrefs fail only when they contain '#'
		/// together with '(', a slash or a backslash. A null href throws NullReferenceException.
		/// </summary>
		public virtual int chkUSGAAPhref(string href)
		{
			if (href.Contains(".xsd") || href.Contains(".xml"))
			{
				if (href.Contains("#"))
				{
					// The fragment is the text after the last '#', while the file part ends at the
					// first '#'. A fragment containing '(', a slash or a backslash fails at once;
					// for example, "a.xsd#x/y" stores 1 under "a.xsd".
					string remaining = href.Substring(href.LastIndexOf('#') + 1);
					href = href.Substring(0, href.IndexOf('#'));
					if (remaining.Contains("(") || remaining.Contains("\\") || remaining.Contains("/"))
					{
						uriList.put(href, 1);
						return 1;
					}
				}
				// A cached answer is returned before any network access.
				if (uriList.containsKey(href))
				{
					return (int) uriList.get(href);
				}
				// Text before "http:" is dropped, so a prefixed address is requested from its
				// scheme onward. Only http: addresses are handled here; an https: address does not
				// contain "http:" and falls to the slash branch.
				if (href.Contains("http:"))
				{
					href = href.Substring(href.IndexOf("http:"));
					// setFollowRedirects is a static setting on HttpURLConnection, so this turns
					// off redirect following for every HttpURLConnection in the process. A 3xx
					// reply then counts as valid, since only the listed codes fail.
					java.net.HttpURLConnection.setFollowRedirects(false);
					string temp = href;
					try
					{
						java.net.URL url = new java.net.URL(temp);
						java.net.URLConnection con = url.openConnection();
						if (con is java.net.HttpURLConnection)
						{
							java.net.HttpURLConnection http = (java.net.HttpURLConnection) con;
							http.connect();
							int code = http.getResponseCode();
							http.disconnect();
							// Only these status codes fail. Any other code, such as 200, 302 or
							// 503, is cached as 0.
							if (code == 400 || code == 401 || code == 403 || code == 404 || code == 410 || code == 500 || code == 501)
							{
								uriList.put(href, 1);
								return 1;
							}
							uriList.put(href, 0);
							return 0;
						}
					}
					catch (java.io.IOException)
					{
						uriList.put(href, 0);
						return 0;
					}
				}
				else if (href.Contains("/"))
				{
					// A path with a slash is valid when any entry in SharedDAO's href list
					// contains it as a substring. For example, "dir/a.xsd" matches an entry that
					// ends in "base/dir/a.xsd".
					for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
					{
						if (((string) SharedDAO.getHrefList().get(i)).Contains(href))
						{
							uriList.put(href, 0);
							return 0;
						}
					}
					uriList.put(href, 1);
					return 1;
				}
				else if (href.Contains("\\"))
				{
					// A backslash path must equal an entry of the shared href list exactly.
					for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
					{
						if (href.Equals(SharedDAO.getHrefList().get(i)))
						{
							uriList.put(href, 0);
							return 0;
						}
					}
					uriList.put(href, 1);
					return 1;
				}
				// A bare file name, or an http: address whose connection is not an
				// HttpURLConnection, is valid.
				uriList.put(href, 0);
				return 0;
			}
			else if (href.Contains("#"))
			{
				// With no .xsd or .xml part, an href containing '#' fails if it also holds '(', a
				// slash or a backslash anywhere. For example, "#element(/1)" returns 1.
				if (href.Contains("(") || href.Contains("\\") || href.Contains("/"))
				{
					uriList.put(href, 1);
					return 1;
				}
			}
			uriList.put(href, 0);
			return 0;
		}


		/// <summary>
		/// Returns 1 when a file name breaks the required pattern and 0 when it follows it. The
		/// path is cut after the last '/', or failing that the last backslash, and the name must
		/// contain '-'. When suffix is non-empty, the text between the first '-' and the first '_'
		/// must parse as yyyyMMdd, and the text between the first '_' and the first '.' must equal
		/// suffix.
		/// </summary>
		public virtual int chkfileName(string fileName, string suffix)
		{
			if (fileName.Contains("/"))
			{
				fileName = fileName.Substring(fileName.LastIndexOf('/') + 1);
			}
			else if (fileName.Contains("\\"))
			{
				fileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);
			}
			try
			{
				// The Substring result is discarded. With no '-', IndexOf gives -1, Substring
				// throws, and the catch returns 1.
				fileName.Substring(0, fileName.IndexOf('-'));
				if (!suffix.Equals(""))
				{
					java.text.SimpleDateFormat formatter = new java.text.SimpleDateFormat("yyyyMMdd");
					// For example, in "abc-<eight digits>_pre.xml" the date text is the eight
					// digits. A missing '_' gives a negative length and returns 1 through the
					// catch.
					string dateValue = fileName.Substring(fileName.IndexOf('-') + 1, fileName.IndexOf('_') - fileName.IndexOf('-') - 1);
					formatter.parse(dateValue);
				}
			}
			catch (Exception e)
			{
				return 1;
			}
			// For "abc-<eight digits>_pre.xml" the extension is "pre", so suffix "pre" returns 0
			// and "cal" returns 1. This step runs outside the try, so an exception it throws, such
			// as from a name with no '.', reaches the caller.
			string extension = fileName.Substring(fileName.IndexOf('_') + 1, fileName.IndexOf('.') - fileName.IndexOf('_') - 1);
			if (!extension.Equals(null) && !suffix.Equals("") && !suffix.Equals(extension))
			{
				return 1;
			}
			return 0;
		}


		/// <summary>
		/// Returns 1 when the namespace, cut before its last '/', is contained in any shared
		/// namespace. For example, "a/b/c" is cut to "a/b". A namespace with no '/' makes Substring
		/// throw, and the caller's catch absorbs it.
		/// </summary>
		public virtual int chkTargetNamespace(string targetNameSpace)
		{
			string temp = targetNameSpace.Substring(0, targetNameSpace.LastIndexOf("/"));
			java.util.List nameSpaceList = SharedDAO.getNameSpaceList();
			for (int i = 0; i < nameSpaceList.size(); i++)
			{
				if (((string) nameSpaceList.get(i)).Contains(temp))
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// The DAO must already hold its documents, since the schema list, the instance and the
		/// linkbase list are read only here. The schema and linkbase lists must be non-null,
		/// because startValidation calls size() on them unconditionally.
		/// </summary>
		public USGAAPValidator(LocalDAO localDAO)
		{
			uriList = new java.util.HashMap();
			this.localDAO = localDAO;
			schemaDoc = localDAO.getArrSchemaDocument();
			instanceDocument = localDAO.getInstanceDocument();
			linkBaseDocument = localDAO.getArrLinkbaseDocument();
			// All errors from this validator go into the map returned for the "USGAAP" type inside
			// the DAO's error detail.
			localErrorDetail = ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
		}


		/// <summary>
		/// setEdgar(true) is called whether startValidation finishes or throws, so the flag is set
		/// on both paths. The exception itself is dropped.
		/// </summary>
		public virtual void run()
		{
			try
			{
				startValidation();
				localDAO.setEdgar(true);
			}
			catch (Exception e)
			{
				localDAO.setEdgar(true);
			}
		}

		/// <summary>
		/// Counts the schemas whose root targetNamespace value equals the given one and returns 1
		/// when more than one does. A list holding the namespace's own schema plus one other with
		/// the same value gives a count of 2, so the result is 1.
		/// </summary>
		public virtual int chkDuplicateTargetNamespace(string targetNameSpace, java.util.List schemaList)
		{
			int count = 0;
			for (int i = 0; i < schemaList.size(); i++)
			{
				java.util.ArrayList roteAttNames = ((SchemaDocument) schemaList.get(i)).getRootObj().getArrAttributeName();
				int index = roteAttNames.indexOf("targetNamespace");
				if (targetNameSpace.Equals(((SchemaDocument) schemaList.get(i)).getRootObj().getArrAttributeValue().get(index)))
				{
					count++;
				}
			}
			if (count > 1)
			{
				return 1;
			}
			return 0;
		}
	}
}
