/*
 * Validates instance facts against the taxonomy by walking definition linkbase networks supplied
 * by the LocalDAO passed to the constructor. Schema element lookup matches a probe object against
 * the schema document's element list. Unit measures are checked for an accepted prefix and a
 * currency code listed by SharedDAO. The hypercube helpers climb domain-member arcs from a primary
 * item to collect its all and notAll arcs and the definition links that apply, while getAllChild
 * and getParent walk a dimension's members down and up, switching networks when an arc carries a
 * target role. Several of these methods put their results into lists and sets the caller passes
 * in.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : java.lang.Object
	{
		/// <summary>
		/// Builds a probe with both name and id set to the given name, and relies on the list's
		/// contains and indexOf equality to find the stored element. Returns that stored instance,
		/// or null when the list is empty or nothing matches.
		/// </summary>
		public static XsdElement getXsdElement(string name, SchemaDocument schemaDocument)
		{
			XsdElement xsdElement = new XsdElement();
			xsdElement.setName(name);
			xsdElement.setId(name);
			if (schemaDocument.getArrXsdElement().size() > 0 && schemaDocument.getArrXsdElement().contains(xsdElement))
			{
				int idx = schemaDocument.getArrXsdElement().indexOf(xsdElement);
				xsdElement = (XsdElement)schemaDocument.getArrXsdElement().get(idx);
				return xsdElement;
			}
			return null;
		}

		/// <summary>
		/// Resets the per-fact flags, the attribute strings and the extra-info list to empty
		/// defaults, and keeps the DAO that supplies the definition linkbases used by the hypercube
		/// and member walks.
		/// </summary>
		public InsElementValidator(LocalDAO localDAO)
		{
			this.xsi_nil = "";
			this.findElement = false;
			this.arrAddInfo = new ArrayList();
			this.defaultFlag = false;
			this.defaultFlagNotAll = false;
			this.dimensionNotAll = false;
			logger.log(Level.INFO, "Entering Constructor method of InsElementValidator");
			this.localDAO = localDAO;
			this.localname = "";
			this.id = "";
			this.contextref = "";
			this.decimals = "";
			this.unitref = "";
			logger.log(Level.INFO, "Exiting Constructor method of InsElementValidator");
		}

		/// <summary>
		/// Returns true only when every measure has the form prefix:code, the prefix passes
		/// chkPrefix for the instance, and the text after the first colon is among SharedDAO's
		/// currency codes; an empty list returns true. The loop never stops early, so a failure
		/// only clears the flag. Example: "iso4217:USD" passes when the prefix is accepted and USD
		/// is listed, while "USD" fails for lacking a colon.
		/// </summary>
		public virtual bool chkCustomeMeasureTag(List getMeasureTxt, InstanceDocument inobj)
		{
			int flag = 1;
			for (int i = 0; i < getMeasureTxt.size(); i++)
			{
				if (((string)getMeasureTxt.get(i)).Contains(":"))
				{
					if (!this.chkPrefix(((string)getMeasureTxt.get(i)).Substring(0, ((string)getMeasureTxt.get(i)).IndexOf(':')), inobj))
					{
						flag = 0;
					}
					if (!SharedDAO.getArrCurrencyCode().contains(((string)getMeasureTxt.get(i)).Substring(((string)getMeasureTxt.get(i)).IndexOf(':') + 1)))
					{
						flag = 0;
					}
				}
				else
				{
					flag = 0;
				}
			}
			return flag != 0;
		}

		/// <summary>
		/// Finds the locator in the primary link whose href names itemName, then scans that link's
		/// arcs. Domain-member arcs ending at that label trigger a recursive call on the arc's
		/// source, so the search climbs the item's ancestors. All or notAll arcs starting at the
		/// label go into the matching hypercube list. Definition links whose role equals the arc's
		/// target role, or the primary link's role, go into the matching link sets.
		/// </summary>
		public virtual void findHyperCubeNew(ExtendedLink primaryExtendedLink, List hyperCubAllList, List hyperCubnotAllList, string itemName, Arcs allArc, Arcs notAllArc, HashSet extendedLinks, HashSet extendedLinksnotAll)
		{
			List arrDefinitionLinkbaseDocument = this.localDAO.getArrDefinitionLinkbaseDocument();
			string label = null;
			ArrayList arrLocators = primaryExtendedLink.getArrLocators();
			ArrayList arrArcs = primaryExtendedLink.getArrArcs();
			// Only the first matching locator is used; when none matches, label stays null and no
			// arcs are examined.
			for (int l = 0; l < arrLocators.size(); l++)
			{
				if (hrefNamesItem(((Locator)arrLocators.get(l)).getHref(), itemName))
				{
					label = ((Locator)arrLocators.get(l)).getLabel();
					break;
				}
			}
			if (label != null)
			{
				int k;
				for (k = 0; k < arrArcs.size(); k++)
				{
					// An exception on one arc, such as a null role or target role hitting Equals,
					// is swallowed and the scan moves on to the next arc.
					try
					{
						if (label.Equals(((Arcs)arrArcs.get(k)).getTo()))
						{
							if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
							{
								// A non-empty target role means the relation continues in another
								// network, so definition links carrying that role or the primary
								// role are added to both the all and notAll sets.
								if (!((Arcs)arrArcs.get(k)).getTargetRole().Equals(""))
								{
									for (int i = 0; i < arrDefinitionLinkbaseDocument.size(); i++)
									{
										ArrayList arrExtendedLink = ((LinkbaseDocument)arrDefinitionLinkbaseDocument.get(i)).getArrExtendedLink();
										for (int j = 0; j < arrExtendedLink.size(); j++)
										{
											if (((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("definitionLink"))
											{
												if (((ExtendedLink)arrExtendedLink.get(j)).getRole().Equals(((Arcs)arrArcs.get(k)).getTargetRole()))
												{
													extendedLinksnotAll.add(((ExtendedLink)arrExtendedLink.get(j)));
													extendedLinks.add(((ExtendedLink)arrExtendedLink.get(j)));
												}
												else if (((ExtendedLink)arrExtendedLink.get(j)).getRole().Equals(primaryExtendedLink.getRole()))
												{
													extendedLinksnotAll.add(((ExtendedLink)arrExtendedLink.get(j)));
													extendedLinks.add(((ExtendedLink)arrExtendedLink.get(j)));
												}
											}
										}
									}
								}
								// The recursion runs whether or not a target role was set, passing
								// the arc's source label as the next item name.
								this.findHyperCubeNew(primaryExtendedLink, hyperCubAllList, hyperCubnotAllList, ((Arcs)arrArcs.get(k)).getFrom(), allArc, notAllArc, extendedLinks, extendedLinksnotAll);
							}
						}
						else if (label.Equals(((Arcs)arrArcs.get(k)).getFrom()))
						{
							if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all"))
							{
								// The primary link itself always joins the all set once an all arc
								// is found, even without a target role.
								hyperCubAllList.add((Arcs)arrArcs.get(k));
								extendedLinks.add(primaryExtendedLink);
								if (!((Arcs)arrArcs.get(k)).getTargetRole().Equals(""))
								{
									for (int i = 0; i < arrDefinitionLinkbaseDocument.size(); i++)
									{
										ArrayList arrExtendedLink = ((LinkbaseDocument)arrDefinitionLinkbaseDocument.get(i)).getArrExtendedLink();
										for (int j = 0; j < arrExtendedLink.size(); j++)
										{
											if (((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("definitionLink"))
											{
												if (((ExtendedLink)arrExtendedLink.get(j)).getRole().Equals(((Arcs)arrArcs.get(k)).getTargetRole()))
												{
													extendedLinks.add(((ExtendedLink)arrExtendedLink.get(j)));
												}
												else if (((ExtendedLink)arrExtendedLink.get(j)).getRole().Equals(primaryExtendedLink.getRole()))
												{
													extendedLinks.add(((ExtendedLink)arrExtendedLink.get(j)));
												}
											}
										}
									}
								}
							}
							else if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll"))
							{
								// Mirrors the all branch, but fills only the notAll list and set.
								hyperCubnotAllList.add((Arcs)arrArcs.get(k));
								extendedLinksnotAll.add(primaryExtendedLink);
								if (!((Arcs)arrArcs.get(k)).getTargetRole().Equals(""))
								{
									for (int i = 0; i < arrDefinitionLinkbaseDocument.size(); i++)
									{
										ArrayList arrExtendedLink = ((LinkbaseDocument)arrDefinitionLinkbaseDocument.get(i)).getArrExtendedLink();
										for (int j = 0; j < arrExtendedLink.size(); j++)
										{
											if (((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("definitionLink"))
											{
												if (((ExtendedLink)arrExtendedLink.get(j)).getRole().Equals(((Arcs)arrArcs.get(k)).getTargetRole()))
												{
													extendedLinksnotAll.add(((ExtendedLink)arrExtendedLink.get(j)));
												}
												else if (((ExtendedLink)arrExtendedLink.get(j)).getRole().Equals(primaryExtendedLink.getRole()))
												{
													extendedLinksnotAll.add(((ExtendedLink)arrExtendedLink.get(j)));
												}
											}
										}
									}
								}
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// A non-null ar short-circuits, so once a hypercube arc is found it passes back unchanged
		/// through every level of recursion. Otherwise the method gathers every label whose locator
		/// shares the given href, and keeps the last arc from one of those labels with the
		/// requested arcrole. If none has been found yet when a domain-member arc points to one of
		/// those labels, it moves to the locator labelled with that arc's source and recurses.
		/// </summary>
		public virtual Arcs getHyperCubeFromDimension(Locator locator, List arcList, List locators, string arcrole, Arcs ar)
		{
			if (ar != null)
			{
				return ar;
			}
			ArrayList dimesionLabels = new ArrayList();
			Locator locatorObj = new Locator();
			for (int j = 0; j < locators.size(); j++)
			{
				if (locator.getHref().Equals(((Locator)locators.get(j)).getHref()))
				{
					dimesionLabels.add(((Locator)locators.get(j)).getLabel());
				}
			}
			for (int ii = 0; ii < arcList.size(); ii++)
			{
				if (dimesionLabels.contains(((Arcs)arcList.get(ii)).getFrom()) && ((Arcs)arcList.get(ii)).getArcRole().Equals(arcrole))
				{
					ar = (Arcs)arcList.get(ii);
				}
				else if (ar == null && dimesionLabels.contains(((Arcs)arcList.get(ii)).getTo()) && ((Arcs)arcList.get(ii)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
				{
					locatorObj.setLabel(((Arcs)arcList.get(ii)).getFrom());
					// The probe carries only a label, so the lookup depends on Locator equality
					// matching it. If no locator matches, indexOf yields -1 and get throws.
					locator = (Locator)locators.get(locators.indexOf(locatorObj));
					return this.getHyperCubeFromDimension(locator, arcList, locators, arcrole, ar);
				}
			}
			return ar;
		}

		/// <summary>
		/// Collects the labels of locators whose href ends with the dimension text, compared
		/// ordinally; for example "ab_CdAxis" matches an href ending in "#ab_CdAxis".
		/// </summary>
		internal virtual List getLabelList(string dimension, List loc)
		{
			ArrayList arrLabel = new ArrayList();
			for (int k = 0; k < loc.size(); k++)
			{
				if (((Locator)loc.get(k)).getHref().EndsWith(dimension, StringComparison.Ordinal))
				{
					arrLabel.add(((Locator)loc.get(k)).getLabel());
				}
			}
			return arrLabel;
		}

		/// <summary>
		/// Gathers the arcs of every extended link, in all definition linkbase documents, whose
		/// role equals the given role URI, with no check on the link's local name. As a side effect
		/// it appends those links' locators to loc, so the caller's list grows.
		/// </summary>
		private List getArcList(string tempRoleURIStr, List loc)
		{
			List arrDefinitionLinkbaseDocument = this.localDAO.getArrDefinitionLinkbaseDocument();
			ArrayList arcList = new ArrayList();
			for (int i = 0; i < arrDefinitionLinkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrDefinitionLinkbaseDocument.get(i)).getArrExtendedLink();
				for (int j = 0; j < arrExtendedLink.size(); j++)
				{
					if (((ExtendedLink)arrExtendedLink.get(j)).getRole().Equals(tempRoleURIStr))
					{
						arcList.addAll(((ExtendedLink)arrExtendedLink.get(j)).getArrArcs());
						loc.addAll(((ExtendedLink)arrExtendedLink.get(j)).getArrLocators());
					}
				}
			}
			return arcList;
		}

		/// <summary>
		/// Walks down from a dimension or member through non-prohibited arcs. Each target's href
		/// fragment, the text after the last '#', goes to unusableList when the arc's usable value
		/// is "false" and to childList otherwise, and the walk then recurses from that target. A
		/// non-empty target role switches the recursion to that role's arcs, whose locators are
		/// also appended to locatorList. Both sets are filled in place, and childList is returned.
		/// </summary>
		public virtual HashSet getAllChild(HashSet unusableList, HashSet childList, List locatorList, List arcList, string dimension)
		{
			Locator locatorObj = new Locator();
			Locator tempLocator = null;
			string fromLocatorLabel = null;
			string href;
			// The colon is replaced by an underscore before the lookup, so "ab:CdAxis" is probed
			// as href "ab_CdAxis".
			if (dimension.Contains(":"))
			{
				href = dimension.Replace(":", "_");
			}
			else
			{
				href = dimension;
			}
			locatorObj.setHref(href);
			if (locatorList.contains(locatorObj))
			{
				fromLocatorLabel = ((Locator)locatorList.get(locatorList.indexOf(locatorObj))).getLabel();
			}
			// If the start locator was not found, fromLocatorLabel stays null, no arc matches, and
			// childList comes back unchanged.
			for (int i = 0; i < arcList.size(); i++)
			{
				if (((Arcs)arcList.get(i)).getFrom().Equals(fromLocatorLabel) && !((Arcs)arcList.get(i)).getUse().Equals("prohibited"))
				{
					// The target label is set as both href and label of the reused probe so that
					// Locator equality can find the target's locator.
					locatorObj.setHref(((Arcs)arcList.get(i)).getTo());
					locatorObj.setLabel(((Arcs)arcList.get(i)).getTo());
					tempLocator = null;
					if (locatorList.contains(locatorObj))
					{
						tempLocator = (Locator)locatorList.get(locatorList.indexOf(locatorObj));
						if (((Arcs)arcList.get(i)).getUsable().Equals("false"))
						{
							unusableList.add(tempLocator.getHref().Substring(tempLocator.getHref().LastIndexOf('#') + 1));
						}
						else
						{
							childList.add(tempLocator.getHref().Substring(tempLocator.getHref().LastIndexOf('#') + 1));
						}
					}
					// Targets with no locator are skipped, so nothing is recorded or walked below
					// them.
					if (tempLocator == null)
					{
						continue;
					}
					if (!((Arcs)arcList.get(i)).getTargetRole().Equals(""))
					{
						this.getAllChild(unusableList, childList, locatorList, this.getArcList(((Arcs)arcList.get(i)).getTargetRole(), locatorList), tempLocator.getHref());
					}
					else
					{
						this.getAllChild(unusableList, childList, locatorList, arcList, tempLocator.getHref());
					}
				}
			}
			return childList;
		}

		/// <summary>
		/// Climbs from a member toward its dimension. It finds the label of the locator for
		/// locator_label, then looks in each extended link for non-prohibited arcs ending at that
		/// label. A hypercube-dimension arc returns the href fragment after the first '#' of its
		/// source locator. Otherwise the search recurses from the last source locator found, and
		/// null comes back when no link yields a dimension.
		/// </summary>
		private string getParent(List loc, List arcList, string locator_label, List extendedLinks)
		{
			Locator locatorObj = new Locator();
			Locator fromLocator = null;
			string toLocatorLabel = null;
			string href;
			if (locator_label.Contains(":"))
			{
				href = locator_label.Replace(":", "_");
			}
			else
			{
				href = locator_label;
			}
			locatorObj.setHref(href);
			if (loc.contains(locatorObj))
			{
				toLocatorLabel = ((Locator)loc.get(loc.indexOf(locatorObj))).getLabel();
			}
			for (int k = 0; k < extendedLinks.size(); k++)
			{
				ArrayList arrArcs = ((ExtendedLink)extendedLinks.get(k)).getArrArcs();
				ArrayList arrLocators = ((ExtendedLink)extendedLinks.get(k)).getArrLocators();
				for (int i = 0; i < arrArcs.size(); i++)
				{
					if (((Arcs)arrArcs.get(i)).getTo().Equals(toLocatorLabel) && !((Arcs)arrArcs.get(i)).getUse().Equals("prohibited"))
					{
						locatorObj.setHref(((Arcs)arrArcs.get(i)).getFrom());
						locatorObj.setLabel(((Arcs)arrArcs.get(i)).getFrom());
						if (arrLocators.contains(locatorObj))
						{
							fromLocator = (Locator)arrLocators.get(arrLocators.indexOf(locatorObj));
							if (((Arcs)arrArcs.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
							{
								return fromLocator.getHref().Substring(fromLocator.getHref().IndexOf('#') + 1);
							}
						}
					}
					else
					{
						continue;
					}
				}
				try
				{
					// When no source locator was found, fromLocator is null, and the resulting
					// exception is swallowed so the loop goes on to the next extended link.
					string parent = this.getParent(arrLocators, arrArcs, fromLocator.getHref().Substring(fromLocator.getHref().IndexOf('#') + 1), extendedLinks);
					if (parent != null)
					{
						return parent;
					}
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		internal string xsi_nil;

		private bool findElement;

		internal ArrayList arrAddInfo;

		private bool defaultFlag;

		internal bool defaultFlagNotAll;

		private bool dimensionNotAll;

		/// <summary>
		/// Supplies the definition linkbase documents read by findHyperCubeNew and getArcList.
		/// </summary>
		private LocalDAO localDAO;

		/// <summary>
		/// The constructor sets this and the other attribute strings to empty.
		/// </summary>
		internal string localname;

		internal string id;

		internal string contextref;

		internal string decimals;

		internal string unitref;

		/// <summary>
		/// A single logger shared by all instances, set once in the static constructor.
		/// </summary>
		private static Logger logger;
		static InsElementValidator()
		{
			logger = Logger.getLogger(ikvm.@internal.ClassLiteral<InsElementValidator>.Value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void tk()
		{
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void kr()
		{
		}
	}
}
