/*
 * Checks parsed XBRL schema, linkbase and instance documents held by a shared LocalDAO against
 * best-practice rules, and records each hit as an error code under a "BestPractice" error type.
 * The constructor copies the document lists from the LocalDAO and registers that error type once.
 * Each validate method then walks its documents, opens a per-file error map through
 * ErrorModel.addFile, and adds codes whose detail string joins an identifier and a line number
 * with "!!". As a Runnable, run drives startValidation, which wraps validateExtendedLink between
 * two timestamped console lines, and the rule tests themselves are delegated to element validator
 * classes built over the same LocalDAO.
 */
namespace com.brarozo.xbrl.validator.process
{
	/// <summary>
	/// Implemented as Runnable so a validation pass can be handed to a thread, with all of its
	/// input taken from the LocalDAO passed to the constructor.
	/// </summary>
	public class BestPracticeValidator : global::java.lang.Object
		, global::java.lang.Runnable
	{
		/// <summary>
		/// Timestamps are whole seconds, because milliseconds are divided by 1000 with integer
		/// division, so 12345 ms prints as 12.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void startValidation()
		{
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("BestPractice Validation start "
				).append(global::java.lang.System.currentTimeMillis() / 1000L).toString());
			// Only the extended-link rules run in this pass; validateXsdElement, validateArcs and
			// validateInsElement are not called from here.
			validateExtendedLink();
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("BestPractice Validation end "
				).append(global::java.lang.System.currentTimeMillis() / 1000L).toString());
		}
		/// <summary>
		/// Applies presentation-link rules 2 and 10 and the per-link rule 6 to every extended link
		/// of each linkbase, adding hits to that linkbase's file entry.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void validateExtendedLink()
		{
			// A single validator instance serves every document and link in the loop.
			global::com.brarozo.xbrl.validator.ElementValidators.ExtendedLinkValidator extendedLinkValidator
				 = new global::com.brarozo.xbrl.validator.ElementValidators.ExtendedLinkValidator(
				localDAO);
			try 
			{
				{
					// Flagged linkbases are skipped unless the LocalDAO reports IMPORT, so with
					// IMPORT set every document is checked.
					for (int i = 0; i < arrLinkBaseDocument.size(); i++) {
						if (arrLinkBaseDocument.get(i) != null && ((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument
							)arrLinkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT()) {
							continue;
						}
						// The file name is HTML-escaped before it becomes the key, so "a&b.xml" is
						// stored as "a&amp;b.xml".
						global::java.util.TreeMap localErrorModel = global::com.brarozo.xbrl.validator.datamodel.ErrorModel
							.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml((
							(global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)arrLinkBaseDocument.get(i)).
							getFileName()), localErrorDetailBestPractice);
						global::java.util.ArrayList listExtendedLink = ((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument
							)arrLinkBaseDocument.get(i)).getArrExtendedLink();
						for (int j = 0; j < listExtendedLink.size(); j++) {
							global::java.util.ArrayList arrLocatorForPresentation = ((global::com.brarozo.xbrl.validator.dao.ExtendedLink
								)listExtendedLink.get(j)).getArrLocators();
							global::java.util.ArrayList arrPresentationArc = ((global::com.brarozo.xbrl.validator.dao.ExtendedLink
								)listExtendedLink.get(j)).getArrArcs();
							string extendedlink = ((global::com.brarozo.xbrl.validator.dao.ExtendedLink)listExtendedLink
								.get(j)).getLocalName();
							// Contains is a case-sensitive substring test, so a prefixed name such
							// as "link:presentationLink" matches too.
							if (extendedlink.Contains("presentationLink")) {
								for (int k = 0; k < arrPresentationArc.size(); k++) {
									// Because && short-circuits, condition 2 is evaluated only for
									// arcs whose preferred label ends with "periodStartLabel"; a
									// hit is recorded as the arc's to value, "!!" and its line
									// number.
									if (global::java.lang.String.instancehelper_endsWith(((global::com.brarozo.xbrl.validator.dao.Arcs
										)arrPresentationArc.get(k)).getPreferedLabel(), "periodStartLabel") && extendedLinkValidator
										.chkBestPracticeCondition2((global::com.brarozo.xbrl.validator.dao.Arcs)arrPresentationArc
										.get(k), arrLocatorForPresentation, arrPresentationArc) == 1) {
										global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_2"
											, localErrorModel, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.Arcs
											)arrPresentationArc.get(k)).getTo()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.Arcs
											)arrPresentationArc.get(k)).getLinenumber()).toString());
									}
								}
								// Condition 10 is given the error map itself and records its own
								// findings, once per presentation link and after all of its arcs
								// have been checked.
								extendedLinkValidator.chkBestPracticeCondition10(arrLocatorForPresentation, arrPresentationArc
									, localErrorModel, ((global::com.brarozo.xbrl.validator.dao.ExtendedLink)listExtendedLink
									.get(j)).getLinenumber());
							}
							// Rule 6 runs on every extended link whatever its kind, and its detail
							// is the link's role followed by "!!" and the link's line number.
							if (extendedLinkValidator.chkBestpracticeCondition6((global::com.brarozo.xbrl.validator.dao.ExtendedLink
								)listExtendedLink.get(j)) == 1) {
								global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_6"
									, localErrorModel, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.ExtendedLink
									)listExtendedLink.get(j)).getRole()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.ExtendedLink
									)listExtendedLink.get(j)).getLinenumber()).toString());
							}
						}
					}
				}
			}
			catch (global::System.Exception e) when (e is global::java.lang.Exception
				)
			{
				// Any Java exception ends the whole pass after printing its trace; errors already
				// added for earlier documents remain in the error detail.
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}
		static BestPracticeValidator()
		{
			BestPracticelogger = global::org.apache.log4j.Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.process.FRTAValidator>
				.Value);
		}
		private static global::org.apache.log4j.Logger BestPracticelogger;
		/// <summary>
		/// Reads the linkbase list, schema list and instance document once, so a later setLocalDAO
		/// leaves these cached values unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BestPracticeValidator(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO
			)
		{
			arrSchemaDocument = null;
			arrLinkBaseDocument = null;
			instanceDocument = null;
			this.localDAO = localDAO;
			arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
			arrSchemaDocument = localDAO.getArrSchemaDocument();
			instanceDocument = localDAO.getInstanceDocument();
			// Registers the "BestPractice" type in the LocalDAO's shared error detail, and every
			// file entry from the validate methods is added under the map returned here.
			localErrorDetailBestPractice = global::com.brarozo.xbrl.validator.datamodel.ErrorModel
				.addErrorType("BestPractice", localDAO.getErrorDetail());
		}
		/// <summary>
		/// Entry point for a thread; it does nothing beyond startValidation.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void run()
		{
			startValidation();
		}
		public static global::org.apache.log4j.Logger getBestPracticelogger()
		{
			return BestPracticelogger;
		}
		/// <summary>
		/// The logger is static, so replacing it here affects every instance.
		/// </summary>
		public static void setBestPracticelogger(global::org.apache.log4j.Logger bestPracticelogger
			)
		{
			BestPracticelogger = bestPracticelogger;
		}
		public virtual global::java.util.List getArrSchemaDocument()
		{
			return arrSchemaDocument;
		}
		public virtual void setArrSchemaDocument(global::java.util.List 
			arrSchemaDocument)
		{
			this.arrSchemaDocument = arrSchemaDocument;
		}
		public virtual global::java.util.List getArrLinkBaseDocument()
		{
			return arrLinkBaseDocument;
		}
		public virtual void setArrLinkBaseDocument(global::java.util.List
			 arrLinkBaseDocument)
		{
			this.arrLinkBaseDocument = arrLinkBaseDocument;
		}
		public virtual global::com.brarozo.xbrl.validator.dao.InstanceDocument getInstanceDocument
			()
		{
			return instanceDocument;
		}
		public virtual void setInstanceDocument(global::com.brarozo.xbrl.validator.dao.InstanceDocument
			 instanceDocument)
		{
			this.instanceDocument = instanceDocument;
		}
		public virtual global::java.util.HashMap getLocalErrorDetailBestPractice
			()
		{
			return localErrorDetailBestPractice;
		}
		public virtual void setLocalErrorDetailBestPractice(global::java.util.HashMap
			 localErrorDetailBestPractice)
		{
			this.localErrorDetailBestPractice = localErrorDetailBestPractice;
		}
		public virtual global::com.brarozo.xbrl.validator.dao.LocalDAO getLocalDAO()
		{
			return localDAO;
		}
		public virtual void setLocalDAO(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO
			)
		{
			this.localDAO = localDAO;
		}
		/// <summary>
		/// Schema documents read by validateXsdElement; elements are cast to SchemaDocument.
		/// </summary>
		private global::java.util.List arrSchemaDocument;
		/// <summary>
		/// Linkbase documents read by validateExtendedLink and validateArcs; elements are cast to
		/// LinkbaseDocument.
		/// </summary>
		private global::java.util.List arrLinkBaseDocument;
		/// <summary>
		/// Instance document read by validateInsElement.
		/// </summary>
		private global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument;
		private global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
		/// <summary>
		/// Error map for the "BestPractice" type that every addFile call in this class writes into.
		/// </summary>
		private global::java.util.HashMap localErrorDetailBestPractice;
		/// <summary>
		/// Applies rules 3, 1 and the abstract-item rule to each element of each schema, with the
		/// same flagged/IMPORT skip as the linkbase pass.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void validateXsdElement()
		{
			global::com.brarozo.xbrl.validator.ElementValidators.XsdElementValidator xsdElementValidator
				 = new global::com.brarozo.xbrl.validator.ElementValidators.XsdElementValidator(localDAO
				);
			for (int i = 0; i < arrSchemaDocument.size(); i++) {
				if (((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)
					).isFlag() && !localDAO.isIMPORT()) {
					continue;
				}
				global::java.util.TreeMap localErrorModel = global::com.brarozo.xbrl.validator.datamodel.ErrorModel
					.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml((
					(global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getFileName
					()), localErrorDetailBestPractice);
				global::java.util.List arrXsdElement = ((global::com.brarozo.xbrl.validator.dao.SchemaDocument
					)arrSchemaDocument.get(i)).getArrXsdElement();
				for (int j = 0; j < arrXsdElement.size(); j++) {
					// Rule 3 identifies the element as file name, "#" and id, for example
					// "a.xsd#x_Foo"; a result of 1 records "x_Foo!!" plus the element's line
					// number.
					if (xsdElementValidator.chkBasePracticeCondition3(new global::java.lang.StringBuilder
						().append(((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument
						.get(i)).getFileName()).append("#").append(((global::com.brarozo.xbrl.validator.dao.XsdElement
						)arrXsdElement.get(j)).getId()).toString()) == 1) {
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_3"
							, localErrorModel, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement
							)arrXsdElement.get(j)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement
							)arrXsdElement.get(j)).getLinenumber()).toString());
					}
					// Checked independently of rule 3, so one element can receive several codes.
					if (xsdElementValidator.USGAAPchkEndsWithLineItem((global::com.brarozo.xbrl.validator.dao.XsdElement
						)arrXsdElement.get(j)) == 1) {
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_1"
							, localErrorModel, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement
							)arrXsdElement.get(j)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement
							)arrXsdElement.get(j)).getLinenumber()).toString());
					}
					// The abstract attribute matches "true" in any letter case.
					if (global::java.lang.String.instancehelper_equalsIgnoreCase(((global::com.brarozo.xbrl.validator.dao.XsdElement
						)arrXsdElement.get(j)).getAbstrct(), "true")) {
						// Either a prefixed or an unprefixed item substitution group qualifies,
						// again ignoring case.
						if (global::java.lang.String.instancehelper_equalsIgnoreCase(((global::com.brarozo.xbrl.validator.dao.XsdElement
							)arrXsdElement.get(j)).getSubstitutionGroup(), "xbrl:item") || 
							global::java.lang.String.instancehelper_equalsIgnoreCase(((global::com.brarozo.xbrl.validator.dao.XsdElement
							)arrXsdElement.get(j)).getSubstitutionGroup(), "item")) {
							// The suffix tests are case-sensitive: "RevenueHeading" is flagged,
							// while "RevenueAbstract" and "RevenueLineItems" are not.
							if (!global::java.lang.String.instancehelper_endsWith(((global::com.brarozo.xbrl.validator.dao.XsdElement
								)arrXsdElement.get(j)).getName(), "Abstract") && !global::java.lang.String.instancehelper_endsWith(
								((global::com.brarozo.xbrl.validator.dao.XsdElement)arrXsdElement.get(j)).getName()
								, "LineItems") && !global::java.lang.String.instancehelper_endsWith(((global::com.brarozo.xbrl.validator.dao.XsdElement
								)arrXsdElement.get(j)).getName(), "RollForward")) {
								global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_item"
									, localErrorModel, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement
									)arrXsdElement.get(j)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement
									)arrXsdElement.get(j)).getLinenumber()).toString());
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Records rule 4 for definition-link arcs with the "all" arcrole whose closed attribute is
		/// not exactly "true".
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void validateArcs()
		{
			for (int i = 0; i < arrLinkBaseDocument.size(); i++) {
				if (((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)arrLinkBaseDocument.get
					(i)).isFlag() && !localDAO.isIMPORT()) {
					continue;
				}
				global::java.util.TreeMap localErrorModel = global::com.brarozo.xbrl.validator.datamodel.ErrorModel
					.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml((
					(global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)arrLinkBaseDocument.get(i)
					).getFileName()), localErrorDetailBestPractice);
				for (int j = 0; j < ((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)arrLinkBaseDocument
					.get(i)).getArrExtendedLink().size(); j++) {
					string extendedlink = ((global::com.brarozo.xbrl.validator.dao.ExtendedLink)((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument
						)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName
						();
					// Only definition links are examined; every other kind of extended link is
					// passed over.
					if (extendedlink.Contains("definitionLink")) {
						global::java.util.ArrayList arrDefinitionArc = ((global::com.brarozo.xbrl.validator.dao.ExtendedLink
							)((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)arrLinkBaseDocument
							.get(i)).getArrExtendedLink().get(j)).getArrArcs();
						for (int k = 0; k < arrDefinitionArc.size(); k++) {
							// The arcrole comparison ignores case, but the closed comparison does
							// not, so a closed value of "TRUE" is still recorded as
							// bestPractice_4.
							if (global::java.lang.String.instancehelper_equalsIgnoreCase(((global::com.brarozo.xbrl.validator.dao.Arcs
								)arrDefinitionArc.get(k)).getArcRole(), "http://xbrl.org/int/dim/arcrole/all"
								) && !global::java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.Arcs
								)arrDefinitionArc.get(k)).getClosed(), "true")) {
								global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_4"
									, localErrorModel, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.Arcs
									)arrDefinitionArc.get(k)).getTo()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.Arcs
									)arrDefinitionArc.get(k)).getLinenumber()).toString());
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Records rule 11 for each element of the single instance document under one file entry,
		/// with no flagged/IMPORT skip.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void validateInsElement()
		{
			// The instance document's entry is opened before the loop, so it exists even when no
			// element fails.
			global::java.util.TreeMap localErrorModel = global::com.brarozo.xbrl.validator.datamodel.ErrorModel
				.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(instanceDocument
				.getFileName()), localErrorDetailBestPractice);
			global::java.util.List instanceFileElements = instanceDocument.getArrElement
				();
			global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator insElementValidator
				 = new global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator(localDAO
				);
			for (int i = 0; i < instanceFileElements.size(); i++) {
				// A result of 1 records the element's local name, "!!" and its line number, such
				// as "Revenues!!57".
				if (insElementValidator.chkBestPracticeCondition11((global::com.brarozo.xbrl.validator.dao.InsElement
					)instanceFileElements.get(i)) == 1) {
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_11"
						, localErrorModel, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.InsElement
						)instanceFileElements.get(i)).getLocalName()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.InsElement
						)instanceFileElements.get(i)).getLinenumber()).toString());
				}
			}
		}
	}
}
