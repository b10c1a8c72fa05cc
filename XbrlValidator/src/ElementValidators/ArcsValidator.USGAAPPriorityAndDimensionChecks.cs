/*
 * Checks XBRL linkbase arcs against rules for priority, prohibition, dimensional chains, defaults
 * and duplicates. Locators tie a concept href to a label, and arcs name locator labels in their
 * from and to, so most methods first collect the labels whose locators share an href and then scan
 * arcs by those labels. Arcs and links come from the arguments or from the shared localDAO
 * linkbase lists. Each int method returns 0 or 1. The last method instead adds error code 61504 to
 * the map it is given.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using com.brarozo.xbrl.validator.dao;
	using com.brarozo.xbrl.validator.datamodel;
	using java.lang;
	using java.util;

	public partial class ArcsValidator : java.lang.Object
	{
		/// <summary>
		/// Returns 1 when arcsList holds an arc with use "prohibited" that equals ar on arcrole,
		/// closed, from, to, order, cyclesAllowed and preferredLabel, and whose priority is lower
		/// than ar's. For example, ar at priority 2 against such an arc at 1 gives 1. If ar sits in
		/// the list, it never matches itself, because its priority is not greater than its own. A
		/// non-numeric priority makes Integer.parseInt throw, and nothing here catches it.
		/// </summary>
		public virtual int chkUSGAAPpriority(Arcs ar, List arcsList)
		{
			int found = 0;
			for (int i = 0; i < arcsList.size(); i++)
			{
				Arcs other = (Arcs)arcsList.get(i);
				if (ar.getArcRole().Equals(other.getArcRole())
					&& ar.getClosed().Equals(other.getClosed())
					&& ar.getFrom().Equals(other.getFrom())
					&& ar.getTo().Equals(other.getTo())
					&& ar.getOrder().Equals(other.getOrder())
					&& ar.getCyclesAllowed().Equals(other.getCyclesAllowed())
					&& ar.getPreferedLabel().Equals(other.getPreferedLabel())
					&& Integer.parseInt(ar.getPriority()) > Integer.parseInt(other.getPriority())
					&& other.getUse().Equals("prohibited"))
				{
					// No early exit, so the scan always runs to the end of the list.
					found = 1;
				}
			}
			if (found != 0)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Runs only when the helper chkelementfornotAll reports ar's from for the notAll arcrole,
		/// and returns 0 otherwise. It then returns 0 as soon as an arc with the same to and
		/// arcrole has a target that chkelementforAll accepts for the all arcrole. If no such arc
		/// passes, it returns 1.
		/// </summary>
		public virtual int chkUSGAAPAxisElementinPositiveHC(Arcs ar, List arcsList, List linkbaseDocument)
		{
			if (this.chkelementfornotAll(ar.getFrom(), arcsList, "http://xbrl.org/int/dim/arcrole/notAll"))
			{
				for (int i = 0; i < arcsList.size(); i++)
				{
					Arcs other = (Arcs)arcsList.get(i);
					// The two alternatives differ only in whether from matches, so together they
					// test just to and arcrole.
					if ((!ar.getFrom().Equals(other.getFrom()) && ar.getTo().Equals(other.getTo()) && ar.getArcRole().Equals(other.getArcRole()))
						|| (ar.getFrom().Equals(other.getFrom()) && ar.getTo().Equals(other.getTo()) && ar.getArcRole().Equals(other.getArcRole())))
					{
						if (this.chkelementforAll(other.getTo(), "http://xbrl.org/int/dim/arcrole/all", linkbaseDocument))
						{
							return 0;
						}
					}
				}
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 when the targetRole link continues the dimensional chain from the given
		/// locator's concept. After all or notAll, the next arc must be hypercube-dimension. After
		/// hypercube-dimension it must be dimension-domain, and after dimension-domain or
		/// domain-member it must be domain-member. If no matching arc is found, it returns 1.
		/// </summary>
		public virtual int chkUSGAAPTargetRole(Arcs ar, Locator locator, List linkbaseDocuments)
		{
			string arcRole = ar.getArcRole();
			ArrayList labels = new ArrayList();
			ArrayList extendedLinks = new ArrayList();
			for (int i = 0; i < linkbaseDocuments.size(); i++)
			{
				LinkbaseDocument document = (LinkbaseDocument)linkbaseDocuments.get(i);
				// Flagged documents are left out unless localDAO is in import mode.
				if (document.isFlag() && !this.localDAO.isIMPORT())
				{
					continue;
				}
				((List)extendedLinks).addAll(document.getArrExtendedLink());
			}
			for (int i = 0; i < ((List)extendedLinks).size(); i++)
			{
				ExtendedLink extendedLink = (ExtendedLink)((List)extendedLinks).get(i);
				// labels is not cleared between matching links, so labels gathered in one link
				// with this role also match arcs in a later one.
				if (ar.getTargetRole().Equals(extendedLink.getRole()))
				{
					ArrayList arrLocators = extendedLink.getArrLocators();
					for (int j = 0; j < ((List)arrLocators).size(); j++)
					{
						if (locator.getHref().Equals(((Locator)((List)arrLocators).get(j)).getHref()))
						{
							((List)labels).add(((Locator)((List)arrLocators).get(j)).getLabel());
						}
					}
					ArrayList arrArcs = extendedLink.getArrArcs();
					for (int k = 0; k < ((List)arrArcs).size(); k++)
					{
						Arcs arc = (Arcs)((List)arrArcs).get(k);
						if (((List)labels).contains(arc.getFrom()))
						{
							if (arcRole.Equals("http://xbrl.org/int/dim/arcrole/all") || arcRole.Equals("http://xbrl.org/int/dim/arcrole/notAll"))
							{
								if (arc.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
								{
									return 0;
								}
							}
							if (arcRole.Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension") && arc.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
							{
								return 0;
							}
							if (arcRole.Equals("http://xbrl.org/int/dim/arcrole/dimension-domain") && arc.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
							{
								return 0;
							}
							if (arcRole.Equals("http://xbrl.org/int/dim/arcrole/domain-member") && arc.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
							{
								return 0;
							}
						}
					}
				}
			}
			return 1;
		}

		/// <summary>
		/// Inspects only the first flagged document in localDAO. It returns 0 if one of its
		/// referenceLink arcs has the same use and priority as ar, and 1 if none does. With no
		/// flagged document it returns 0.
		/// </summary>
		public virtual int chkUSGAAPReferenceArc(Arcs ar)
		{
			for (int i = 0; i < this.localDAO.getArrLinkbaseDocument().size(); i++)
			{
				LinkbaseDocument document = (LinkbaseDocument)this.localDAO.getArrLinkbaseDocument().get(i);
				if (document.isFlag())
				{
					ArrayList arrExtendedLink = document.getArrExtendedLink();
					for (int j = 0; j < ((List)arrExtendedLink).size(); j++)
					{
						string localName = ((ExtendedLink)((List)arrExtendedLink).get(j)).getLocalName();
						// A substring match, so any local name containing referenceLink qualifies.
						if (localName.Contains("referenceLink"))
						{
							ArrayList arrArcs = ((ExtendedLink)((List)arrExtendedLink).get(j)).getArrArcs();
							for (int k = 0; k < ((List)arrArcs).size(); k++)
							{
								Arcs other = (Arcs)((List)arrArcs).get(k);
								if (ar.getUse().Equals(other.getUse()) && ar.getPriority().Equals(other.getPriority()))
								{
									return 0;
								}
							}
						}
					}
					// Returning here means flagged documents after the first are never examined.
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 if at least one dimension-default arc in the document starts from a label of a
		/// locator with the given href, and 1 otherwise. Labels are gathered across all links
		/// first, so a label found in one link also matches arcs in another link of the same
		/// document.
		/// </summary>
		public virtual int chkUSGAAPDimensionDefault(Locator locator, LinkbaseDocument linkbaseDocument)
		{
			ArrayList arrExtendedLink = linkbaseDocument.getArrExtendedLink();
			int defaultCount = 0;
			ArrayList labels = new ArrayList();
			for (int i = 0; i < ((List)arrExtendedLink).size(); i++)
			{
				ArrayList arrLocators = ((ExtendedLink)((List)arrExtendedLink).get(i)).getArrLocators();
				for (int j = 0; j < ((List)arrLocators).size(); j++)
				{
					if (((Locator)((List)arrLocators).get(j)).getHref().Equals(locator.getHref()))
					{
						((List)labels).add(((Locator)((List)arrLocators).get(j)).getLabel());
					}
				}
			}
			for (int i = 0; i < ((List)arrExtendedLink).size(); i++)
			{
				ArrayList arrArcs = ((ExtendedLink)((List)arrExtendedLink).get(i)).getArrArcs();
				for (int k = 0; k < ((List)arrArcs).size(); k++)
				{
					if (((Arcs)((List)arrArcs).get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-default") && ((List)labels).contains(((Arcs)((List)arrArcs).get(k)).getFrom()))
					{
						defaultCount++;
					}
				}
			}
			if (defaultCount > 0)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Returns 1 when ar is ineffectual against its base set, the links whose local name
		/// contains this link's name and share its role. The base set is drawn from all documents
		/// in localDAO.
		/// </summary>
		public virtual int chkIneffectualRelationship(Arcs ar, ExtendedLink extendedLink)
		{
			ArrayList allArcs = new ArrayList();
			ArrayList fromLocators = new ArrayList();
			ArrayList allLocators = new ArrayList();
			Locator probe = new Locator();
			probe.setLabel(ar.getFrom());
			ArrayList toLabels = new ArrayList();
			ArrayList fromLabels = new ArrayList();
			// indexOf looks for a list element equal to a probe that carries only a label. If none
			// is found it returns -1, and get then throws. The same probe is reused for the to
			// lookup.
			Locator fromLocator = (Locator)extendedLink.getArrLocators().get(extendedLink.getArrLocators().indexOf(probe));
			probe.setLabel(ar.getTo());
			Locator toLocator = (Locator)extendedLink.getArrLocators().get(extendedLink.getArrLocators().indexOf(probe));
			for (int i = 0; i < extendedLink.getArrLocators().size(); i++)
			{
				if (((Locator)extendedLink.getArrLocators().get(i)).getLabel().Equals(ar.getFrom()))
				{
					((List)fromLocators).add((Locator)extendedLink.getArrLocators().get(i));
				}
			}
			List arrLinkbaseDocument = this.localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink();
				for (int k = 0; k < ((List)arrExtendedLink).size(); k++)
				{
					ExtendedLink candidate = (ExtendedLink)((List)arrExtendedLink).get(k);
					string localName = candidate.getLocalName();
					if (localName.Contains(extendedLink.getLocalName()) && extendedLink.getRole().Equals(candidate.getRole()))
					{
						((List)allLocators).addAll(candidate.getArrLocators());
						((List)allArcs).addAll(candidate.getArrArcs());
					}
				}
			}
			for (int i = 0; i < ((List)allLocators).size(); i++)
			{
				Locator current = (Locator)((List)allLocators).get(i);
				// This is else-if, so a locator whose href matches the to locator is never also
				// counted as a from label.
				if (current.getHref().Equals(toLocator.getHref()))
				{
					((List)toLabels).add(current.getLabel());
				}
				else if (current.getHref().Equals(fromLocator.getHref()))
				{
					((List)fromLabels).add(current.getLabel());
				}
			}
			int matchCount = 0;
			for (int i = 0; i < ((List)allArcs).size(); i++)
			{
				Arcs other = (Arcs)((List)allArcs).get(i);
				// ar's use is fixed, so only one of the two branches can ever run. Here a
				// prohibiting ar loses to any equivalent non-prohibited arc of equal or higher
				// priority. For example, priority 1 against 2 returns 1, while 3 against 2 keeps
				// scanning. ar's use is compared case-sensitively, but other's use is compared
				// ignoring case.
				if (((List)fromLabels).contains(other.getFrom()) && ar.getUse().Equals("prohibited") && ((List)toLabels).contains(other.getTo()) && !other.getUse().Equals("prohibited", global::System.StringComparison.OrdinalIgnoreCase) && ar.getArcRole().Equals(other.getArcRole()))
				{
					try
					{
						// The count is raised before parsing, so a bad priority still counts as a
						// match and is then ignored.
						matchCount++;
						if (Integer.parseInt(ar.getPriority()) <= Integer.parseInt(other.getPriority()))
						{
							return 1;
						}
					}
					catch (NumberFormatException)
					{
					}
				}
				else if (((List)fromLabels).contains(other.getFrom()) && !ar.getUse().Equals("prohibited") && ((List)toLabels).contains(other.getTo()) && !other.getUse().Equals("prohibited", global::System.StringComparison.OrdinalIgnoreCase) && ar.getArcRole().Equals(other.getArcRole()) && ar.getPreferedLabel().Equals(other.getPreferedLabel()))
				{
					// A non-prohibiting ar also needs the same preferredLabel. It returns 1 if its
					// priority is lower, if either priority is not a number, or once a second such
					// match appears.
					try
					{
						matchCount++;
						if (Integer.parseInt(ar.getPriority()) < Integer.parseInt(other.getPriority()))
						{
							return 1;
						}
					}
					catch (NumberFormatException)
					{
						return 1;
					}
					if (matchCount > 1)
					{
						return 1;
					}
				}
			}
			// A prohibiting arc that matched nothing is reported, except in calculation links.
			if (matchCount == 0 && ar.getUse().Equals("prohibited"))
			{
				string localName = extendedLink.getLocalName();
				if (!localName.Contains("calculationLink"))
				{
					return 1;
				}
			}
			// Returns 1 when ar's from label names several locators in this link, or the to href
			// has several labels, while the base set holds exactly one arc.
			if ((((List)fromLocators).size() > 1 && ((List)allArcs).size() == 1) || (((List)toLabels).size() > 1 && ((List)allArcs).size() == 1))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 if a definition link with the same local name and role, matched exactly here
		/// rather than by substring, has a dimension-domain arc from a label of a locator with the
		/// given href. Otherwise it returns 1.
		/// </summary>
		public virtual int chkUsableforDimNDomain(Locator locator, ExtendedLink extendedLink)
		{
			ArrayList locators = new ArrayList();
			ArrayList labels = new ArrayList();
			List arrDefinitionLinkbaseDocument = this.localDAO.getArrDefinitionLinkbaseDocument();
			ArrayList arcs = new ArrayList();
			for (int i = 0; i < arrDefinitionLinkbaseDocument.size(); i++)
			{
				LinkbaseDocument document = (LinkbaseDocument)arrDefinitionLinkbaseDocument.get(i);
				for (int j = 0; j < document.getArrExtendedLink().size(); j++)
				{
					ExtendedLink candidate = (ExtendedLink)document.getArrExtendedLink().get(j);
					if (extendedLink.getLocalName().Equals(candidate.getLocalName()) && extendedLink.getRole().Equals(candidate.getRole()))
					{
						((List)locators).addAll(candidate.getArrLocators());
						((List)arcs).addAll(candidate.getArrArcs());
					}
				}
			}
			for (int i = 0; i < ((List)locators).size(); i++)
			{
				if (locator.getHref().Equals(((Locator)((List)locators).get(i)).getHref()))
				{
					((List)labels).add(((Locator)((List)locators).get(i)).getLabel());
				}
			}
			for (int i = 0; i < ((List)arcs).size(); i++)
			{
				if (((Arcs)((List)arcs).get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain") && ((List)labels).contains(((Arcs)((List)arcs).get(i)).getFrom()))
				{
					return 0;
				}
			}
			return 1;
		}

		/// <summary>
		/// Counts arcs between the two locators' labels across every link that contains both
		/// locators, and records each link's role. A total above 1 adds error 61504, whether the
		/// repeats share one link or span several. For example, the same arc in two roles gives a
		/// count of 2 and lists both roles.
		/// </summary>
		public virtual void chkDuplicateCalculationRelationShip(Locator frmlocator, Locator tolocator, List extendedLinks, TreeMap localErrorHash)
		{
			int duplicateCount = 0;
			HashSet roles = new HashSet();
			for (int i = 0; i < extendedLinks.size(); i++)
			{
				ArrayList arrLocators = ((ExtendedLink)extendedLinks.get(i)).getArrLocators();
				ArrayList arrArcs = ((ExtendedLink)extendedLinks.get(i)).getArrArcs();
				if (((List)arrLocators).contains(frmlocator) && ((List)arrLocators).contains(tolocator))
				{
					// The labels come from the elements in this link that equal the given
					// locators, found by indexOf.
					string fromLabel = ((Locator)((List)arrLocators).get(((List)arrLocators).indexOf(frmlocator))).getLabel();
					string toLabel = ((Locator)((List)arrLocators).get(((List)arrLocators).indexOf(tolocator))).getLabel();
					for (int j = 0; j < ((List)arrArcs).size(); j++)
					{
						Arcs arcs = (Arcs)((List)arrArcs).get(j);
						if (arcs.getFrom().Equals(fromLabel) && arcs.getTo().Equals(toLabel))
						{
							duplicateCount++;
							((Set)roles).add(((ExtendedLink)extendedLinks.get(i)).getRole());
						}
					}
				}
			}
			if (duplicateCount > 1)
			{
				// The role set is printed with HashSet's string form, so the roles have no fixed
				// order.
				ErrorModel.addErrorCode("61504", localErrorHash, new StringBuilder("from: ").append(frmlocator.getLabel()).append(" to: ").append(tolocator.getLabel()).append(" extendedLink : ").append(roles).append("!!").append(tolocator.getLinenumber()).toString());
			}
		}
	}
}
