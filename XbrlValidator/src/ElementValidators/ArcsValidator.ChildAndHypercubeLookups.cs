/*
 * Walks XBRL definition-linkbase arc networks held by localDAO to collect what lies beneath a
 * concept. getAllChild and getAllChildHypercubePrimary start at a locator and follow its outgoing,
 * non-prohibited arcs recursively. When an arc carries a targetRole, they switch to the arcs
 * gathered by getArcList for that role. getAllChildHypercubePrimaryDefPre builds a HyperCube tree
 * over the same kind of walk instead of a flat set. Results go into sets the caller passes in and
 * that every recursive call shares, so the caller's objects are filled in place. The remaining
 * methods look up an element's period type and test arcrole relations between arcs.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using org.apache.log4j;
using com.brarozo.xbrl.validator.common;
using HyperCube = com.brarozo.xbrl.validator.common.HyperCube;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	
	public partial class ArcsValidator : java.lang.Object
	{
		
		/// <param name="unusableList">a HashSet&lt;String&gt;
		///                     
		/// </param>
		/// <param name="locatorList">a List&lt;Locator&gt;
		/// </param>
		/// <param name="arcList">a List&lt;Arcs&gt;
		/// </param>
		/// <param name="dimension">a String
		/// </param>
		/// <param name="primaryElement">a String
		/// </param>
		/// <returns> a HashSet&lt;String&gt;
		/// </returns>
		public virtual java.util.HashSet getAllChild(java.util.HashSet unusableList, java.util.HashSet childList, java.util.List locatorList, java.util.List arcList, string dimension, string primaryElement, java.util.TreeMap localErrorHash, java.util.List primaryItemList)
		{
			Locator locator = new Locator();
			Locator newlocator = null;
			string from = null;
			// Early exit: once the primary element has been collected into the shared set, no
			// further walking is done at this or any deeper level.
			if (childList.contains(primaryElement))
			{
				return childList;
			}
			string dimension1;
			// Colons are turned into underscores before the value is used as the probe href, so a
			// prefixed name such as "p:x" is looked up as "p_x".
			if (dimension.Contains(":"))
			{
				dimension1 = dimension.Replace(":", "_");
			}
			else
			{
				dimension1 = dimension;
			}
			locator.setHref(dimension1);
			
			if (locatorList.contains(locator))
			{
				// The arcs are matched on the locator's label, not its href. If no locator
				// matches, from stays null and no arc's getFrom().Equals(null) is true, so the
				// loop adds nothing.
				from = ((Locator) locatorList.get(locatorList.indexOf(locator))).getLabel();
			}
			
			for (int cntArc = 0; cntArc < arcList.size(); cntArc++)
			{
				if (((Arcs) arcList.get(cntArc)).getFrom().Equals(from) && !((Arcs) arcList.get(cntArc)).getUse().Equals("prohibited"))
				{
					locator.setHref(((Arcs) arcList.get(cntArc)).getTo());
					locator.setLabel(((Arcs) arcList.get(cntArc)).getTo());
					
					if (locatorList.contains(locator))
					{
						newlocator = (Locator) locatorList.get(locatorList.indexOf(locator));
						
						// Only the part after '#' in the target href is stored, so the sets hold
						// element ids rather than full hrefs.
						string arr = newlocator.getHref().Split('#')[1];
						// An arc whose usable attribute is "false" sends its target to
						// unusableList instead of childList, but the walk still continues below
						// that target.
						if (((Arcs) arcList.get(cntArc)).getUsable().Equals("false"))
						{
							unusableList.add(arr);
						}
						else
						{
							childList.add(arr);
						}
					}
					else
					{
						continue;
					}
					if (!((Arcs) arcList.get(cntArc)).getTargetRole().Equals(""))
					{
						// With a targetRole, the child is explored in the arcs of that role;
						// getArcList also appends that role's locators to locatorList as a side
						// effect. The full href of the child is passed on as the new dimension.
						getAllChild(unusableList, childList, locatorList, getArcList(((Arcs) arcList.get(cntArc)).getTargetRole(), locatorList), newlocator.getHref(), primaryElement, localErrorHash, primaryItemList);
					}
					else
					{
						getAllChild(unusableList, childList, locatorList, arcList, newlocator.getHref(), primaryElement, localErrorHash, primaryItemList);
					}
					
				}
			}			
			// The same set instance passed in is returned, after it has been filled.
			return childList;
		}
		
		private java.util.List getArcList(string roleUri, java.util.List locatorList)
		{
			// Reads only the definition linkbases from the DAO and merges every definitionLink
			// extended link whose role equals roleUri across all documents.
			java.util.List tempLinkbaseDocument = localDAO.getArrDefinitionLinkbaseDocument();
			java.util.ArrayList tempArcList = new java.util.ArrayList();
			java.util.HashSet tempLocatorList = new java.util.HashSet();
			
			for (int j = 0; j < tempLinkbaseDocument.size(); j++)
			{
				
				java.util.ArrayList arrExtendedLink = ((LinkbaseDocument) tempLinkbaseDocument.get(j)).getArrExtendedLink();
				for (int k = 0; k < arrExtendedLink.size(); k++)
				{
					
					if (((ExtendedLink) arrExtendedLink.get(k)).getLocalName().Contains("definitionLink") && ((ExtendedLink) arrExtendedLink.get(k)).getRole().Equals(roleUri))
					{
						tempArcList.addAll(((ExtendedLink) arrExtendedLink.get(k)).getArrArcs());
						tempLocatorList.addAll(((ExtendedLink) arrExtendedLink.get(k)).getArrLocators());
					}
				}
			}
			// The locators are gathered in a HashSet first and then appended to the caller's
			// locatorList, so the lookups made by later recursive calls can find them.
			locatorList.addAll(tempLocatorList);
			return tempArcList;
		}
		
		private java.util.List getArcList(string roleUri, java.util.List locatorListTemp, string Label)
		{
			java.util.List tempLinkbaseDocument;
			// Unlike the two-argument overload, this one reads the DAO's general linkbase list
			// rather than only the definition linkbases.
			tempLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			
			java.util.ArrayList tempArcList = new java.util.ArrayList();
			
			Locator localLocator = new Locator();
			// labelList lives outside the loop over extended links, so labels found in an earlier
			// matching link also select arcs in later links.
			java.util.ArrayList labelList = new java.util.ArrayList();
			
			for (int j = 0; j < tempLinkbaseDocument.size(); j++)
			{
				java.util.ArrayList arrExtendedLink = ((LinkbaseDocument) tempLinkbaseDocument.get(j)).getArrExtendedLink();
				for (int k = 0; k < arrExtendedLink.size(); k++)
				{
					
					if (((ExtendedLink) arrExtendedLink.get(k)).getLocalName().Contains("definitionLink") && ((ExtendedLink) arrExtendedLink.get(k)).getRole().Equals(roleUri))
					{
						java.util.ArrayList arrLocators = ((ExtendedLink) arrExtendedLink.get(k)).getArrLocators();
						for (int cntLabel = 0; cntLabel < arrLocators.size(); cntLabel++)
						{
							// Locators are chosen by href suffix: a Label of "x" matches any href
							// ending in "x".
							if (((Locator) arrLocators.get(cntLabel)).getHref().EndsWith(Label))
							{
								labelList.add(((Locator) arrLocators.get(cntLabel)).getLabel());
								locatorListTemp.add(((Locator) arrLocators.get(cntLabel)));
							}
						}
						
						java.util.ArrayList tempArcsList = ((ExtendedLink) arrExtendedLink.get(k)).getArrArcs();
						for (int cntArcs = 0; cntArcs < tempArcsList.size(); cntArcs++)
						{
							if (labelList.contains(((Arcs) tempArcsList.get(cntArcs)).getFrom()))
							{
								localLocator.setLabel(((Arcs) tempArcsList.get(cntArcs)).getTo());
								
								// Resolves the arc's target locator by label within the same link.
								// Every locator whose href ends with that target's href is then
								// added to locatorListTemp as well.
								Locator te = (Locator) arrLocators.get(arrLocators.indexOf(localLocator));
								for (int cnt = 0; cnt < arrLocators.size(); cnt++)
								{
									if (((Locator) arrLocators.get(cnt)).getHref().EndsWith(te.getHref()))
									{
										locatorListTemp.add((Locator) arrLocators.get(cnt));
									}
								}
								
								tempArcList.add(((Arcs) tempArcsList.get(cntArcs)));
							}
						}
					}
				}
			}
			return tempArcList;
		}
		
		public virtual string getPeriodType(string id)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering getPeriodType, with arcs,String , of ArcsValidator.");
			
			// Linear scan over every element of every schema document; the first id match wins.
			for (int cntSchemaDocs = 0; cntSchemaDocs < localDAO.getArrSchemaDocument().size(); cntSchemaDocs++)
			{
				
				java.util.List arrXsdElement = ((SchemaDocument) localDAO.getArrSchemaDocument().get(cntSchemaDocs)).getArrXsdElement();
				
				for (int cntXsdElem = 0; cntXsdElem < arrXsdElement.size(); cntXsdElem++)
				{
					try
					{
						if (id.Equals(((XsdElement) arrXsdElement.get(cntXsdElem)).getId()))
						{
							ArcsValidatorLogger.log(Level.INFO, "Exiting getPeriodType, with arcs,String parameters,from first of ArcsValidator.");
							return ((XsdElement) arrXsdElement.get(cntXsdElem)).getPeriodType();
						}
					}
					catch (Exception)
					{
						// A null id makes id.Equals throw, which lands here and yields null, the
						// same result as an id that is not found.
						return null;
					}
				}
				
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting getPeriodType, with arcs,String parameters, of ArcsValidator.");
			return null;
		}
		
		public virtual java.util.ArrayList getChildElement1(string label, ExtendedLink extendedLink, java.util.ArrayList childElement, int count)
		{
			
			java.util.ArrayList arrLocators = extendedLink.getArrLocators();
			
			// The outer loop returns during its first pass, so it only guards an empty locator
			// list, in which case childElement comes back unchanged.
			for (int cntlocators = 0; cntlocators < arrLocators.size(); cntlocators++)
			{
				
				java.util.ArrayList arrArcs = extendedLink.getArrArcs();
				for (int cntarc = 0; cntarc < arrArcs.size(); cntarc++)
				{
					
					// Depth-first walk from label. Skipping targets already in childElement means
					// each "to" label is added and expanded at most once.
					if (label.Equals(((Arcs) arrArcs.get(cntarc)).getFrom()) && !childElement.contains(((Arcs) arrArcs.get(cntarc)).getTo()))
					{
						if (((Arcs) arrArcs.get(cntarc)).getUse().Equals("optional", StringComparison.OrdinalIgnoreCase))
						{
							count++;
						}
						childElement.add(((Arcs) arrArcs.get(cntarc)).getTo());
						getChildElement1(((Arcs) arrArcs.get(cntarc)).getTo(), extendedLink, childElement, count);
					}
				}
				return childElement;
			}
			return childElement;
		}
		
		public virtual bool chkelementfornotAll(string from, java.util.List arcsList, string arcrole)
		{
			for (int cntarc = 0; cntarc < arcsList.size(); cntarc++)
			{
				
				// The "from" parameter is compared with each arc's target, not its source: true
				// when some arc points to it with the given arcrole.
				if (from.Equals(((Arcs) arcsList.get(cntarc)).getTo()))
				{
					if (((Arcs) arcsList.get(cntarc)).getArcRole().Equals(arcrole))
					{
						return true;
					}
				}
			}
			return false;
		}
		
		public virtual bool chkelementforAll(string from, string arcrole, java.util.List linkbaseDocument)
		{
			// Arcs from every extended link of every given document are flattened into one list,
			// so the test spans link and document boundaries.
			java.util.ArrayList arcsList = new java.util.ArrayList();
			
			for (int i = 0; i < linkbaseDocument.size(); i++)
			{
				for (int j = 0; j < ((LinkbaseDocument) linkbaseDocument.get(i)).getArrExtendedLink().size(); j++)
				{
					
					arcsList.addAll(((ExtendedLink) ((LinkbaseDocument) linkbaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs());
				}
			}
			for (int cntarc = 0; cntarc < arcsList.size(); cntarc++)
			{
				
				// Two-step match. Example: arc P -> H has the given arcrole and arc H -> D has the
				// hypercube-dimension arcrole; calling with from = D returns true.
				if (((Arcs) arcsList.get(cntarc)).getArcRole().Equals(arcrole))
				{
					string toForAll = ((Arcs) arcsList.get(cntarc)).getTo();
					for (int cntarc2 = 0; cntarc2 < arcsList.size(); cntarc2++)
					{
						if (toForAll.Equals(((Arcs) arcsList.get(cntarc2)).getFrom()) && from.Equals(((Arcs) arcsList.get(cntarc2)).getTo()))
						{
							if (((Arcs) arcsList.get(cntarc2)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		
		public virtual HyperCube getAllChildHypercubePrimaryDefPre(java.util.List unusableList, HyperCube hyperCube, ExtendedLink extendedLink, Locator locatorfrom, java.util.HashSet childElementSet)
		{
			Locator locator1 = new Locator();
			Locator locator = null;
			// The link is registered on the node even when the value below turns out to be a
			// repeat and no children are built.
			hyperCube.getExtendedLinks().add(extendedLink);
			string from = locatorfrom.getLabel();
			string value = locatorfrom.getHref();
			string tempV = null;
			if (value.Contains("#"))
			{
				tempV = value.Substring(value.IndexOf("#") + 1);
			}
			else
			{
				tempV = value;
			}
			// childElementSet is shared by the whole recursion. A value already seen leaves this
			// node with no value, arcs or children.
			if (!childElementSet.contains(tempV))
			{
				hyperCube.setValue(tempV);
				
				childElementSet.add(tempV);
				for (int cntArc = 0; cntArc < extendedLink.getArrArcs().size(); cntArc++)
				{
					locator1.setLabel(((Arcs) extendedLink.getArrArcs().get(cntArc)).getFrom());
					locator1.setHref(((Arcs) extendedLink.getArrArcs().get(cntArc)).getFrom());
					try
					{
						// Selects arcs whose source locator's href ends with this node's id and
						// that are not prohibited. If the source locator is missing, indexOf gives
						// -1, get throws, and the empty catch skips that arc.
						if (((Locator) extendedLink.getArrLocators().get(extendedLink.getArrLocators().indexOf(locator1))).getHref().EndsWith(tempV) && !((Arcs) extendedLink.getArrArcs().get(cntArc)).getUse().Equals("prohibited"))
						{
							locator1.setHref(((Arcs) extendedLink.getArrArcs().get(cntArc)).getTo());
							locator1.setLabel(((Arcs) extendedLink.getArrArcs().get(cntArc)).getTo());
							if (extendedLink.getArrLocators().contains(locator1))
							{
								locator = (Locator) extendedLink.getArrLocators().get(extendedLink.getArrLocators().indexOf(locator1));
								if (((Arcs) extendedLink.getArrArcs().get(cntArc)).getUsable().Equals("false"))
								{
									unusableList.add(locator.getHref().Substring(locator.getHref().LastIndexOf("#") + 1));
								}
							}
							// Each followed arc and its arcrole are recorded on the node in the
							// same order as its children, so the three lists stay index-aligned.
							if (!((Arcs) extendedLink.getArrArcs().get(cntArc)).getTargetRole().Equals(""))
							{
								hyperCube.getSelfArcList().add((Arcs) extendedLink.getArrArcs().get(cntArc));
								hyperCube.getArcrole().add(((Arcs) extendedLink.getArrArcs().get(cntArc)).getArcRole());
								// A targetRole moves the child's subtree into the extended link
								// that getExtendedLink returns for that role.
								ExtendedLink tempExtendedLink = getExtendedLink(((Arcs) extendedLink.getArrArcs().get(cntArc)).getTargetRole());
								hyperCube.getChild().add(getAllChildHypercubePrimaryDefPre(unusableList, new HyperCube(), tempExtendedLink, locator, childElementSet));
							}
							else
							{
								hyperCube.getSelfArcList().add((Arcs) extendedLink.getArrArcs().get(cntArc));
								hyperCube.getArcrole().add(((Arcs) extendedLink.getArrArcs().get(cntArc)).getArcRole());
								hyperCube.getChild().add(getAllChildHypercubePrimaryDefPre(unusableList, new HyperCube(), extendedLink, locator, childElementSet));
							}
						}
						
					}
					catch (Exception)
					{
					}
				}
			}
			return hyperCube;
		}
		
		public virtual java.util.HashSet getAllChildHypercubePrimary(java.util.List unusableList, java.util.HashSet childList, java.util.List locatorList, java.util.List arcList, string dimension)
		{
			Locator locator = new Locator();
			Locator newlocator = null;
			string from = null;
			string dimension1;
			if (dimension.Contains(":"))
			{
				dimension1 = dimension.Replace(":", "_");
			}
			else
			{
				dimension1 = dimension;
			}
			locator.setHref(dimension1);
			
			if (locatorList.contains(locator))
			{
				// Here "from" holds the matched locator's href, not its label, and is later used
				// as a suffix to test arc sources.
				from = ((Locator) locatorList.get(locatorList.indexOf(locator))).getHref();
			}
			
			string value = dimension1;
			// The starting dimension itself is stored first, as the part after '#' when there is
			// one.
			if (value.Contains("#"))
			{
				childList.add(dimension1.Substring(dimension1.IndexOf("#") + 1));
				
			}
			else
			{
				childList.add(dimension1);
			}
			for (int cntArc = 0; cntArc < arcList.size(); cntArc++)
			{
				locator.setLabel(((Arcs) arcList.get(cntArc)).getFrom());
				locator.setHref(((Arcs) arcList.get(cntArc)).getFrom());
				try
				{
					// If no locator matched the dimension, from is null and EndsWith(null) throws.
					// The catch below then skips every arc, so only the dimension itself is
					// collected.
					if (((Locator) locatorList.get(locatorList.indexOf(locator))).getHref().EndsWith(from) && !((Arcs) arcList.get(cntArc)).getUse().Equals("prohibited"))
					{
						locator.setHref(((Arcs) arcList.get(cntArc)).getTo());
						locator.setLabel(((Arcs) arcList.get(cntArc)).getTo());
						if (locatorList.contains(locator))
						{
							newlocator = (Locator) locatorList.get(locatorList.indexOf(locator));
							if (((Arcs) arcList.get(cntArc)).getUsable().Equals("false"))
							{
								unusableList.add(newlocator.getHref().Substring(newlocator.getHref().LastIndexOf("#") + 1));
							}
						}
						if (!((Arcs) arcList.get(cntArc)).getTargetRole().Equals(""))
						{
							java.util.List tempList = getArcList(((Arcs) arcList.get(cntArc)).getTargetRole(), locatorList);
							// The role's arcs are also appended to the list this loop is
							// iterating. Because size() is re-read on each pass, they are visited
							// here as well as in the recursive call.
							arcList.addAll(tempList);
							
							// The recursion is given the child's id after '#'. It returns the same
							// childList object, so the addAll merges the set into itself.
							childList.addAll(getAllChildHypercubePrimary(unusableList, childList, locatorList, tempList, newlocator.getHref().Substring(newlocator.getHref().LastIndexOf("#") + 1)));
						}
						else
						{
							childList.addAll(getAllChildHypercubePrimary(unusableList, childList, locatorList, arcList, newlocator.getHref().Substring(newlocator.getHref().LastIndexOf("#") + 1)));
						}
					}
				}
				catch (Exception)
				{
				}
			}
			return childList;
		}
		
	}
}
