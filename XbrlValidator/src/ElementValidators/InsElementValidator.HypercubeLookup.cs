/*
 * Finds the dimensional hypercube arcs for a concept in the definition linkbases that localDAO
 * holds. findHyperCube looks for the first definition link where a locator names the item and an
 * arc starts from that locator. It copies that link's "all" and "notAll" arcs into Arcs objects
 * the caller passes in, and gathers related definition links into two caller-supplied sets.
 * checkDimensionDomain follows the target roles of given arcs to further definition links, adding
 * them and their locators to the caller's collections. Both methods report through the arguments
 * they change.
 */
using System;
using java.util;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator {

		/// <summary>
		/// One ExtendedLink is reused as a probe, with only its role changed per arc, so contains
		/// and indexOf find links by whatever equality ExtendedLink defines.
		/// </summary>
		public virtual bool checkDimensionDomain(Context context, List arcList, List locatorList, HashSet extendedLinks) {
			Locator locator = new Locator();
			ExtendedLink extendedLink= new ExtendedLink();
			List linkbaseDocuments = localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < arcList.size(); i++) {
				// Arcs whose target role is empty lead nowhere and are skipped.
				if(!((Arcs)arcList.get(i)).getTargetRole().Equals("")){
					extendedLink.setRole(((Arcs)arcList.get(i)).getTargetRole());
					// A role whose link is already in extendedLinks is not looked up again, so
					// that link's locators are not appended a second time.
					if(!extendedLinks.contains(extendedLink)){
						for (int j = 0; j < linkbaseDocuments.size(); j++) {
							ArrayList arrExtendedLink= ((LinkbaseDocument)linkbaseDocuments.get(j)).getArrExtendedLink();
							// A document counts as a definition linkbase only by the local name of
							// its first extended link.
							if(((ExtendedLink)arrExtendedLink.get(0)).getLocalName().Contains("definitionLink")){
								if(arrExtendedLink.contains(extendedLink)){
									// The stored link found by indexOf is added, not the probe,
									// because the probe is overwritten on the next arc.
									extendedLinks.add(arrExtendedLink.get(arrExtendedLink.indexOf(extendedLink)));
									locatorList.addAll(((ExtendedLink)arrExtendedLink.get(arrExtendedLink.indexOf(extendedLink))).getArrLocators());
								}
							}
						}
					}
				}
			}
			// Results travel only through extendedLinks and locatorList; the return value is
			// always false.
			return false;
		}

		/// <summary>
		/// Example: href "lib.xsd#ns_Cash" and item "CASH" give fragment "ns_cash", then "cash"
		/// after the first underscore, so this returns true. With no '#', LastIndexOf gives -1 and
		/// the fragment is the whole href; with no '_', the third test repeats the second.
		/// </summary>
		private static bool hrefNamesItem(string href, string itemName) {
			string lowerHref = href.ToLower();
			string name = itemName.ToLower();
			string fragment = lowerHref.Substring(lowerHref.LastIndexOf('#') + 1);
			return lowerHref.Equals(name) || fragment.Equals(name) || fragment.Substring(fragment.IndexOf('_') + 1).Equals(name);
		}

		public virtual bool findHyperCube(string itemName, Arcs allArc, Arcs notAllArc, HashSet extendedLinks, HashSet extendedLinksnotAll) { 
			logger.log(Level.INFO, "Entering findHyperCubeAll method which takes String as paramter of InsElementValidator");
			// Arc roles are compared to these URIs exactly and case-sensitively.
			string secondArc="http://xbrl.org/int/dim/arcrole/all";
			string thirdArc="http://xbrl.org/int/dim/arcrole/notAll";

			List linkbaseDocuments = localDAO.getArrLinkbaseDocument();
			Locator locator = new Locator();
			locator.setHref(itemName);
			ArrayList arcList =new ArrayList();
			ArrayList arcListNotAll =new ArrayList();  
			ArrayList arcListNotAllCheck =new ArrayList(); 

			if(linkbaseDocuments.size()>0){
				//DefinitionLink validation
				for (int i = 0; i < linkbaseDocuments.size(); i++) {
					ArrayList arrExtendedLink= ((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink();
					if(((ExtendedLink)arrExtendedLink.get(0)).getLocalName().Contains("definitionLink")){
						for (int j = 0; j < arrExtendedLink.size(); j++) {
							//HyperCube validation
							ArrayList arrLocatorsLabel =new ArrayList();
							ArrayList arrLocators = ((ExtendedLink)arrExtendedLink.get(j)).getArrLocators();
							ArrayList arrArcs = ((ExtendedLink)arrExtendedLink.get(j)).getArrArcs();
							for (int j2 = 0; j2 < arrLocators.size(); j2++) {
								 // Case-insensitive match on the href fragment, with or without its
								 // prefix, so an href ending in "#x_Assets" matches itemName "assets".
								 // One link can hold several locators for the item, so every matching
								 // label is kept.
								 if(hrefNamesItem(((Locator)arrLocators.get(j2)).getHref(), itemName)) {
									arrLocatorsLabel.add(((Locator)arrLocators.get(j2)).getLabel());
								}
							}
							// Arcs are searched only in links that hold a locator for the item.
							if(arrLocatorsLabel.size()>0){
								for (int j2 = 0; j2 < arrArcs.size(); j2++) {
									try {
										// The first arc starting from any of the item's locators
										// triggers the scan of the whole link and then the return
										// below.
										if(arrLocatorsLabel.contains(((Arcs)arrArcs.get(j2)).getFrom())){
											Arcs arc =(Arcs)arrArcs.get(j2);
											bool isItemInExtendedLink = true;
											extendedLinks.add(arrExtendedLink.get(j));
											if(isItemInExtendedLink){
												// Every all or notAll arc in the link is copied, so
												// if there are several, the last one's fields end up
												// in allArc or notAllArc.
												for (int k = 0; k < arrArcs.size(); k++) {
													if(((Arcs)arrArcs.get(k)).getArcRole().Equals(secondArc)){
														allArc.setLocalName(((Arcs)arrArcs.get(k)).getLocalName());
														allArc.setOrder(((Arcs)arrArcs.get(k)).getOrder());
														allArc.setArcRole(((Arcs)arrArcs.get(k)).getArcRole());
														allArc.setFrom(((Arcs)arrArcs.get(k)).getFrom());
														allArc.setTo(((Arcs)arrArcs.get(k)).getTo());
														allArc.setType(((Arcs)arrArcs.get(k)).getType());
														allArc.setUse(((Arcs)arrArcs.get(k)).getUse());
														allArc.setPriority(((Arcs)arrArcs.get(k)).getPriority());
														allArc.setPreferedLabel(((Arcs)arrArcs.get(k)).getPriority());
														allArc.setWeight(((Arcs)arrArcs.get(k)).getWeight());
														allArc.setUsable(((Arcs)arrArcs.get(k)).getUsable());
														allArc.setTargetRole(((Arcs)arrArcs.get(k)).getTargetRole());
														allArc.setContextElement(((Arcs)arrArcs.get(k)).getContextElement());
														allArc.setClosed(((Arcs)arrArcs.get(k)).getClosed());
														allArc.setCyclesAllowed(((Arcs)arrArcs.get(k)).getCyclesAllowed());
														// When a target role is set, every definition link
														// in every document is checked. Each one whose role
														// equals the target role is added, and otherwise
														// each one sharing the current link's role.
														if(((Arcs)arrArcs.get(k)).getTargetRole()!=null&&!((Arcs)arrArcs.get(k)).getTargetRole().Equals("")){
															for (int l = 0; l < linkbaseDocuments.size(); l++) {
																ArrayList arrExtendedLink2= ((LinkbaseDocument)linkbaseDocuments.get(l)).getArrExtendedLink();
																for (int m = 0; m < arrExtendedLink2.size(); m++) {
																	if(((ExtendedLink)arrExtendedLink2.get(m)).getLocalName().Contains("definitionLink")){
																		if(((ExtendedLink)arrExtendedLink2.get(m)).getRole().Equals(((Arcs)arrArcs.get(k)).getTargetRole())){
																			extendedLinks.add(arrExtendedLink2.get(m));
																		}else{
																			if(((ExtendedLink)arrExtendedLink2.get(m)).getRole().Equals(((ExtendedLink)arrExtendedLink.get(j)).getRole())){
																					extendedLinks.add(arrExtendedLink2.get(m));
																			}
																		}
																	}
																}
															}
														}
													}else if(((Arcs)arrArcs.get(k)).getArcRole().Equals(thirdArc)){
														notAllArc.setLocalName(((Arcs)arrArcs.get(k)).getLocalName());
														notAllArc.setOrder(((Arcs)arrArcs.get(k)).getOrder());
														notAllArc.setArcRole(((Arcs)arrArcs.get(k)).getArcRole());
														notAllArc.setFrom(((Arcs)arrArcs.get(k)).getFrom());
														notAllArc.setTo(((Arcs)arrArcs.get(k)).getTo());
														notAllArc.setType(((Arcs)arrArcs.get(k)).getType());
														notAllArc.setUse(((Arcs)arrArcs.get(k)).getUse());
														notAllArc.setPriority(((Arcs)arrArcs.get(k)).getPriority());
														notAllArc.setPreferedLabel(((Arcs)arrArcs.get(k)).getPriority());
														notAllArc.setWeight(((Arcs)arrArcs.get(k)).getWeight());
														notAllArc.setUsable(((Arcs)arrArcs.get(k)).getUsable());
														notAllArc.setTargetRole(((Arcs)arrArcs.get(k)).getTargetRole());
														notAllArc.setContextElement(((Arcs)arrArcs.get(k)).getContextElement());
														notAllArc.setClosed(((Arcs)arrArcs.get(k)).getClosed());
														notAllArc.setCyclesAllowed(((Arcs)arrArcs.get(k)).getCyclesAllowed());
														// Same gathering as for "all" arcs, but into
														// extendedLinksnotAll.
														if(((Arcs)arrArcs.get(k)).getTargetRole()!=null&&!((Arcs)arrArcs.get(k)).getTargetRole().Equals("")){
															for (int l = 0; l < linkbaseDocuments.size(); l++) {
																ArrayList arrExtendedLink2= ((LinkbaseDocument)linkbaseDocuments.get(l)).getArrExtendedLink();
																for (int m = 0; m < arrExtendedLink2.size(); m++) {
																	if(((ExtendedLink)arrExtendedLink2.get(m)).getLocalName().Contains("definitionLink")){
																		if(((ExtendedLink)arrExtendedLink2.get(m)).getRole().Equals(((Arcs)arrArcs.get(k)).getTargetRole())){
																			extendedLinksnotAll.add(arrExtendedLink2.get(m));
																		}else{
																			if(((ExtendedLink)arrExtendedLink2.get(m)).getRole().Equals(((ExtendedLink)arrExtendedLink.get(j)).getRole())){
																					extendedLinksnotAll.add(arrExtendedLink2.get(m));
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
											// Returns after the first matching link, so later
											// links and documents are not examined.
											return true;
										}
									} catch (Exception) {
										// An exception abandons only this arc and moves to the
										// next one. Links already added and fields already copied
										// stay in place.
										continue;
									}
								}
							}
						}
					}
				}
			}
			// This message is logged only when nothing matched, because a match returns early.
			logger.log(Level.INFO, "Exiting findHyperCubeAll method of InsElementValidator,returns Arc ");
			return false;
		}
	}
}
