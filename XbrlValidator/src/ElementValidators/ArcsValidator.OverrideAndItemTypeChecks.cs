using System;
using java.util;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.common;
using HyperCube = com.brarozo.xbrl.validator.common.HyperCube;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator
	{
		/// <summary>
		/// Returns false when any link after index j in sameExtendedLink has an arc whose from and
		/// to labels resolve to the same two element names as this arc; returns true otherwise,
		/// including when j is the last link.
		/// </summary>
		public virtual bool validateOverride(List sameExtendedLink, int j, List arrArcs, int arc_counter)
		{
			Locator loc = new Locator();

			Resources resources = new Resources();

			loc.setLabel(((Arcs)arrArcs.get(arc_counter)).getFrom());

			resources.setLabel(((Arcs)arrArcs.get(arc_counter)).getFrom());

			// The same loc and resources objects are reused for the to side below, so the from
			// name must be resolved before their labels are overwritten.
			string lbl1Elementname = findElementName(sameExtendedLink, arrArcs, j, arc_counter, loc, resources);

			loc.setLabel(((Arcs)arrArcs.get(arc_counter)).getTo());

			resources.setLabel(((Arcs)arrArcs.get(arc_counter)).getTo());

			string lbl2Elementname = findElementName(sameExtendedLink, arrArcs, j, arc_counter, loc, resources);

			for (int i = j + 1; i < sameExtendedLink.size(); i++)
			{
				ArrayList newExtArcs = ((ExtendedLink)sameExtendedLink.get(i)).getArrArcs();

				ArrayList otherExtLocators = ((ExtendedLink)sameExtendedLink.get(i)).getArrLocators();

				ArrayList otherExtResources = ((ExtendedLink)sameExtendedLink.get(i)).getArrResources();

				for (int newArcsCounter = 0; newArcsCounter < newExtArcs.size(); newArcsCounter++)
				{
					string to = findLabel(otherExtLocators, otherExtResources, lbl2Elementname);

					string from = findLabel(otherExtLocators, otherExtResources, lbl1Elementname);

					Arcs toAndFromArc = new Arcs();

					toAndFromArc.setTo(to);

					toAndFromArc.setFrom(from);

					// The match relies on Arcs equality, because the probe arc is built only from
					// the labels found in the later link.
					if (newExtArcs.contains(toAndFromArc))
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Locators are tried before resources. A locator yields the part of its href after '#', so
		/// "a.xsd#Cash" gives "Cash", and an href without '#' is returned whole. The resource
		/// branch expects the label to be present.
		/// </summary>
		public virtual string findElementName(List sameExtendedLink, List arrArcs, int j, int arc_counter, Locator loc, Resources resources)
		{
			string rtrn;

			if (((ExtendedLink)sameExtendedLink.get(j)).getArrLocators().contains(loc))
			{
				rtrn = ((Locator)(((ExtendedLink)sameExtendedLink.get(j)).getArrLocators().get(((ExtendedLink)sameExtendedLink.get(j)).getArrLocators().indexOf(loc)))).getHref();

				rtrn = rtrn.Substring(rtrn.IndexOf("#") + 1);
			}
			else
			{
				rtrn = ((Resources)(((ExtendedLink)sameExtendedLink.get(j)).getArrResources().get(((ExtendedLink)sameExtendedLink.get(j)).getArrResources().indexOf(resources)))).getId();
			}
			return rtrn;
		}

		/// <summary>
		/// A locator matches when the part of its href after '#' is the name, as findElementName
		/// gives it; a resource matches when its id contains the name. When several entries match,
		/// the last one wins. Resources are searched only when no locator matched, and the result is
		/// null when nothing matches.
		/// </summary>
		public virtual string findLabel(List arrLoc, List arrResources, string to)
		{
			string loc = null;

			for (int i = 0; i < arrLoc.size(); i++)
			{
				string hrefValue = ((Locator)arrLoc.get(i)).getHref();

				if (hrefValue.Substring(hrefValue.IndexOf("#") + 1).Equals(to))
				{
					loc = ((Locator)arrLoc.get(i)).getLabel();
				}
			}

			if (loc == null)
			{
				for (int i = 0; i < arrResources.size(); i++)
				{
					string hrefValue = ((Resources)arrResources.get(i)).getId();

					if (hrefValue.Contains(to))
					{
						loc = ((Resources)arrResources.get(i)).getLabel();
					}
				}
			}
			return loc;
		}

		/// <summary>
		/// <Description>This method takes a role type as an argument and returns
		/// an ExtendedLink object correpsonding to the role type
		/// If there are multiple links having the same role value then the method
		/// returns an ExtendedLink object which is a concatenation of all the ExtendedLinks.</Description>
		/// </summary>
		/// <returns> ExtendedLink
		/// </returns>
		private ExtendedLink getExtendedLink(string role)
		{
			// Arcs and locators from every definitionLink with this role are merged across all
			// linkbase documents. Resources are not merged. An unknown role gives an empty link.
			Iterator iter = localDAO.getArrLinkbaseDocument().iterator();
			ExtendedLink exlink = new ExtendedLink();
			while (iter.hasNext())
			{
				ArrayList docs = ((LinkbaseDocument)iter.next()).getArrExtendedLink();
				for (int i = 0; i < docs.size(); i++)
				{
					if (((ExtendedLink)docs.get(i)).getLocalName().Contains("definitionLink") && ((ExtendedLink)docs.get(i)).getRole().Equals(role))
					{
						exlink.getArrArcs().addAll(((ExtendedLink)docs.get(i)).getArrArcs());
						exlink.getArrLocators().addAll(((ExtendedLink)docs.get(i)).getArrLocators());
					}
				}
			}
			return exlink;
		}

		/// <summary>
		/// This method takes as input extended link object and a locator object. All child
		/// elements of this locator is put together in a hypercube object and this object
		/// is returned
		/// </summary>
		/// <returns> HyperCube
		/// </returns>
		public virtual HyperCube getAllChildHypercubePrimary(List unusableList, HyperCube hyperCube, ExtendedLink extendedLink, Locator locatorfrom, HashSet childElementSet)
		{
			Locator loc = new Locator();
			Locator childLocator = null;
			hyperCube.getExtendedLinks().add(extendedLink);
			string label = locatorfrom.getLabel();
			string val = locatorfrom.getHref();
			// "a.xsd#Cash" gives "Cash". An href without '#' is used as it is.
			string rslt = val.Contains("#") == true? val.Substring(val.IndexOf("#") + 1): val;

			//Defect No: 64351
			//If the label has been encountered before, then it is not added to the child's collection
			if (childElementSet.contains(rslt.ToLower()) == false)
			{
				//Defect No: 64351
				//Converting the encountered label value to lowercase ensures that case differences between labels will not exist
				hyperCube.getChildElementSet().add(rslt.ToLower());

				hyperCube.setValue(rslt);

				childElementSet.add(rslt.ToLower());

				for (int i = 0; i < extendedLink.getArrArcs().size(); i++)
				{
					// loc is one mutable probe. It is reset for the source of each arc and then
					// overwritten with the target, so the order of these set calls matters.
					loc.setLabel(((Arcs)extendedLink.getArrArcs().get(i)).getFrom());

					loc.setHref(((Arcs)extendedLink.getArrArcs().get(i)).getFrom());

					// An arc whose source is not among the locators makes indexOf return -1, and
					// get then throws. The catch turns that into skipping the arc.
					try
					{
						//Defect No: 53540
						//The locator of the arc's from label is matched by its href, which gives the exact
						//element name, rather than by its label id. Since the ids are arbitrary and can be
						//any unique string, they shouldn't be significant.
						if (((Locator)extendedLink.getArrLocators().get(extendedLink.getArrLocators().indexOf(loc))).getHref().EndsWith(rslt) && ((Arcs)extendedLink.getArrArcs().get(i)).getUse().Equals("prohibited") != true)
						{
							//Re-initializing the locator for identifying the child element
							loc.setHref(((Arcs)extendedLink.getArrArcs().get(i)).getTo());

							loc.setLabel(((Arcs)extendedLink.getArrArcs().get(i)).getTo());

							// When the target locator is not found, childLocator keeps the value
							// from an earlier arc, or stays null.
							if (extendedLink.getArrLocators().contains(loc))
							{
								childLocator = (Locator)extendedLink.getArrLocators().get(extendedLink.getArrLocators().indexOf(loc));

								//Defect No: 53540 - As regards to xbrl-int-cs-dim-o-017 and related tests
								//Usable attribute given in the arc only matters when they are used as child in the case of Domain Member and below
								//This check was added to get the labels that are not usable. The usable attribute of the arc to these labels
								//are set to false.
								if (((Arcs)extendedLink.getArrArcs().get(i)).getUsable().Equals("false"))
								{
									// Only the element name after the last '#' is recorded.
									unusableList.add(childLocator.getHref().Substring(childLocator.getHref().LastIndexOf("#") + 1));
								}
							}
							// A non-empty targetRole continues the traversal in the merged link of
							// that role. Otherwise it continues in the current link.
							if (((Arcs)extendedLink.getArrArcs().get(i)).getTargetRole().Equals("") == false)
							{
								hyperCube.getSelfArcList().add((Arcs)extendedLink.getArrArcs().get(i));

								hyperCube.getArcrole().add(((Arcs)extendedLink.getArrArcs().get(i)).getArcRole());
								HyperCube childHypercube = new HyperCube();
								hyperCube.getChild().add(getAllChildHypercubePrimary(unusableList, childHypercube, getExtendedLink(((Arcs)extendedLink.getArrArcs().get(i)).getTargetRole()), childLocator, childElementSet));
							}
							else
							{
								HyperCube childHypercube = new HyperCube();
								hyperCube.getSelfArcList().add((Arcs)extendedLink.getArrArcs().get(i));

								hyperCube.getArcrole().add(((Arcs)extendedLink.getArrArcs().get(i)).getArcRole());

								hyperCube.getChild().add(getAllChildHypercubePrimary(unusableList, childHypercube, extendedLink, childLocator, childElementSet));
							}
						}
					}
					catch (Exception)
					{
						continue;
					}
				}
			}

			return hyperCube;
		}

		/// <summary>
		/// Returns all the labels that are aliases of elements with the labels representing
		/// those elements that have the href attribute as value. i.e. Labels that are aliases
		/// of an element will have the href attribute with the value equal to the id of the original element
		/// </summary>
		/// <returns> HashMap contains all labels that are aliases of an element
		/// </returns>

		public virtual HashMap getAllLabelsOfElement(ArrayList arrLocators)
		{
			// Each locator is removed from the copy as it is processed, so it is compared only
			// with locators that come after it.
			ArrayList arrLocatorsTemp = new ArrayList();

			arrLocatorsTemp.addAll(arrLocators);

			Locator loc = new Locator();

			HashMap result = new HashMap();

			ArrayList prevLocatorlist = new ArrayList();

			// The placeholder keeps the list non-empty, so the count check below can be met.
			prevLocatorlist.add("!!@@!!");

			try
			{
				for (int i = 0; i < arrLocators.size(); i++)
				{
					ArrayList resultData = new ArrayList();

					loc.setHref(((Locator)arrLocators.get(i)).getHref());

					arrLocatorsTemp.remove(arrLocators.get(i));

					if (arrLocatorsTemp.contains(loc))
					{
						for (int j = 0; j < arrLocatorsTemp.size(); j++)
						{
							if (((Locator)arrLocators.get(i)).getHref().Equals(((Locator)arrLocatorsTemp.get(j)).getHref()))
							{
								resultData.add(((Locator)arrLocatorsTemp.get(j)).getLabel());
								prevLocatorlist.add(((Locator)arrLocatorsTemp.get(j)).getHref());
							}
						}
					}
					// An entry is added only when this locator's href is not already a key, which
					// is checked once for every element of prevLocatorlist. The map is
					// keyed by href and holds the duplicate labels followed by this locator's own
					// label.
					int countNoDupes = 0;
					for (int j = 0; j < prevLocatorlist.size(); j++)
					{
						if (result.containsKey(((Locator)arrLocators.get(i)).getHref()) != true)
						{
							countNoDupes++;
							if (countNoDupes == prevLocatorlist.size())
							{
								resultData.add(((Locator)arrLocators.get(i)).getLabel());
								result.put(((Locator)arrLocators.get(i)).getHref(), resultData);
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return  result;
		}

		/// <summary>
		/// Returns the element name referenced by the locator of the extended link
		/// that has the given label.
		/// </summary>
		/// <returns> String
		/// </returns>
		private string getRequiredLocator(ExtendedLink extlink, string findLabel)
		{
			ArrayList arr = extlink.getArrLocators();

			Locator l = new Locator();

			l.setLabel(findLabel);

			string href = null;

			if (arr.contains(l))
			{
				href = ((Locator)arr.get(arr.indexOf(l))).getHref();
			}

			// When the label is absent, href is null here and the call throws, so callers must
			// pass a label that exists.
			return href.Substring(href.IndexOf("#") + 1);
		}

		/// <summary>
		/// Method to check for a item type of the element to check the element as a dimension element or not
		/// </summary>
		/// <returns> int
		/// </returns>
		public virtual int chkDimensionItemType(XsdElement concept, string prefix, string itemType)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");

			XsdElementValidator xsdelement_validator = new XsdElementValidator(localDAO);

			int result = 0;

			if (concept != null)
			{
				string SubstitutionGroup_value = concept.getSubstitutionGroup();

				if (SubstitutionGroup_value.Equals("xbrldt:" + itemType) || SubstitutionGroup_value.Equals(itemType))
				{
					result = 1;
				}
				else
				{
					if (!prefix.Equals(""))
					{
						if (SubstitutionGroup_value.Equals(prefix + ":" + itemType))
						{
							result = 1;
						}
						else
						{
							// For a group other than the four core ones, the base group is looked
							// up one level only and compared again.
							if (!SubstitutionGroup_value.Equals("xbrli:item") && !SubstitutionGroup_value.Equals("xbrli:tuple") && !SubstitutionGroup_value.Equals("xbrldt:dimensionItem") && !SubstitutionGroup_value.Equals("xbrldt:hypercubeItem"))
							{
								SubstitutionGroup_value = xsdelement_validator.getBaseSubstitutiongroup(SubstitutionGroup_value).getSubstitutionGroup();

								if (SubstitutionGroup_value.Equals(prefix + ":" + itemType) || SubstitutionGroup_value.Equals(itemType))
								{
									result = 1;
								}
							}
						}
					}
					else
					{
						if (!SubstitutionGroup_value.Equals("xbrli:item") && !SubstitutionGroup_value.Equals("xbrli:tuple") && !SubstitutionGroup_value.Equals("xbrldt:dimensionItem") && !SubstitutionGroup_value.Equals("xbrldt:hypercubeItem"))
						{
							//defect 52479 and 54815 fix (same place changed below too)
							SubstitutionGroup_value = xsdelement_validator.getBaseSubstitutiongroup(SubstitutionGroup_value).getSubstitutionGroup();

							if (SubstitutionGroup_value.Equals("xbrldt:" + itemType) || SubstitutionGroup_value.Equals(itemType))
							{
								result = 1;
							}
						}
					}
				}
			}
			if (result == 0)
			{
				ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");

				return 1;
			}

			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");

			return 0;
		}

		/// <summary>
		/// Method to check for a item type of the element to check the source element as a dimension member element or not
		/// </summary>
		/// <returns> int
		/// </returns>
		public virtual int chkDimensionSourceItemType(XsdElement concept, string prefix, string itemType)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");

			XsdElementValidator xsdelement_validator = new XsdElementValidator(localDAO);

			int result = 0;

			if (concept != null)
			{
				if (!concept.getTypedDomainRef().Equals(""))
				{
					return 1;
				}
				string SubstitutionGroup_value = concept.getSubstitutionGroup();

				if (SubstitutionGroup_value.Equals("xbrldt:" + itemType) || SubstitutionGroup_value.Equals(itemType))
				{
					result = 1;
				}
				else
				{
					if (!prefix.Equals(""))
					{
						if (SubstitutionGroup_value.Equals(prefix + ":" + itemType))
						{
							result = 1;
						}
						else
						{
							if (!SubstitutionGroup_value.Equals("xbrli:item") && !SubstitutionGroup_value.Equals("xbrli:tuple") && !SubstitutionGroup_value.Equals("xbrldt:dimensionItem") && !SubstitutionGroup_value.Equals("xbrldt:hypercubeItem"))
							{
								SubstitutionGroup_value = xsdelement_validator.getBaseSubstitutiongroup(SubstitutionGroup_value).getSubstitutionGroup();

								if (SubstitutionGroup_value.Equals(prefix + ":" + itemType) || SubstitutionGroup_value.Equals(itemType))
								{
									result = 1;
								}
							}
						}
					}
					else
					{
						if (!SubstitutionGroup_value.Equals("xbrli:item") && !SubstitutionGroup_value.Equals("xbrli:tuple") && !SubstitutionGroup_value.Equals("xbrldt:dimensionItem") && !SubstitutionGroup_value.Equals("xbrldt:hypercubeItem"))
						{
							//defect 52479 and 54815 fix (same place changed above too)
							SubstitutionGroup_value = xsdelement_validator.getBaseSubstitutiongroup(SubstitutionGroup_value).getSubstitutionGroup();

							if (SubstitutionGroup_value.Equals("xbrldt:" + itemType) || SubstitutionGroup_value.Equals(itemType))
							{
								result = 1;
							}
						}
					}
				}
			}
			if (result == 0)
			{
				ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");

				return 1;
			}

			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");

			return 0;
		}


		public ArcsValidator(LocalDAO localDAO)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of ArcsValidator.");

			this.localDAO = localDAO;

			ArcsValidatorLogger.log(Level.INFO, "Exiting Constructor, with no parameters, of ArcsValidator.");
		}


		static ArcsValidator()
		{
			ArcsValidatorLogger = Logger.getLogger(typeof(ArcsValidator));
		}
	}
}
