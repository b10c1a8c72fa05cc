/*
 * Runs a fixed sequence of FRTA checks over the schema and linkbase documents held by a LocalDAO,
 * and records each failure as an error code in a per-file map under an "FRTA" error type. The
 * constructor takes the document lists from the DAO and registers the error types; run calls
 * startValidation and then sets the DAO's FRTA flag. Most validate methods loop over one document
 * list, skip documents whose flag is set unless the DAO is in import mode, get the file's error
 * map from ErrorModel.addFile, and pass elements to helper validators built on the same DAO.
 * Exceptions are caught and printed rather than thrown, so a failure ends only the rest of its own
 * method or loop.
 */
using ikvm.@internal;
using java.util;
using org.apache.log4j;
using java.lang;
using com.brarozo.xbrl.validator.ElementValidators;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using org.apache.commons.lang;

namespace com.brarozo.xbrl.validator.process
{
	/// <summary>
	/// Implements Runnable so that run is its entry point; all state comes from the LocalDAO given
	/// to the constructor.
	/// </summary>
	public class FRTAValidator : Object, Runnable
	{
		/// <summary>
		/// The checks run in this order. validateRoleType and validateArcRoleType are not part of
		/// it and must be called separately. Each validate method catches its own exceptions, so a
		/// failure in one does not stop the ones after it.
		/// </summary>
		public virtual void startValidation()
		{
			FRTAValidatorlogger.log(Level.INFO, "Entering startValidation method of FRTAValidator.");
			validateRoot();
			linkbaseDocumentValidator();
			validateRootXsd();
			validateElement();
			validateExtendedLink();
			validateArcs();
			validateResources();
			FRTAValidatorlogger.log(Level.INFO, "Exiting startValidation method of FRTAValidator.");
		}

		public virtual void validateRoot()
		{
			new RootXsdValidator(localDAO);
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					// A schema is checked when its flag is clear, or always in import mode. The
					// other schema loops apply the same filter, written as the negation of their
					// skip test.
					if (!((SchemaDocument)arrSchemaDocument.get(i)).isFlag() || localDAO.isIMPORT())
					{
						// addFile returns the TreeMap that collects codes for this file within the
						// FRTA map. The file name is HTML-escaped first, so the key is the escaped
						// form.
						TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(i)).getFileName()), localErrorDetail);
						// A schema that is not marked as root gets frta_root_5 with empty detail
						// text.
						if (!((SchemaDocument)arrSchemaDocument.get(i)).isRoot())
						{
							ErrorModel.addErrorCode("frta_root_5", treeMap, "");
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
		}

		public virtual void linkbaseDocumentValidator()
		{
			new LinkBaseDocumentValidator(localDAO);
			try
			{
				// Unlike the later linkbase loops, this one has no flag filter, so every linkbase
				// gets an entry and is checked.
				for (int i = 0; i < arrLinkBaseDocument.size(); i++)
				{
					TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName()), localErrorDetail);
					if (((LinkbaseDocument)arrLinkBaseDocument.get(i)).isInvalidElement())
					{
						ErrorModel.addErrorCode("frta_linkbase_1", treeMap, "");
					}
					if (((LinkbaseDocument)arrLinkBaseDocument.get(i)).getInavlidTypeElement().size() > 0)
					{
						// The invalid-type collection is converted to text with ToString, and that
						// text becomes the error detail.
						ErrorModel.addErrorCode("frta_3.1.1", treeMap, ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getInavlidTypeElement().ToString());
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
		}

		public virtual void validateRootXsd()
		{
			FRTAValidatorlogger.log(Level.INFO, "Entering validateRootXsd method of FRTAValidator ...");
			// One RootXsdValidator is reused for every schema. chkRootXSDElement and
			// chkNamespaceLength receive the file's treeMap and record their own errors.
			RootXsdValidator rootXsdValidator = new RootXsdValidator(localDAO);
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (!((SchemaDocument)arrSchemaDocument.get(i)).isFlag() || localDAO.isIMPORT())
					{
						TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(i)).getFileName()), localErrorDetail);
						rootXsdValidator.chkRootXSDElement(((SchemaDocument)arrSchemaDocument.get(i)).getRootObj(), (SchemaDocument)arrSchemaDocument.get(i), treeMap);
						rootXsdValidator.chkNamespaceLength(((SchemaDocument)arrSchemaDocument.get(i)).getRootObj(), ((SchemaDocument)arrSchemaDocument.get(i)).getFileName(), treeMap);
						// Only a return value of 1 counts as a duplicate target namespace; any
						// other value records nothing.
						if (rootXsdValidator.chkTargetNamespaceDuplicate(((SchemaDocument)arrSchemaDocument.get(i)).getRootObj()) == 1)
						{
							ErrorModel.addErrorCode("frta_root_3", treeMap, "");
						}
						// && binds tighter than ||, so this is true when isPart holds together
						// with any one of isItemTuple, isArcRoleType or isRoleType.
						if (((SchemaDocument)arrSchemaDocument.get(i)).isItemTuple() && ((SchemaDocument)arrSchemaDocument.get(i)).isPart() || (((SchemaDocument)arrSchemaDocument.get(i)).isArcRoleType() && ((SchemaDocument)arrSchemaDocument.get(i)).isPart()) || (((SchemaDocument)arrSchemaDocument.get(i)).isRoleType() && ((SchemaDocument)arrSchemaDocument.get(i)).isPart()))
						{
							ErrorModel.addErrorCode("frta_4.2.1", treeMap, "");
						}
						if (((SchemaDocument)arrSchemaDocument.get(i)).isIsinvalidSchemaElement())
						{
							ErrorModel.addErrorCode("frta_4.2.2", treeMap, "");
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			FRTAValidatorlogger.log(Level.INFO, "Exiting validateRootXsd method of FRTAValidator.");
		}

