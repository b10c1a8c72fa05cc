/*
 * Runs best-practice checks over the schema, linkbase and instance documents held by a LocalDAO,
 * and records each finding as an error code in a "BestPractice" error map. The constructor copies
 * the document lists and instance out of the LocalDAO and registers that error map; each validate
 * method then walks one kind of document, gets a per-file map from ErrorModel.addFile, and asks
 * the matching element validator whether a rule fails. Every finding is stored as a code plus a
 * "subject!!line" entry built by formatEntry. run and startValidation perform only the
 * extended-link and role-type passes, in that order; validateXsdElement, validateArcs and
 * validateInsElement are called on their own.
 */
using System;

using ArrayList = java.util.ArrayList;
using HashMap = java.util.HashMap;
using List = java.util.List;
using Logger = org.apache.log4j.Logger;

using ExtendedLinkValidator = com.brarozo.xbrl.validator.ElementValidators.ExtendedLinkValidator;
using InsElementValidator = com.brarozo.xbrl.validator.ElementValidators.InsElementValidator;
using RoleTypeValidator = com.brarozo.xbrl.validator.ElementValidators.RoleTypeValidator;
using XsdElementValidator = com.brarozo.xbrl.validator.ElementValidators.XsdElementValidator;
using Arcs = com.brarozo.xbrl.validator.dao.Arcs;
using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;
using InsElement = com.brarozo.xbrl.validator.dao.InsElement;
using InstanceDocument = com.brarozo.xbrl.validator.dao.InstanceDocument;
using LinkbaseDocument = com.brarozo.xbrl.validator.dao.LinkbaseDocument;
using LocalDAO = com.brarozo.xbrl.validator.dao.LocalDAO;
using Locator = com.brarozo.xbrl.validator.dao.Locator;
using RoleType = com.brarozo.xbrl.validator.dao.RoleType;
using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;
using XsdElement = com.brarozo.xbrl.validator.dao.XsdElement;
using ErrorModel = com.brarozo.xbrl.validator.datamodel.ErrorModel;

namespace com.brarozo.xbrl.validator.process
{
	public class BestPracticeValidator : java.lang.Object, java.lang.Runnable
	{

		private static Logger BestPracticelogger;

		private List arrSchemaDocument;
		private List arrLinkBaseDocument;
		private InstanceDocument instanceDocument;
		private LocalDAO localDAO;
		/// <summary>
		/// Error map for the "BestPractice" group, returned by ErrorModel.addErrorType; every
		/// addFile call in this class hangs its per-file map under it.
		/// </summary>
		private HashMap localErrorDetailBestPractice;

		static BestPracticeValidator()
		{
			BestPracticelogger = Logger.getLogger(ikvm.@internal.ClassLiteral<FRTAValidator>.Value);
		}

		/// <summary>
		/// The document lists and instance are cached here, so a later setLocalDAO call does not
		/// refresh them; the matching setters must be used for that.
		/// </summary>
		public BestPracticeValidator(LocalDAO localDAO) : base()
		{
			arrSchemaDocument = null;
			arrLinkBaseDocument = null;
			instanceDocument = (InstanceDocument)null;
			this.localDAO = localDAO;
			arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
			arrSchemaDocument = localDAO.getArrSchemaDocument();
			instanceDocument = localDAO.getInstanceDocument();
			localErrorDetailBestPractice = ErrorModel.addErrorType("BestPractice", localDAO.getErrorDetail());
		}

		/// <summary>
		/// Runnable entry point, so the whole best-practice pass can run on its own thread.
		/// </summary>
		public virtual void run()
		{
			startValidation();
		}

