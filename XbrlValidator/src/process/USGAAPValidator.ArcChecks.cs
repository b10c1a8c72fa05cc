/*
 * Runs the US-GAAP arc checks over the validator's linkbase documents and records findings as
 * error codes in per-file maps. Each document that is not flagged, or every document when the DAO
 * is in import mode, first has its schemaLocation attribute split and checked. Then each extended
 * link is dispatched on whether its local name contains calculationLink, definitionLink,
 * presentationLink or referenceLink. Each arc is then checked through ArcsValidator,
 * XsdElementValidator and sibling methods of this class. The checkedParents list lives across all
 * documents, and any exception that escapes the per-arc guards stops the whole run.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using ikvm.extensions;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.process
{
	public partial class USGAAPValidator : java.lang.Object, java.lang.Runnable
	{
		/// <summary>
		/// Results come out only as ErrorModel entries in localErrorDetail and
		/// qualityCheckErrorDetail; nothing is returned, and entry and exit are logged at INFO.
		/// </summary>
		public virtual void arcsValidation()
		{
			logger.log(Level.INFO,"Entering arcsValidation method ");
			ArcsValidator arcsValidator = new ArcsValidator(localDAO);
			// Holds every from-label already given the summation-item check. It is created once
			// per call rather than per file or link, so a parent label is checked at most once
			// across all linkbases.
			ArrayList checkedParents = new ArrayList();
			XsdElementValidator xsdElementValidator = new XsdElementValidator(localDAO);
			// The two Locator objects are only search keys: before each lookup their label is set
			// to an arc's from or to label, and indexOf on the link's locator list fetches the
			// stored locator that compares equal.
			Locator locator = new Locator();
			Locator locator2 = new Locator();
			// If any arc has a label with no matching locator, indexOf gives -1 and get(-1)
			// throws; this outer catch then prints the trace and ends the loop, so later files are
			// not checked.
			try
			{
				for (int i = 0; i < linkBaseDocument.size(); i++)
				{
					// Flagged documents are skipped unless the DAO reports import mode, in which
					// case every document is processed.
					if (!((LinkbaseDocument)linkBaseDocument.get(i)).isFlag() || localDAO.isIMPORT())
					{
						// Two error maps are obtained for the same HTML-escaped file name: treeMap
						// collects the numbered error codes, and treeMap2 collects the
						// quality-check codes.
						TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)linkBaseDocument.get(i)).getFileName()), localErrorDetail);
						TreeMap treeMap2 = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)linkBaseDocument.get(i)).getFileName()), qualityCheckErrorDetail);
						ArrayList arrExtendedLink = ((LinkbaseDocument)linkBaseDocument.get(i)).getArrExtendedLink();
						if (((LinkbaseDocument)linkBaseDocument.get(i)).getSchemaLocation() != null)
						{
							ArrayList schemaLocations = new ArrayList();
							// A double space becomes one $ and each remaining space becomes
							// another, so the attribute turns into $-separated tokens. Three
							// spaces produce "$$" and so an empty token, which the filter below
							// drops.
							string schemaLocation = ((LinkbaseDocument)linkBaseDocument.get(i)).getSchemaLocation().Replace("  ", "$").Replace(" ", "$");
							while (true)
							{
								// Each pass drops everything up to and including the first $, so
								// the first token is never examined. With no $ at all, IndexOf
								// gives -1, +1 gives 0, and the whole string stays as the only
								// token. Example: "ns1$a.xsd$ns2$b.xml" gives tokens a.xsd, ns2,
								// b.xml, and a.xsd and b.xml are kept.
								schemaLocation = schemaLocation.Substring(schemaLocation.IndexOf("$") + 1);
								string locationToken;
								if (schemaLocation.Contains("$"))
								{
									locationToken = schemaLocation.Substring(0, schemaLocation.IndexOf("$"));
								}
								else
								{
									locationToken = schemaLocation;
								}
								// Tokens are selected by substring, so any token holding "xml" or
								// "xsd" anywhere is kept.
								if (locationToken.Contains("xml") || locationToken.Contains("xsd"))
								{
									schemaLocations.add(locationToken);
								}
								// Stops once the remaining text has no separator; the length test
								// below only ends the loop when the text left after a separator is
								// empty.
								if (!schemaLocation.Contains("$"))
								{
									break;
								}
								if (schemaLocation.Length <= 0)
								{
									break;
								}
							}
							int j = 0;
							while (j < schemaLocations.size())
							{
								// Each kept location for which chkUSGAAPhref returns 1 adds 60306,
								// with that location as the detail.
								if (chkUSGAAPhref((string)schemaLocations.get(j)) == 1)
								{
									ErrorModel.addErrorCode("60306", treeMap, (string)schemaLocations.get(j));
								}
								j++;
							}
						}
						for (int k = 0; k < arrExtendedLink.size(); k++)
						{
							if (((ExtendedLink)arrExtendedLink.get(k)).getLocalName().Contains("calculationLink"))
							{
								ArrayList arrArcs = ((ExtendedLink)arrExtendedLink.get(k)).getArrArcs();
								ArrayList arrLocators = ((ExtendedLink)arrExtendedLink.get(k)).getArrLocators();
								for (int l = 0; l < arrArcs.size(); l++)
								{
									// In calculation links, locator is keyed by the arc's to-label
									// and locator2 by its from-label, so the duplicate and
									// relationship checks receive the locators in (from, to)
									// order.
									locator.setLabel(((Arcs)arrArcs.get(l)).getTo());
									locator2.setLabel(((Arcs)arrArcs.get(l)).getFrom());
									arcsValidator.chkDuplicateCalculationRelationShip((Locator)arrLocators.get(arrLocators.indexOf(locator2)), (Locator)arrLocators.get(arrLocators.indexOf(locator)), arrExtendedLink, treeMap);
									if (arcsValidator.chkIneffectualRelationship((Arcs)arrArcs.get(l), (ExtendedLink)arrExtendedLink.get(k)) == 1)
									{
										// Detail strings use "!!" to join the label and the arc's
										// line number.
										ErrorModel.addErrorCode("60903", treeMap, ((Arcs)arrArcs.get(l)).getTo() + "!!" + ((Arcs)arrArcs.get(l)).getLinenumber());
									}
									if (arcsValidator.chkUSGAAPOrderPresent((Arcs)arrArcs.get(l)) == 1)
									{
										ErrorModel.addErrorCode("61401", treeMap, ((Arcs)arrArcs.get(l)).getTo() + "!!" + ((Arcs)arrArcs.get(l)).getLinenumber());
									}
									if (arcsValidator.USGAAPchkweight((Arcs)arrArcs.get(l)) == 1)
									{
										ErrorModel.addErrorCode("61402", treeMap, ((Arcs)arrArcs.get(l)).getTo() + "!!" + ((Arcs)arrArcs.get(l)).getLinenumber());
									}
									if (arcsValidator.USGAAPchkPeriodTypeforArc((Arcs)arrArcs.get(l), (LinkbaseDocument)linkBaseDocument.get(i)) == 1)
									{
										ErrorModel.addErrorCode("61403", treeMap, ((Arcs)arrArcs.get(l)).getTo() + "!!" + ((Arcs)arrArcs.get(l)).getLinenumber());
									}
									if (arcsValidator.USGAAPchkRelationship((Locator)arrLocators.get(arrLocators.indexOf(locator2)), (Locator)arrLocators.get(arrLocators.indexOf(locator))) == 1)
									{
										ErrorModel.addErrorCode("61405", treeMap, "from = " + ((Arcs)arrArcs.get(l)).getFrom() + " to = " + ((Arcs)arrArcs.get(l)).getTo() + " ExtendedLink role = " + ((ExtendedLink)arrExtendedLink.get(k)).getRole() + "!!" + ((Arcs)arrArcs.get(l)).getLinenumber());
									}
									// The summation-item check runs only for the first arc seen
									// from a given parent. Later arcs from the same from-label
									// skip it, even in other links or files.
									if (!checkedParents.contains(((Arcs)arrArcs.get(l)).getFrom()))
									{
										checkedParents.add(((Arcs)arrArcs.get(l)).getFrom());
										if (arcsValidator.USGAAPchksummationItem((Arcs)arrArcs.get(l), (ExtendedLink)arrExtendedLink.get(k)) == 1)
										{
											ErrorModel.addErrorCode("61404", treeMap, ((Arcs)arrArcs.get(l)).getFrom() + "!!" + ((Arcs)arrArcs.get(l)).getLinenumber());
										}
									}
									// A non-empty priority of 10 or more adds 60909; an empty
									// priority is ignored. Example: "12" is flagged and "3" is
									// not. "abc" makes parseInt throw, and the catch records the
									// same 60909. Any exception from getPriority is caught the
									// same way.
									try
									{
										if (((Arcs)arrArcs.get(l)).getPriority().CompareTo("") != 0 && java.lang.Integer.parseInt(((Arcs)arrArcs.get(l)).getPriority()) >= 10)
										{
											ErrorModel.addErrorCode("60909", treeMap, ((Arcs)arrArcs.get(l)).getTo() + "!!" + ((Arcs)arrArcs.get(l)).getLinenumber());
										}
									}
									catch (Exception)
									{
										ErrorModel.addErrorCode("60909", treeMap, ((Arcs)arrArcs.get(l)).getTo() + "!!" + ((Arcs)arrArcs.get(l)).getLinenumber());
									}
								}
							}
							else if (((ExtendedLink)arrExtendedLink.get(k)).getLocalName().Contains("definitionLink"))
							{
								ArrayList arrArcs2 = ((ExtendedLink)arrExtendedLink.get(k)).getArrArcs();
								ArrayList arrLocators2 = ((ExtendedLink)arrExtendedLink.get(k)).getArrLocators();
								// Every locator in a definition link has its standard label
								// checked. Findings go to the quality-check map.
								for (int l = 0; l < arrLocators2.size(); l++)
								{
									xsdElementValidator.chkStandardLabel((Locator)arrLocators2.get(l), treeMap2);
								}
								// chkUSGAAPAllArcs is applied once per link to the whole arc list;
								// a result of 1 is reported against the link's role and line
								// number.
								if (arcsValidator.chkUSGAAPAllArcs(arrArcs2) == 1)
								{
									ErrorModel.addErrorCode("61605", treeMap, ((ExtendedLink)arrExtendedLink.get(k)).getRole() + "!!" + ((ExtendedLink)arrExtendedLink.get(k)).getLinenumber());
								}
								for (int l = 0; l < arrArcs2.size(); l++)
								{
									if (arcsValidator.chkIneffectualRelationship((Arcs)arrArcs2.get(l), (ExtendedLink)arrExtendedLink.get(k)) == 1)
									{
										ErrorModel.addErrorCode("60903", treeMap, ((Arcs)arrArcs2.get(l)).getTo() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
									}
									// The order check can return 1 or 2. Result 1 adds 61601 with
									// the arc's line number, and result 2 adds 61601a without one.
									int definitionOrderResult = arcsValidator.chkUSGAAPDefinitionOrder((Arcs)arrArcs2.get(l), (ExtendedLink)arrExtendedLink.get(k));
									if (definitionOrderResult == 1)
									{
										ErrorModel.addErrorCode("61601", treeMap, " from: " + ((Arcs)arrArcs2.get(l)).getFrom() + " order: " + ((Arcs)arrArcs2.get(l)).getOrder() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
									}
									if (definitionOrderResult == 2)
									{
										ErrorModel.addErrorCode("61601a", treeMap, " from: " + ((Arcs)arrArcs2.get(l)).getFrom() + " order: " + ((Arcs)arrArcs2.get(l)).getOrder() + "!!");
									}
									// Handles both "all" and "notAll" hypercube arcs. The arc role
									// is trimmed before an exact comparison.
									if (((Arcs)arrArcs2.get(l)).getArcRole().Trim().CompareTo("http://xbrl.org/int/dim/arcrole/notAll") == 0 || ((Arcs)arrArcs2.get(l)).getArcRole().Trim().CompareTo("http://xbrl.org/int/dim/arcrole/all") == 0)
									{
										// A closed attribute that is null, the literal text
										// "NULL", or empty counts as an open hypercube.
										if (((Arcs)arrArcs2.get(l)).getClosed() == null || ((Arcs)arrArcs2.get(l)).getClosed().CompareTo("NULL") == 0 || ((Arcs)arrArcs2.get(l)).getClosed().CompareTo("") == 0)
										{
											ErrorModel.addErrorCode("reportedopenhypercube", treeMap2, ((Arcs)arrArcs2.get(l)).getTo() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
										}
										// The keys are the reverse of the calculation case here:
										// locator holds the from-label (the primary item) and
										// locator2 the to-label (the hypercube). The notAll check
										// further down relies on locator2 still holding this
										// to-label.
										locator.setLabel(((Arcs)arrArcs2.get(l)).getFrom());
										locator2.setLabel(((Arcs)arrArcs2.get(l)).getTo());
										arcsValidator.chkprimaryItemChildInPre((Locator)arrLocators2.get(arrLocators2.indexOf(locator)), (Locator)arrLocators2.get(arrLocators2.indexOf(locator2)), (ExtendedLink)arrExtendedLink.get(k), "presentationLink", treeMap2);
										chkLineIteminpresentation((Locator)arrLocators2.get(arrLocators2.indexOf(locator)), (Locator)arrLocators2.get(arrLocators2.indexOf(locator2)), (ExtendedLink)arrExtendedLink.get(k), localDAO.getArrLinkbaseDocument(), treeMap2);
										// The href is read from the locator that matches the
										// from-label. The element name is the text after its first
										// underscore; for example, "x.xsd#abc_Name" gives "Name".
										string fromHref = ((Locator)((ExtendedLink)arrExtendedLink.get(k)).getArrLocators().get(((ExtendedLink)arrExtendedLink.get(k)).getArrLocators().indexOf(locator))).getHref();
										// The schema documents are searched in order, and the
										// first one that yields an element ends the search via the
										// break. An exception for one schema is printed and the
										// search moves on to the next.
										for (int m = 0; m < localDAO.getArrSchemaDocument().size(); m++)
										{
											try
											{
												XsdElement xsdElement = InsElementValidator.getXsdElement(fromHref.Substring(fromHref.IndexOf("_") + 1), (SchemaDocument)localDAO.getArrSchemaDocument().get(m));
												if (xsdElement != null)
												{
													// The from element must be abstract ("true") and its
													// type must end in ":stringItemType". Otherwise
													// "abstractitem" and "stringItem" are added to the
													// quality-check map.
													if (xsdElement.getAbstrct().CompareTo("true") != 0)
													{
														ErrorModel.addErrorCode("abstractitem", treeMap2, ((Arcs)arrArcs2.get(l)).getFrom() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
													}
													if (!xsdElement.getType().EndsWith(":stringItemType"))
													{
														ErrorModel.addErrorCode("stringItem", treeMap2, ((Arcs)arrArcs2.get(l)).getFrom() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
													}
													break;
												}
											}
											catch (Exception ex)
											{
												ex.printStackTrace();
											}
										}
									}
									// For a notAll arc, 61608 is reported with the fragment after
									// "#" in the href of locator2. The block above has just keyed
									// locator2 to this arc's to-label.
									if (((Arcs)arrArcs2.get(l)).getArcRole().Trim().CompareTo("http://xbrl.org/int/dim/arcrole/notAll") == 0 && arcsValidator.USGAAPchknotAllArcs(((Arcs)arrArcs2.get(l)).getTo(), (ExtendedLink)arrExtendedLink.get(k)) == 1)
									{
										ErrorModel.addErrorCode("61608", treeMap, ((Locator)arrLocators2.get(arrLocators2.indexOf(locator2))).getHref().Substring(((Locator)arrLocators2.get(arrLocators2.indexOf(locator2))).getHref().IndexOf("#") + 1) + "!!");
									}
									if (((Arcs)arrArcs2.get(l)).getArcRole().Trim().CompareTo("http://xbrl.org/int/dim/arcrole/hypercube-dimension") == 0)
									{
										// The positive-hypercube axis check gets the whole arc
										// list and all linkbase documents, not just this arc.
										if (arcsValidator.chkUSGAAPAxisElementinPositiveHC((Arcs)arrArcs2.get(l), arrArcs2, linkBaseDocument) == 1)
										{
											ErrorModel.addErrorCode("61607", treeMap, ((Arcs)arrArcs2.get(l)).getTo() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
										}
										// For hypercube-dimension arcs, locator is keyed to the
										// dimension (to) and locator2 to the hypercube (from).
										// Both are then looked up in presentation through
										// chkDimensioninpresentation.
										locator.setLabel(((Arcs)arrArcs2.get(l)).getTo());
										locator2.setLabel(((Arcs)arrArcs2.get(l)).getFrom());
										if (chkDimensioninpresentation((Locator)arrLocators2.get(arrLocators2.indexOf(locator)), (ExtendedLink)arrExtendedLink.get(k), localDAO.getArrLinkbaseDocument()) == 1)
										{
											ErrorModel.addErrorCode("hypChildInPre", treeMap2, ((Arcs)arrArcs2.get(l)).getTo() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
										}
										if (chkDimensioninpresentation((Locator)arrLocators2.get(arrLocators2.indexOf(locator2)), (ExtendedLink)arrExtendedLink.get(k), localDAO.getArrLinkbaseDocument()) == 1)
										{
											ErrorModel.addErrorCode("hypInDef", treeMap2, ((Arcs)arrArcs2.get(l)).getFrom() + " extendedLink : " + ((ExtendedLink)arrExtendedLink.get(k)).getRole() + "!!");
										}
										// The dimension-default check is given the current
										// linkbase document, and findings are reported under the
										// generic "qcheck" code.
										if (arcsValidator.chkUSGAAPDimensionDefault((Locator)arrLocators2.get(arrLocators2.indexOf(locator)), (LinkbaseDocument)linkBaseDocument.get(i)) == 1)
										{
											ErrorModel.addErrorCode("qcheck", treeMap2, ((Arcs)arrArcs2.get(l)).getTo() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
										}
										if (arcsValidator.chkUsableforDimNDomain((Locator)arrLocators2.get(arrLocators2.indexOf(locator)), (ExtendedLink)arrExtendedLink.get(k)) == 1)
										{
											ErrorModel.addErrorCode("UsableforDimNDomain", treeMap2, ((Locator)arrLocators2.get(arrLocators2.indexOf(locator))).getLabel() + "!!");
										}
									}
									if (((Arcs)arrArcs2.get(l)).getArcRole() == "http://xbrl.org/int/dim/arcrole/dimension-domain")
									{
										// The cycle check writes its own findings into treeMap, so
										// nothing is added here from its result.
										arcsValidator.chkUSGAAPCyclesAllowed((Arcs)arrArcs2.get(l), (ExtendedLink)arrExtendedLink.get(k), treeMap);
										locator.setLabel(((Arcs)arrArcs2.get(l)).getTo());
										locator2.setLabel(((Arcs)arrArcs2.get(l)).getFrom());
										if (chkDimensioninpresentation((Locator)arrLocators2.get(arrLocators2.indexOf(locator)), (ExtendedLink)arrExtendedLink.get(k), localDAO.getArrLinkbaseDocument()) == 1)
										{
											ErrorModel.addErrorCode("dimChildInPre", treeMap2, "From: " + ((Arcs)arrArcs2.get(l)).getFrom() + "to: " + ((Arcs)arrArcs2.get(l)).getTo() + " extendedLink : " + ((ExtendedLink)arrExtendedLink.get(k)).getRole() + "!!");
										}
									}
									if (((Arcs)arrArcs2.get(l)).getArcRole() == "http://xbrl.org/int/dim/arcrole/domain-member")
									{
										locator.setLabel(((Arcs)arrArcs2.get(l)).getTo());
										locator2.setLabel(((Arcs)arrArcs2.get(l)).getFrom());
										// As with dimension-domain arcs, the line-item cycle check
										// records into treeMap itself. The locator keys set here
										// are not read within this block.
										arcsValidator.chkUSGAAPCycleAllowedLineItem((Arcs)arrArcs2.get(l), (ExtendedLink)arrExtendedLink.get(k), treeMap);
									}
									if (((Arcs)arrArcs2.get(l)).getArcRole() == "http://xbrl.org/int/dim/arcrole/dimension-domain")
									{
										locator.setLabel(((Arcs)arrArcs2.get(l)).getTo());
										locator2.setLabel(((Arcs)arrArcs2.get(l)).getFrom());
										if (chkDimensioninpresentation((Locator)arrLocators2.get(arrLocators2.indexOf(locator)), (ExtendedLink)arrExtendedLink.get(k), localDAO.getArrLinkbaseDocument()) == 1)
										{
											ErrorModel.addErrorCode("dimChildInPre", treeMap2, "From: " + ((Arcs)arrArcs2.get(l)).getFrom() + "to: " + ((Arcs)arrArcs2.get(l)).getTo() + " extendedLink : " + ((ExtendedLink)arrExtendedLink.get(k)).getRole() + "!!");
										}
									}
									// The branches above leave locator keyed to different labels,
									// so it is reset to the to-label before the target-role check.
									// That check runs only when targetRole is non-empty.
									locator.setLabel(((Arcs)arrArcs2.get(l)).getTo());
									if (((Arcs)arrArcs2.get(l)).getTargetRole().CompareTo("") != 0 && arcsValidator.chkUSGAAPTargetRole((Arcs)arrArcs2.get(l), (Locator)arrLocators2.get(arrLocators2.indexOf(locator)), linkBaseDocument) == 1)
									{
										ErrorModel.addErrorCode("61609", treeMap, ((Arcs)arrArcs2.get(l)).getTo() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
									}
									try
									{
										if (((Arcs)arrArcs2.get(l)).getPriority().CompareTo("") != 0 && java.lang.Integer.parseInt(((Arcs)arrArcs2.get(l)).getPriority()) >= 10)
										{
											ErrorModel.addErrorCode("60909", treeMap, ((Arcs)arrArcs2.get(l)).getTo() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
										}
									}
									catch (Exception)
									{
										ErrorModel.addErrorCode("60909", treeMap, ((Arcs)arrArcs2.get(l)).getTo() + "!!" + ((Arcs)arrArcs2.get(l)).getLinenumber());
									}
								}
							}
							else if (((ExtendedLink)arrExtendedLink.get(k)).getLocalName().Contains("presentationLink"))
							{
								ArrayList arrArcs3 = ((ExtendedLink)arrExtendedLink.get(k)).getArrArcs();
								ArrayList arrLocators3 = ((ExtendedLink)arrExtendedLink.get(k)).getArrLocators();
								for (int l = 0; l < arrArcs3.size(); l++)
								{
									if (arcsValidator.chkIneffectualRelationship((Arcs)arrArcs3.get(l), (ExtendedLink)arrExtendedLink.get(k)) == 1)
									{
										ErrorModel.addErrorCode("60903", treeMap, ((Arcs)arrArcs3.get(l)).getTo() + "!!" + ((Arcs)arrArcs3.get(l)).getLinenumber());
									}
									locator.setLabel(((Arcs)arrArcs3.get(l)).getTo());
									locator2.setLabel(((Arcs)arrArcs3.get(l)).getFrom());
									// The href and concept both come from the from-side locator.
									// The Table, dimension-item and Axis checks below therefore
									// test the parent of each presentation arc.
									string href = ((Locator)arrLocators3.get(arrLocators3.indexOf(locator2))).getHref();
									XsdElement concept = ((Locator)arrLocators3.get(arrLocators3.indexOf(locator2))).getConcept();
									if (href.EndsWith("Table") && chkelementinDefinition((Locator)arrLocators3.get(arrLocators3.indexOf(locator2)), (ExtendedLink)arrExtendedLink.get(k), localDAO.getArrLinkbaseDocument()) == 1)
									{
										ErrorModel.addErrorCode("hypInDef", treeMap2, ((Arcs)arrArcs3.get(l)).getFrom() + " extendedLink : " + ((ExtendedLink)arrExtendedLink.get(k)).getRole() + "!!");
									}
									// The substitution group is compared case-insensitively with
									// "xbrldt:dimensionItem".
									if (concept.getSubstitutionGroup().Equals("xbrldt:dimensionItem", StringComparison.OrdinalIgnoreCase) && chkDimElementinDefinition((Locator)arrLocators3.get(arrLocators3.indexOf(locator2)), (ExtendedLink)arrExtendedLink.get(k), localDAO.getArrLinkbaseDocument()) == 1)
									{
										ErrorModel.addErrorCode("axisInDef", treeMap2, ((Arcs)arrArcs3.get(l)).getFrom() + " extendedLink : " + ((ExtendedLink)arrExtendedLink.get(k)).getRole() + "!!");
									}
									if (href.EndsWith("Axis") && chkAxisChildAbstract((Locator)arrLocators3.get(arrLocators3.indexOf(locator2))) == 1)
									{
										ErrorModel.addErrorCode("axisChildAbstract", treeMap2, ((Arcs)arrArcs3.get(l)).getFrom() + " extendedLink : " + ((ExtendedLink)arrExtendedLink.get(k)).getRole() + "!!");
									}
									// The order check adds 61202 with the parent label and order
									// value but no line number.
									if (arcsValidator.chkUSGAAPOrder((Arcs)arrArcs3.get(l), (ExtendedLink)arrExtendedLink.get(k)) == 1)
									{
										ErrorModel.addErrorCode("61202", treeMap, " from: " + ((Arcs)arrArcs3.get(l)).getFrom() + " order: " + ((Arcs)arrArcs3.get(l)).getOrder() + "!!");
									}
									// Unlike the other link types, the order-present check sits
									// inside the priority try. An exception from it, or from the
									// priority parse, adds 60909; in that case the detail is only
									// the to-label.
									try
									{
										if (arcsValidator.chkUSGAAPOrderPresent((Arcs)arrArcs3.get(l)) == 1)
										{
											ErrorModel.addErrorCode("61201", treeMap, ((Arcs)arrArcs3.get(l)).getTo() + "!!" + ((Arcs)arrArcs3.get(l)).getLinenumber());
										}
										if (((Arcs)arrArcs3.get(l)).getPriority().CompareTo("") != 0 && java.lang.Integer.parseInt(((Arcs)arrArcs3.get(l)).getPriority()) >= 10)
										{
											ErrorModel.addErrorCode("60909", treeMap, ((Arcs)arrArcs3.get(l)).getTo() + "!!" + ((Arcs)arrArcs3.get(l)).getLinenumber());
										}
									}
									catch (Exception)
									{
										ErrorModel.addErrorCode("60909", treeMap, ((Arcs)arrArcs3.get(l)).getTo());
									}
								}
							}
							else if (((ExtendedLink)arrExtendedLink.get(k)).getLocalName().Contains("referenceLink"))
							{
								ArrayList arrArcs4 = ((ExtendedLink)arrExtendedLink.get(k)).getArrArcs();
								for (int l = 0; l < arrArcs4.size(); l++)
								{
									// In reference links only the reference-arc check and the
									// shared priority rule apply; locators are not looked up.
									if (arcsValidator.chkUSGAAPReferenceArc((Arcs)arrArcs4.get(l)) == 1)
									{
										ErrorModel.addErrorCode("61802", treeMap, ((Arcs)arrArcs4.get(l)).getTo() + "!!" + ((Arcs)arrArcs4.get(l)).getLinenumber());
									}
									try
									{
										if (((Arcs)arrArcs4.get(l)).getPriority().CompareTo("") != 0 && java.lang.Integer.parseInt(((Arcs)arrArcs4.get(l)).getPriority()) >= 10)
										{
											ErrorModel.addErrorCode("60909", treeMap, ((Arcs)arrArcs4.get(l)).getTo() + "!!" + ((Arcs)arrArcs4.get(l)).getLinenumber());
										}
									}
									catch (Exception)
									{
										ErrorModel.addErrorCode("60909", treeMap, ((Arcs)arrArcs4.get(l)).getTo() + "!!" + ((Arcs)arrArcs4.get(l)).getLinenumber());
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ex.printStackTrace();
			}
			logger.log(Level.INFO,"Exiting arcsValidation method ");
		}
	}
}