		public virtual void validateElement()
		{
			FRTAValidatorlogger.log(Level.INFO, "Entering validateElement method of FRTAValidator ...");
			// Both helper validators are created once and shared by all schemas in the loop.
			XsdElementValidator xsdElementValidator = new XsdElementValidator(localDAO);
			SchemaDocumentValidator schemaDocumentValidator = new SchemaDocumentValidator(localDAO);
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(i)).getFileName()), localErrorDetail);
					// This compares each id with every later one, so an id that appears n times is
					// reported n-1 times, but never at its last occurrence. Ids [a, b, a, a]
					// report index 0 (duplicateCount 2) and index 2 (duplicateCount 1). Empty ids are skipped. The outer
					// bound is size-1, so an empty list never enters the loop.
					for (int j = 0; j < ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().size() - 1; j++)
					{
						int duplicateCount = 0;
						if (!String.instancehelper_equals(((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getId(), ""))
						{
							for (int k = j + 1; k < ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().size(); k++)
							{
								if (String.instancehelper_equals(((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getId(), ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(k)).getId()))
								{
									duplicateCount++;
								}
							}
							if (duplicateCount > 0)
							{
								// Error detail uses the form "id!!linenumber". The "!!" separates
								// the name part from the line number, and every element-level code
								// in this class uses it.
								ErrorModel.addErrorCode("frta_xsd_element_1", treeMap, ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getId() + "!!" + ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getLinenumber());
							}
						}
					}
					XsdElement result = new XsdElement();
					// baseSubstitutionGroup is declared outside the element loop. If
					// getBaseSubstitutiongroup throws for an element, the value left by the
					// previous element is used for this element's tuple test.
					string baseSubstitutionGroup = null;
					ArrayList checkedRefs = new ArrayList();
					for (int l = 0; l < ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().size(); l++)
					{
						// A fresh list is created for each element. setItemTypeReference fills it,
						// and the references are appended to the element's sequence reference
						// list. Any exception from that append is swallowed so the remaining
						// checks still run.
						ArrayList itemTypeReferences = new ArrayList();
						XsdElement xsdElement = (XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l);
						xsdElementValidator.setItemTypeReference(xsdElement, itemTypeReferences);
						try
						{
							xsdElement.getSequenceRefList().addAll(itemTypeReferences);
						}
						catch (System.Exception)
						{
						}
						if (xsdElement.isProhibitedattributeFlag())
						{
							ErrorModel.addErrorCode("frta_2.1.8", treeMap, xsdElement.getName() + "!!" + xsdElement.getLinenumber());
						}
						try
						{
							// The four built-in groups are used as they are. Any other group is
							// replaced by the substitution group of the element that
							// getBaseSubstitutiongroup returns for it, and the endsWith test below
							// matches any result ending in "tuple", such as "xbrli:tuple".
							if (!String.instancehelper_equals(xsdElement.getSubstitutionGroup(), "xbrli:tuple") && !String.instancehelper_equals(xsdElement.getSubstitutionGroup(), "xbrli:item") && !String.instancehelper_equals(xsdElement.getSubstitutionGroup(), "xbrldt:hypercubeItem") && !String.instancehelper_equals(xsdElement.getSubstitutionGroup(), "xbrldt:dimensionItem"))
							{
								try
								{
									baseSubstitutionGroup = xsdElementValidator.getBaseSubstitutiongroup(xsdElement.getSubstitutionGroup()).getSubstitutionGroup();
								}
								catch (System.Exception)
								{
								}
							}
							else
							{
								baseSubstitutionGroup = xsdElement.getSubstitutionGroup();
							}
							// A null baseSubstitutionGroup makes endsWith throw into the empty catch. Only the
							// tuple checks are skipped; the form and period checks below are
							// outside that try and still run.
							if (String.instancehelper_endsWith(baseSubstitutionGroup, "tuple"))
							{
								if (xsdElementValidator.chkTuple(xsdElement) == 1)
								{
									ErrorModel.addErrorCode("frta_3.2.6", treeMap, xsdElement.getName() + "!!" + xsdElement.getLinenumber());
								}
								if (xsdElement.isAllFlag())
								{
									ErrorModel.addErrorCode("frta_2.3.7", treeMap, xsdElement.getName() + "!!" + xsdElement.getLinenumber());
								}
								// result and checkedRefs are created once per schema, so every tuple
								// in the same schema shares them across calls.
								if (xsdElementValidator.chkTupleReference(xsdElement, ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement(), result, checkedRefs) == 1)
								{
									ErrorModel.addErrorCode("frta_2.3.6", treeMap, xsdElement.getName() + "!!" + xsdElement.getLinenumber());
								}
								if (xsdElement.isAttrIdFlag())
								{
									ErrorModel.addErrorCode("frta_2.3.9", treeMap, xsdElement.getName() + "!!" + xsdElement.getLinenumber());
								}
							}
						}
						catch (System.Exception)
						{
						}
						// The element at index l is the same xsdElement fetched at the top of the
						// loop. These checks run for every element, tuple or not.
						if (xsdElementValidator.chkfrtaform((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l)) == 1)
						{
							ErrorModel.addErrorCode("frta_xsd_element_3", treeMap, ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l)).getId() + "!!" + ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l)).getLinenumber());
						}
						// chkPeriodType is checked for a result of 1 here (frta_2.2.6a). It is
						// then called a second time on the same element, and that result is
						// checked for 2 (frta_2.2.6).
						int periodTypeResult = xsdElementValidator.chkPeriodType((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l));
						if (periodTypeResult == 1)
						{
							ErrorModel.addErrorCode("frta_2.2.6a", treeMap, ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l)).getId() + "!!" + ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l)).getLinenumber());
						}
						periodTypeResult = xsdElementValidator.chkPeriodType((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l));
						if (periodTypeResult == 2)
						{
							ErrorModel.addErrorCode("frta_2.2.6", treeMap, ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l)).getId() + "!!" + ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l)).getLinenumber());
						}
					}
					// Any entry in the embedded list records frta_4.2.3 once for the schema,
					// whatever the number of entries.
					if (((SchemaDocument)arrSchemaDocument.get(i)).getEmbedded_list().size() > 0)
					{
						ErrorModel.addErrorCode("frta_4.2.3", treeMap, "");
					}
					// The schema's five linkbase strings (presentation, label, calculation,
					// definition, reference by their names) go to chkLinkbases together. A result
					// of 1 records one frta_linkbase_invalid for the schema.
					if (schemaDocumentValidator.chkLinkbases(((SchemaDocument)arrSchemaDocument.get(i)).getStr_pre(), ((SchemaDocument)arrSchemaDocument.get(i)).getStr_lab(), ((SchemaDocument)arrSchemaDocument.get(i)).getStr_cal(), ((SchemaDocument)arrSchemaDocument.get(i)).getStr_def(), ((SchemaDocument)arrSchemaDocument.get(i)).getStr_ref()) == 1)
					{
						ErrorModel.addErrorCode("frta_linkbase_invalid", treeMap, "");
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			FRTAValidatorlogger.log(Level.INFO, "Exiting validateElement method of FRTAValidator.");
		}

		public virtual void validateExtendedLink()
		{
			FRTAValidatorlogger.log(Level.INFO, "Entering validateExtendedLink method of FRTAValidator ...");
			ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(localDAO);
			try
			{
				for (int i = 0; i < arrLinkBaseDocument.size(); i++)
				{
					if (((LinkbaseDocument)arrLinkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName()), localErrorDetail);
					ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink();
					for (int j = 0; j < arrExtendedLink.size(); j++)
					{
						// A null or empty role records frta_3.1.8. Its detail starts with "!!"
						// because there is no name to put before the line number.
						if (((ExtendedLink)arrExtendedLink.get(j)).getRole() == null || String.instancehelper_equals(((ExtendedLink)arrExtendedLink.get(j)).getRole(), ""))
						{
							ErrorModel.addErrorCode("frta_3.1.8", treeMap, "!!" + ((ExtendedLink)arrExtendedLink.get(j)).getLinenumber());
						}
						// Contains is used, so prefixed local names such as
						// "link:presentationLink" also match. chkFRTAOrder receives the whole
						// extended-link list, so it can compare this link with the others in the
						// file.
						if (((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("presentationLink") || ((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("calculationLink") || ((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("definitionLink"))
						{
							extendedLinkValidator.chkFRTAOrder((ExtendedLink)arrExtendedLink.get(j), arrExtendedLink, treeMap);
						}
						// chkFRTAArc runs for every extended link regardless of kind. Calculation
						// links also get the distinct-arc check, and presentation links get the
						// preferred-label check.
						extendedLinkValidator.chkFRTAArc((ExtendedLink)arrExtendedLink.get(j), ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName(), treeMap);
						if (((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("calculationLink"))
						{
							extendedLinkValidator.chkFRTADistinctArc((ExtendedLink)arrExtendedLink.get(j), (LinkbaseDocument)arrLinkBaseDocument.get(i), treeMap);
						}
						if (((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("presentationLink"))
						{
							extendedLinkValidator.chkFRTAPrefferedLabel((ExtendedLink)arrExtendedLink.get(j), ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName(), treeMap);
						}
					}
					// The code chosen depends only on the local name of the first extended link.
					// If none of the three kinds matches, nothing is recorded. If
					// chkFRTAExtendedTypeLabel returns 1 for a linkbase with no extended links,
					// get(0) throws into the outer catch, and the remaining linkbases are skipped.
					if (extendedLinkValidator.chkFRTAExtendedTypeLabel((LinkbaseDocument)arrLinkBaseDocument.get(i)) == 1)
					{
						if (((ExtendedLink)arrExtendedLink.get(0)).getLocalName().Contains("presentationLink"))
						{
							ErrorModel.addErrorCode("frta_extendedlink_3", treeMap, " ");
						}
						else if (((ExtendedLink)arrExtendedLink.get(0)).getLocalName().Contains("calculationLink"))
						{
							ErrorModel.addErrorCode("frta_extendedlink_4", treeMap, " ");
						}
						else if (((ExtendedLink)arrExtendedLink.get(0)).getLocalName().Contains("definitionLink"))
						{
							ErrorModel.addErrorCode("frta_extendedlink_5", treeMap, " ");
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			FRTAValidatorlogger.log(Level.INFO, "Exiting validateExtendedLink method of FRTAValidator.");
		}

		public virtual void validateArcs()
		{
			FRTAValidatorlogger.log(Level.INFO, "Entering validateArcs method of FRTAValidator ...");
			ArcsValidator arcsValidator = new ArcsValidator(localDAO);
			// locator and locator2 are reusable probes. Their labels are set from each arc's from
			// and to, and indexOf then looks them up in fileLocators, so matching depends on how
			// Locator defines equality.
			Locator locator = new Locator();
			Locator locator2 = new Locator();
			try
			{
				for (int i = 0; i < arrLinkBaseDocument.size(); i++)
				{
					// linkbaseRefRole is reset for each linkbase, so a role found for an earlier
					// file does not carry over.
					string linkbaseRefRole = null;
					if (((LinkbaseDocument)arrLinkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName()), localErrorDetail);
					for (int j = 0; j < arrSchemaDocument.size(); j++)
					{
						if (((SchemaDocument)arrSchemaDocument.get(j)).getArrlinkBaseRef().size() > 0)
						{
							for (int k = 0; k < ((SchemaDocument)arrSchemaDocument.get(j)).getArrlinkBaseRef().size(); k++)
							{
								// A linkbaseRef matches when its href ends with this file's name,
								// so "../pre.xml" matches "pre.xml". All schemas are searched, and
								// the last match wins.
								if (String.instancehelper_endsWith(((LinkBaseRef)((SchemaDocument)arrSchemaDocument.get(j)).getArrlinkBaseRef().get(k)).getHref(), ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName()))
								{
									linkbaseRefRole = ((LinkBaseRef)((SchemaDocument)arrSchemaDocument.get(j)).getArrlinkBaseRef().get(k)).getRole();
								}
							}
						}
					}
					// fileArcs and fileLocators collect data from every extended link in the file.
					// Locator lookups for link l therefore see the locators of links 0 through l.
					ArrayList fileArcs = new ArrayList();
					ArrayList fileLocators = new ArrayList();
					string expectedLinkKind = null;
					try
					{
						// The role of the matching linkbaseRef gives the expected link kind: the
						// text after the last "/" up to "LinkbaseRef", so a role ending in
						// "/calculationLinkbaseRef" gives "calculation". If no schema references
						// this file, linkbaseRefRole stays null, the substring throws into the empty catch
						// and expectedLinkKind stays null.
						expectedLinkKind = String.instancehelper_substring(linkbaseRefRole, String.instancehelper_lastIndexOf(linkbaseRefRole, "/") + 1, String.instancehelper_lastIndexOf(linkbaseRefRole, "LinkbaseRef"));
					}
					catch (System.Exception)
					{
					}
					try
					{
						for (int l = 0; l < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); l++)
						{
							try
							{
								// One frta_4.2.6 is recorded per extended link whose local name
								// starts with neither "link:" plus the kind nor the bare kind.
								// When expectedLinkKind is null, the second startsWith receives
								// null and throws into the empty catch, so nothing is recorded.
								if (!String.instancehelper_startsWith(((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(l)).getLocalName(), new StringBuilder().append("link:").append(expectedLinkKind).ToString()) && !String.instancehelper_startsWith(((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(l)).getLocalName(), expectedLinkKind))
								{
									ErrorModel.addErrorCode("frta_4.2.6", treeMap, ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName());
								}
							}
							catch (System.Exception)
							{
							}
							ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(l)).getArrArcs();
							fileLocators.addAll(((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(l)).getArrLocators());
							fileArcs.addAll(arrArcs);
							try
							{
								// Parent-child checks run only for presentation linkbases and skip
								// prohibited arcs. If a from or to label has no matching locator,
								// indexOf gives -1, get throws, and the empty catch ends the loop
								// for the rest of this link's arcs.
								if (expectedLinkKind != null && String.instancehelper_equalsIgnoreCase(expectedLinkKind, "presentation"))
								{
									for (int m = 0; m < arrArcs.size(); m++)
									{
										if (String.instancehelper_equals(((Arcs)arrArcs.get(m)).getUse(), "prohibited"))
										{
											continue;
										}
										locator.setLabel(((Arcs)arrArcs.get(m)).getFrom());
										locator2.setLabel(((Arcs)arrArcs.get(m)).getTo());
										if (arcsValidator.chkFRTAParentChildRelationShip((Locator)fileLocators.get(fileLocators.indexOf(locator)), (Locator)fileLocators.get(fileLocators.indexOf(locator2)), (Arcs)arrArcs.get(m), (ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(l)) == 1)
										{
											ErrorModel.addErrorCode("frta_3.2.3", treeMap, "from: " + ((Arcs)arrArcs.get(m)).getFrom() + " to: " + ((Arcs)arrArcs.get(m)).getTo() + "!!");
										}
									}
								}
							}
							catch (System.Exception)
							{
							}
							// Priority checks cover all arcs of every non-label link, prohibited
							// arcs included. A missing locator ends this loop in the same way.
							if (!((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(l)).getLocalName().Contains("labelLink"))
							{
								try
								{
									for (int n = 0; n < arrArcs.size(); n++)
									{
										locator.setLabel(((Arcs)arrArcs.get(n)).getFrom());
										locator2.setLabel(((Arcs)arrArcs.get(n)).getTo());
										if (arcsValidator.chkFRTADistinctPriorityValue((Locator)fileLocators.get(fileLocators.indexOf(locator)), (Locator)fileLocators.get(fileLocators.indexOf(locator2)), (Arcs)arrArcs.get(n), (ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(l), ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName()) == 1)
										{
											ErrorModel.addErrorCode("frta_5.1.9", treeMap, "from: " + ((Arcs)arrArcs.get(n)).getFrom() + " to: " + ((Arcs)arrArcs.get(n)).getTo() + "!!");
										}
									}
								}
								catch (System.Exception)
								{
								}
							}
						}
						// After all links are read, each arc's arcrole must appear in
						// SharedDAO.getArcroleList, or frta_3.1.2 is recorded. Calculation arcs
						// also get a period-type check against the whole linkbase.
						for (int num = 0; num < fileArcs.size(); num++)
						{
							if (!SharedDAO.getArcroleList().contains(((Arcs)fileArcs.get(num)).getArcRole()))
							{
								ErrorModel.addErrorCode("frta_3.1.2", treeMap, ((Arcs)fileArcs.get(num)).getTo() + "!!" + ((Arcs)fileArcs.get(num)).getLinenumber());
							}
							if (((Arcs)fileArcs.get(num)).getLocalName().Contains("calculationArc") && arcsValidator.chkPeriodType((Arcs)fileArcs.get(num), (LinkbaseDocument)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("frta_arc_3", treeMap, ((Arcs)fileArcs.get(num)).getTo() + "!!" + ((Arcs)fileArcs.get(num)).getLinenumber());
							}
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			FRTAValidatorlogger.log(Level.INFO, "Exiting validateArcs method of FRTAValidator.");
		}

		public virtual void validateResources()
		{
			ResourcesValidator resourcesValidator = new ResourcesValidator(localDAO);
			try
			{
				// This first pass covers every linkbase, including flagged ones. Only the second
				// pass below applies the flag and import filter.
				for (int i = 0; i < arrLinkBaseDocument.size(); i++)
				{
					TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)arrLinkBaseDocument.get(i)).getFileName()), localErrorDetail);
					ArrayList fileResources = new ArrayList();
					for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
					{
						fileResources.addAll(((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrResources());
					}
					for (int j = 0; j < fileResources.size(); j++)
					{
						if (resourcesValidator.chkFRTARole((Resources)fileResources.get(j)) == 1)
						{
							// The detail text has the form "label role : role!!linenumber".
							ErrorModel.addErrorCode("frta_3.1.3", treeMap, ((Resources)fileResources.get(j)).getLabel() + " role : " + ((Resources)fileResources.get(j)).getRole() + "!!" + ((Resources)fileResources.get(j)).getLinenumber());
						}
					}
				}
				for (int k = 0; k < arrLinkBaseDocument.size(); k++)
				{
					if (((LinkbaseDocument)arrLinkBaseDocument.get(k)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					TreeMap treeMap2 = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)arrLinkBaseDocument.get(k)).getFileName()), localErrorDetail);
					ArrayList fileResources = new ArrayList();
					ArrayList fileLocators = new ArrayList();
					for (int l = 0; l < ((LinkbaseDocument)arrLinkBaseDocument.get(k)).getArrExtendedLink().size(); l++)
					{
						fileResources.addAll(((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(k)).getArrExtendedLink().get(l)).getArrResources());
						fileLocators.addAll(((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(k)).getArrExtendedLink().get(l)).getArrLocators());
					}
					// chkUniqueLabel receives the pooled resources of all the file's extended
					// links together with the file's map, and records its own errors.
					resourcesValidator.chkUniqueLabel(fileResources, treeMap2);
					for (int m = 0; m < fileResources.size(); m++)
					{
						// chkFRTALang is given the whole linkbase rather than the resource and is
						// called once per resource. When it returns 1, a linkbase with three
						// resources makes three addErrorCode calls for frta_resource_2.
						if (fileResources.size() > 0 && resourcesValidator.chkFRTALang((LinkbaseDocument)arrLinkBaseDocument.get(k)) == 1)
						{
							ErrorModel.addErrorCode("frta_resource_2", treeMap2, " ");
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
		}

		static FRTAValidator()
		{
			FRTAValidatorlogger = Logger.getLogger(ClassLiteral<FRTAValidator>.Value);
		}

		/// <summary>
		/// The document lists and error maps are read here once and used by every later validate
		/// call. Both error types are registered on the DAO's shared error detail.
		/// </summary>
		public FRTAValidator(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
			FRTAValidatorlogger.log(Level.INFO, "Entering constructor method of FRTAValidator.");
			arrSchemaDocument = localDAO.getArrSchemaDocument();
			arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
			localErrorDetail = ErrorModel.addErrorType("FRTA", localDAO.getErrorDetail());
			localErrorDetailInconsistency = ErrorModel.addErrorType("Inconsistency", localDAO.getErrorDetail());
			FRTAValidatorlogger.log(Level.INFO, "Exiting constructor method of FRTAValidator.");
		}

		public virtual void run()
		{
			FRTAValidatorlogger.log(Level.INFO, "Entering Run method of FRTAValidator.");
			// The start and end lines print the current epoch time in whole seconds.
			java.lang.System.@out.println(new StringBuilder().append("FRTA Validation start: ").append(java.lang.System.currentTimeMillis() / 1000L).ToString());
			startValidation();
			// The FRTA flag is set after startValidation returns. Each validate method catches its
			// own exceptions, so the flag is set even when a check failed partway through.
			localDAO.setFrta(true);
			java.lang.System.@out.println(new StringBuilder().append("FRTA Validation end: ").append(java.lang.System.currentTimeMillis() / 1000L).ToString());
			FRTAValidatorlogger.log(Level.INFO, "Exiting Run method of FRTAValidator.");
		}

		/// <summary>
		/// Not called from startValidation. Each role type is checked against the full schema list,
		/// and a result of 1 records frta_roletype_1.
		/// </summary>
		public virtual void validateRoleType()
		{
			FRTAValidatorlogger.log(Level.INFO, "Entering validateRoleType method of FRTAValidator ...");
			RoleTypeValidator roleTypeValidator = new RoleTypeValidator(localDAO);
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(i)).getFileName()), localErrorDetail);
					for (int j = 0; j < ((SchemaDocument)arrSchemaDocument.get(i)).getArrRoleType().size(); j++)
					{
						if (roleTypeValidator.chkRoleType((RoleType)((SchemaDocument)arrSchemaDocument.get(i)).getArrRoleType().get(j), arrSchemaDocument) == 1)
						{
							ErrorModel.addErrorCode("frta_roletype_1", treeMap, ((RoleType)((SchemaDocument)arrSchemaDocument.get(i)).getArrRoleType().get(j)).getId() + "!!" + ((RoleType)((SchemaDocument)arrSchemaDocument.get(i)).getArrRoleType().get(j)).getLinenumber());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			FRTAValidatorlogger.log(Level.INFO, "Exiting validateRoleType method of FRTAValidator.");
		}

		public virtual void validateArcRoleType()
		{
			FRTAValidatorlogger.log(Level.INFO, "Entering validateArcRoleType method of FRTAValidator ...");
			// This helper is built without the DAO; each arcrole type is checked against the full
			// schema list.
			ArcRoleTypeValidator arcRoleTypeValidator = new ArcRoleTypeValidator();
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(i)).getFileName()), localErrorDetail);
					List arrArcRoleType = ((SchemaDocument)arrSchemaDocument.get(i)).getArrArcRoleType();
					for (int j = 0; j < arrArcRoleType.size(); j++)
					{
						if (arcRoleTypeValidator.chkArcRoleType((ArcRoleType)arrArcRoleType.get(j), arrSchemaDocument) == 1)
						{
							ErrorModel.addErrorCode("frta_arcroletype_1", treeMap, ((ArcRoleType)arrArcRoleType.get(j)).getId() + "!!" + ((ArcRoleType)arrArcRoleType.get(j)).getLinenumber());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			FRTAValidatorlogger.log(Level.INFO, "Exiting validateArcRoleType method of FRTAValidator.");
		}

		/// <summary>
		/// The DAO that supplies the documents, the import mode and the error detail, and receives
		/// the FRTA flag.
		/// </summary>
		private LocalDAO localDAO;

		private List arrSchemaDocument;

		private List arrLinkBaseDocument;

		/// <summary>
		/// The FRTA error-type map returned by addErrorType. Every addFile call in this class
		/// registers its file under it.
		/// </summary>
		private HashMap localErrorDetail;

		private HashMap localErrorDetailInconsistency;

		/// <summary>
		/// Shared by all instances and set once in the static constructor.
		/// </summary>
		private static Logger FRTAValidatorlogger;
	}
}