		public virtual void startValidation()
		{
			// Logs whole seconds since the epoch, since the milliseconds are integer-divided by
			// 1000.
			java.lang.System.@out.println(new java.lang.StringBuilder("BestPractice Validation start ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
			validateExtendedLink();
			validateRoleType();
			java.lang.System.@out.println(new java.lang.StringBuilder("BestPractice Validation end ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
		}

		/// <summary>
		/// Builds the entry text stored with an error code, e.g. subject "Assets" and line "42"
		/// give "Assets!!42"; a null subject becomes "null" through String.valueOf.
		/// </summary>
		private static string formatEntry(object subject, string lineNumber)
		{
			return new java.lang.StringBuilder(java.lang.String.valueOf(subject)).append("!!").append(lineNumber).toString();
		}

		public virtual void validateExtendedLink()
		{
			ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(localDAO);
			for (int docIndex = 0; docIndex < arrLinkBaseDocument.size(); docIndex++)
			{
				LinkbaseDocument linkbaseDocument = (LinkbaseDocument)arrLinkBaseDocument.get(docIndex);
				// A document with its flag set is skipped unless the DAO is in IMPORT mode; the
				// same rule gates every per-document pass in this class.
				if (linkbaseDocument.isFlag() && !localDAO.isIMPORT())
				{
					continue;
				}
				HashMap fileErrors = ErrorModel.addFile(linkbaseDocument.getFileName(), localErrorDetailBestPractice);
				ArrayList extendedLinks = linkbaseDocument.getArrExtendedLink();
				for (int linkIndex = 0; linkIndex < extendedLinks.size(); linkIndex++)
				{
					ExtendedLink extendedLink = (ExtendedLink)extendedLinks.get(linkIndex);
					ArrayList locators = extendedLink.getArrLocators();
					ArrayList arcs = extendedLink.getArrArcs();
					// Contains rather than equality, so a prefixed name such as
					// "link:presentationLink" still matches.
					if (extendedLink.getLocalName().Contains("presentationLink"))
					{
						for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
						{
							Arcs arc = (Arcs)arcs.get(arcIndex);
							// The && short-circuits, so condition 2 is only evaluated for arcs
							// whose preferred label ends with "periodStartLabel" (case-sensitive).
							if (arc.getPreferedLabel().EndsWith("periodStartLabel", StringComparison.Ordinal) && extendedLinkValidator.chkBestPracticeCondition2(arc, locators, arcs) == 1)
							{
								ErrorModel.addErrorCode("bestPractice_2", fileErrors, formatEntry(arc.getTo(), arc.getLinenumber()));
							}
						}
						// Condition 10 gets the link's full locator and arc lists plus fileErrors
						// and writes its own findings, unlike the other checks here, which return
						// 1 for a failure.
						extendedLinkValidator.chkBestPracticeCondition10(locators, arcs, fileErrors, extendedLink.getLinenumber());
					}
					if (extendedLink.getLocalName().Contains("definitionLink"))
					{
						for (int locatorIndex = 0; locatorIndex < locators.size(); locatorIndex++)
						{
							Locator locator = (Locator)locators.get(locatorIndex);
							if (extendedLinkValidator.chkBestPracticeCondition5(locator.getHref()) == 1)
							{
								ErrorModel.addErrorCode("bestPractice_5", fileErrors, formatEntry(locator.getHref(), locator.getLinenumber()));
							}
						}
					}
					// Condition 6 runs on every extended link, whatever its kind, and reports
					// against the link's role.
					if (extendedLinkValidator.chkBestpracticeCondition6(extendedLink) == 1)
					{
						ErrorModel.addErrorCode("bestPractice_6", fileErrors, formatEntry(extendedLink.getRole(), extendedLink.getLinenumber()));
					}
				}
			}
		}

		/// <summary>
		/// Checks each role type for rules 9, 12 and 8, then passes each schema's full role-type
		/// list to a final rule-12 check.
		/// </summary>
		public virtual void validateRoleType()
		{
			RoleTypeValidator roleTypeValidator = new RoleTypeValidator(localDAO);
			for (int docIndex = 0; docIndex < arrSchemaDocument.size(); docIndex++)
			{
				SchemaDocument schemaDocument = (SchemaDocument)arrSchemaDocument.get(docIndex);
				if (schemaDocument.isFlag() && !localDAO.isIMPORT())
				{
					continue;
				}
				HashMap fileErrors = ErrorModel.addFile(schemaDocument.getFileName(), localErrorDetailBestPractice);
				List roleTypes = schemaDocument.getArrRoleType();
				for (int roleIndex = 0; roleIndex < roleTypes.size(); roleIndex++)
				{
					RoleType roleType = (RoleType)roleTypes.get(roleIndex);
					int result = roleTypeValidator.chkBestPracticeCondition9and12(roleType);
					string errorCode = null;
					// Translates the validator's result into one code: 1 through 5 give
					// bestPractice_901 through _905, 6 and 7 give _1201 and _1202, and any other
					// value, such as 0, records nothing.
					switch (result)
					{
						case 1:
							errorCode = "bestPractice_901";
							break;
						case 2:
							errorCode = "bestPractice_902";
							break;
						case 3:
							errorCode = "bestPractice_903";
							break;
						case 4:
							errorCode = "bestPractice_904";
							break;
						case 5:
							errorCode = "bestPractice_905";
							break;
						case 6:
							errorCode = "bestPractice_1201";
							break;
						case 7:
							errorCode = "bestPractice_1202";
							break;
					}
					if (errorCode != null)
					{
						ErrorModel.addErrorCode(errorCode, fileErrors, formatEntry(roleType.getId(), roleType.getLinenumber()));
					}
					// Rule 8 is checked on its own, so one role type can get both a 9xx/12xx code
					// and bestPractice_8; only results 1 and 5 count as failures.
					result = roleTypeValidator.chkBestPracticeCondition8(roleType);
					if (result == 1 || result == 5)
					{
						ErrorModel.addErrorCode("bestPractice_8", fileErrors, formatEntry(roleType.getId(), roleType.getLinenumber()));
					}
				}
				// Runs once per schema after the loop because it needs the whole role-type list,
				// not one entry.
				roleTypeValidator.chkBestPractice12(roleTypes, fileErrors);
			}
		}

		public static Logger getBestPracticelogger()
		{
			return BestPracticelogger;
		}

		public static void setBestPracticelogger(Logger bestPracticelogger)
		{
			BestPracticelogger = bestPracticelogger;
		}

		public virtual List getArrSchemaDocument()
		{
			return arrSchemaDocument;
		}

		public virtual void setArrSchemaDocument(List arrSchemaDocument)
		{
			this.arrSchemaDocument = arrSchemaDocument;
		}

		public virtual List getArrLinkBaseDocument()
		{
			return arrLinkBaseDocument;
		}

		public virtual void setArrLinkBaseDocument(List arrLinkBaseDocument)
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

		public virtual HashMap getLocalErrorDetailBestPractice()
		{
			return localErrorDetailBestPractice;
		}

		public virtual void setLocalErrorDetailBestPractice(HashMap localErrorDetailBestPractice)
		{
			this.localErrorDetailBestPractice = localErrorDetailBestPractice;
		}

		public virtual LocalDAO getLocalDAO()
		{
			return localDAO;
		}

		public virtual void setLocalDAO(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		/// <summary>
		/// For each schema element, checks rules 3 and 1 through XsdElementValidator, then applies
		/// the abstract-item naming rule directly.
		/// </summary>
		public virtual void validateXsdElement()
		{
			XsdElementValidator xsdElementValidator = new XsdElementValidator(localDAO);
			for (int docIndex = 0; docIndex < arrSchemaDocument.size(); docIndex++)
			{
				SchemaDocument schemaDocument = (SchemaDocument)arrSchemaDocument.get(docIndex);
				if (schemaDocument.isFlag() && !localDAO.isIMPORT())
				{
					continue;
				}
				HashMap fileErrors = ErrorModel.addFile(schemaDocument.getFileName(), localErrorDetailBestPractice);
				List xsdElements = schemaDocument.getArrXsdElement();
				for (int elementIndex = 0; elementIndex < xsdElements.size(); elementIndex++)
				{
					XsdElement xsdElement = (XsdElement)xsdElements.get(elementIndex);
					// Forms the element's reference as file name, "#", and id, e.g. "a.xsd" and
					// "Cash" give "a.xsd#Cash".
					string reference = new java.lang.StringBuilder(java.lang.String.valueOf((object)schemaDocument.getFileName())).append("#").append(xsdElement.getId()).toString();
					if (xsdElementValidator.chkBasePracticeCondition3(reference) == 1)
					{
						ErrorModel.addErrorCode("bestPractice_3", fileErrors, formatEntry(xsdElement.getId(), xsdElement.getLinenumber()));
					}
					if (xsdElementValidator.USGAAPchkEndsWithLineItem(xsdElement) == 1)
					{
						ErrorModel.addErrorCode("bestPractice_1", fileErrors, formatEntry(xsdElement.getId(), xsdElement.getLinenumber()));
					}
					// Both the abstract flag and the substitution group are compared
					// case-insensitively, so "TRUE" or "XBRL:ITEM" also qualify.
					if (xsdElement.getAbstrct().Equals("true", StringComparison.OrdinalIgnoreCase))
					{
						if (xsdElement.getSubstitutionGroup().Equals("xbrl:item", StringComparison.OrdinalIgnoreCase) || xsdElement.getSubstitutionGroup().Equals("item", StringComparison.OrdinalIgnoreCase))
						{
							string name = xsdElement.getName();
							// The suffix tests are case-sensitive: "CashRollForward" passes, while
							// "CashAbstracts" or "Cashabstract" gets bestPractice_item.
							if (!name.EndsWith("Abstract", StringComparison.Ordinal) && !name.EndsWith("LineItems", StringComparison.Ordinal) && !name.EndsWith("RollForward", StringComparison.Ordinal))
							{
								ErrorModel.addErrorCode("bestPractice_item", fileErrors, formatEntry(xsdElement.getId(), xsdElement.getLinenumber()));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Rule 4: in definition links, each arc with the ".../dim/arcrole/all" arcrole must have
		/// closed set to "true".
		/// </summary>
		public virtual void validateArcs()
		{
			for (int docIndex = 0; docIndex < arrLinkBaseDocument.size(); docIndex++)
			{
				LinkbaseDocument linkbaseDocument = (LinkbaseDocument)arrLinkBaseDocument.get(docIndex);
				if (linkbaseDocument.isFlag() && !localDAO.isIMPORT())
				{
					continue;
				}
				HashMap fileErrors = ErrorModel.addFile(linkbaseDocument.getFileName(), localErrorDetailBestPractice);
				ArrayList extendedLinks = linkbaseDocument.getArrExtendedLink();
				for (int linkIndex = 0; linkIndex < extendedLinks.size(); linkIndex++)
				{
					ExtendedLink extendedLink = (ExtendedLink)extendedLinks.get(linkIndex);
					if (extendedLink.getLocalName().Contains("definitionLink"))
					{
						ArrayList arcs = extendedLink.getArrArcs();
						for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
						{
							Arcs arc = (Arcs)arcs.get(arcIndex);
							// The arcrole match ignores case, but closed must be exactly "true",
							// so "True" or an empty value is reported as bestPractice_4.
							if (arc.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all", StringComparison.OrdinalIgnoreCase) && !arc.getClosed().Equals("true"))
							{
								ErrorModel.addErrorCode("bestPractice_4", fileErrors, formatEntry(arc.getTo(), arc.getLinenumber()));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only one instance document is checked, and it has no flag or IMPORT gate, unlike the
		/// schema and linkbase passes.
		/// </summary>
		public virtual void validateInsElement()
		{
			HashMap fileErrors = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailBestPractice);
			List elements = instanceDocument.getArrElement();
			InsElementValidator insElementValidator = new InsElementValidator(localDAO);
			for (int elementIndex = 0; elementIndex < elements.size(); elementIndex++)
			{
				InsElement insElement = (InsElement)elements.get(elementIndex);
				// Each instance element is reported against its local name and line when condition
				// 11 returns 1.
				if (insElementValidator.chkBestPracticeCondition11(insElement) == 1)
				{
					ErrorModel.addErrorCode("bestPractice_11", fileErrors, formatEntry(insElement.getLocalName(), insElement.getLinenumber()));
				}
			}
		}
	}
}
