/*
 * Runs XBRL Dimensions checks over parsed taxonomy data: arcs, locators, extended links and schema
 * elements from the dao package, plus instance contexts and facts. Schema, linkbase and instance
 * data come from the shared localDAO field, and the other inputs come in as arguments. The check
 * methods return 0 or 1, and the meaning of 1 differs from method to method. Recursive helpers
 * walk from→to arc chains to collect descendant labels, build hypercube trees, find a member's
 * parent or dimension, and detect short cycles. findelement adds to the shared cnt field, which
 * nothing in this class resets between runs.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using org.apache.commons.lang;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator
	{
		/// <summary>
		/// One static logger for the class. Several checks log their entry and exit at INFO level.
		/// </summary>
		private static Logger ArcsValidatorLogger = Logger.getLogger(typeof(ArcsValidator).FullName);

		/// <summary>
		/// Counter raised by findelement. It is only ever incremented here, so a caller must zero
		/// it before counting and read it afterwards.
		/// </summary>
		private int cnt;

		/// <summary>
		/// Holds the loaded schema documents, linkbase documents and instance document. It must be
		/// set before chkDimensionItemType, chkDimensionItemTypeTarget, chkPreferredLabel or
		/// USGAAPchkRelationship run, because they dereference it without a null check.
		/// </summary>
		private LocalDAO localDAO;

		/// <summary>
		/// fileName is an href such as "dir/a.xsd#p_Axis". It is split at '#' into the schema file
		/// name "a.xsd" and the element id "p_Axis". The element's substitution group is then
		/// tested against itemType, and can be followed one level up its head. The result is
		/// inverted: 0 means the element matched and 1 means it did not, including when the schema
		/// or element is not found. An href without '#' makes Substring(0, -1) throw.
		/// </summary>
		public virtual int chkDimensionItemType(string fileName, string prefix, string itemType)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");
			string schemaName = fileName.Substring(0, fileName.IndexOf('#'));
			// '/' is tested first, so a path that mixes separators keeps only the part after its
			// last '/'.
			if (schemaName.Contains("/"))
			{
				schemaName = schemaName.Substring(schemaName.LastIndexOf('/') + 1);
			}
			else
			{
				if (schemaName.Contains("\\"))
				{
					schemaName = schemaName.Substring(schemaName.LastIndexOf('\\') + 1);
				}
			}
			string elementName = fileName.Substring(fileName.IndexOf('#') + 1);
			int found = 0;
			// indexOf finds the stored document that equals a probe built from the bare file name.
			int index = this.localDAO.getArrSchemaDocument().indexOf(new SchemaDocument(schemaName));
			if (index != -1 && ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(index)).getArrXsdElement().size() > 0)
			{
				java.util.List elements = ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(index)).getArrXsdElement();
				// The id is XML-unescaped before the lookup, so an href holding "a&amp;b" is
				// looked up as "a&b".
				index = elements.indexOf(new XsdElement(StringEscapeUtils.unescapeXml(elementName)));
				if (index != -1)
				{
					XsdElement xsdElement = (XsdElement)elements.get(index);
					if (xsdElement != null)
					{
						string substitutionGroup = xsdElement.getSubstitutionGroup();
						// A direct match accepts both the bare group name and the xbrldt-qualified
						// form, whatever the prefix is.
						if (substitutionGroup.Equals("xbrldt:" + itemType) || substitutionGroup.Equals(itemType))
						{
							found = 1;
						}
						else if (!prefix.Equals(""))
						{
							if (substitutionGroup.Equals(prefix + ":" + itemType))
							{
								found = 1;
							}
							else if (!substitutionGroup.Equals("xbrli:item") && !substitutionGroup.Equals("xbrli:tuple") && !substitutionGroup.Equals("xbrldt:dimensionItem") && !substitutionGroup.Equals("xbrldt:hypercubeItem"))
							{
								// Any group other than the four base groups names another element.
								// Replacing ':' with '_' turns that QName into the element's id,
								// so "p:BaseAxis" becomes "p_BaseAxis". Only one level of head is
								// followed. If the head is not in this schema, the original group
								// name is kept and tested again.
								int headIndex = elements.indexOf(new XsdElement(substitutionGroup.Replace(":", "_")));
								substitutionGroup = headIndex != -1 ? ((XsdElement)elements.get(headIndex)).getSubstitutionGroup() : substitutionGroup;
								// With a prefix, the head's group must be prefix:itemType or the
								// bare itemType. The xbrldt form is not tried at this level.
								if (substitutionGroup.Equals(prefix + ":" + itemType) || substitutionGroup.Equals(itemType))
								{
									found = 1;
								}
							}
						}
						else if (!substitutionGroup.Equals("xbrli:item") && !substitutionGroup.Equals("xbrli:tuple") && !substitutionGroup.Equals("xbrldt:dimensionItem") && !substitutionGroup.Equals("xbrldt:hypercubeItem"))
						{
							int headIndex = elements.indexOf(new XsdElement(substitutionGroup.Replace(":", "_")));
							substitutionGroup = headIndex != -1 ? ((XsdElement)elements.get(headIndex)).getSubstitutionGroup() : substitutionGroup;
							// Without a prefix, the head's group is tested only against the
							// xbrldt-qualified and bare forms.
							if (substitutionGroup.Equals("xbrldt:" + itemType) || substitutionGroup.Equals(itemType))
							{
								found = 1;
							}
						}
					}
				}
			}
			if (found == 0)
			{
				ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Splits the href the same way as chkDimensionItemType, with the same 0-when-matched,
		/// 1-otherwise result. It differs in three ways: the element id is used without unescaping,
		/// no substitution-group head is followed, and with a non-empty prefix it also accepts any
		/// element whose type ends in ":domainItemType".
		/// </summary>
		private int chkDimensionItemTypeTarget(string fileName, string prefix, string itemType)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");
			string schemaName = fileName.Substring(0, fileName.IndexOf('#'));
			if (schemaName.Contains("/"))
			{
				schemaName = schemaName.Substring(schemaName.LastIndexOf('/') + 1);
			}
			else
			{
				if (schemaName.Contains("\\"))
				{
					schemaName = schemaName.Substring(schemaName.LastIndexOf('\\') + 1);
				}
			}
			string elementName = fileName.Substring(fileName.IndexOf('#') + 1);
			int found = 0;
			int index = this.localDAO.getArrSchemaDocument().indexOf(new SchemaDocument(schemaName));
			if (index != -1 && ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(index)).getArrXsdElement().size() > 0)
			{
				java.util.List elements = ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(index)).getArrXsdElement();
				// The raw id is used, so an id still holding XML entities finds only elements
				// stored under that escaped form.
				index = elements.indexOf(new XsdElement(elementName));
				if (index != -1)
				{
					XsdElement xsdElement = (XsdElement)elements.get(index);
					if (xsdElement != null)
					{
						string substitutionGroup = xsdElement.getSubstitutionGroup();
						if (substitutionGroup.Equals("xbrldt:" + itemType) || substitutionGroup.Equals(itemType))
						{
							found = 1;
						}
						else if (!prefix.Equals("") && (substitutionGroup.Equals(prefix + ":" + itemType) || xsdElement.getType().EndsWith(":domainItemType", StringComparison.Ordinal)))
						{
							// The type suffix test is ordinal, so it is case-sensitive. Any prefix
							// before ":domainItemType" is accepted.
							found = 1;
						}
					}
				}
			}
			if (found == 0)
			{
				ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Adds to roleList every extended-link role reachable from ar's target role. It does this
		/// by following domain-member arcs that carry their own target role. roleList also serves
		/// as the visited set, so a role already present is not entered again and cyclic target
		/// roles end the recursion. Every link sharing a role is scanned, not just the first.
		/// extendedLink is only passed down unchanged.
		/// </summary>
		public virtual void getTargetArcs(Arcs ar, ExtendedLink extendedLink, java.util.List arrExtendedLinks, java.util.HashSet roleList)
		{
			for (int i = 0; i < arrExtendedLinks.size(); i++)
			{
				if (ar.getTargetRole().Equals(((ExtendedLink)arrExtendedLinks.get(i)).getRole()))
				{
					roleList.add(((ExtendedLink)arrExtendedLinks.get(i)).getRole());
					for (int j = 0; j < ((ExtendedLink)arrExtendedLinks.get(i)).getArrArcs().size(); j++)
					{
						// Only a domain-member arc with a non-empty target role that has not been
						// visited yet leads to a further role.
						if (!((Arcs)((ExtendedLink)arrExtendedLinks.get(i)).getArrArcs().get(j)).getTargetRole().Equals("") && ((Arcs)((ExtendedLink)arrExtendedLinks.get(i)).getArrArcs().get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member") && !roleList.contains(((Arcs)((ExtendedLink)arrExtendedLinks.get(i)).getArrArcs().get(j)).getTargetRole()))
						{
							this.getTargetArcs((Arcs)((ExtendedLink)arrExtendedLinks.get(i)).getArrArcs().get(j), extendedLink, arrExtendedLinks, roleList);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks the nested hyperCubes sets depth-first. cnt is raised once for every node, at any
		/// depth, whose value equals hyperCube's value. For example, if "p_Dim" appears once at the
		/// top level and once in a grandchild set, cnt grows by 2.
		/// </summary>
		public virtual void findelement(HyperCube hyperCube, java.util.HashSet hyperCubes)
		{
			java.util.Iterator iterator = hyperCubes.iterator();
			while (iterator.hasNext())
			{
				HyperCube childCube = (HyperCube)iterator.next();
				if (hyperCube.getValue().Equals(childCube.getValue()))
				{
					this.cnt++;
				}
				this.findelement(hyperCube, childCube.getChild());
			}
		}

		/// <summary>
		/// Builds a tree under hyperCube for the given dimension. Every arc that starts at the
		/// dimension's locator and is not prohibited adds a child node for the arc's target, built
		/// by recursion. The recursion uses the arc list from getArcList when the arc has a target
		/// role, and otherwise the same arcList. Target ids of arcs marked usable="false" are
		/// appended to unusableList. The single locator probe is reused: its label and href are
		/// overwritten before each lookup.
		/// </summary>
		public virtual HyperCube getAllChildHypercube(java.util.List unusableList, HyperCube hyperCube, java.util.List locatorList, java.util.List arcList, string dimension)
		{
			Locator locator = new Locator();
			Locator targetLocator = null;
			string dimensionHref = null;
			string href;
			// A QName dimension such as "p:Dim" becomes the id form "p_Dim" so it can be compared
			// with the end of locator hrefs.
			if (dimension.Contains(":"))
			{
				href = dimension.Replace(":", "_");
			}
			else
			{
				href = dimension;
			}
			locator.setHref(href);
			hyperCube.setValue(href);
			if (locatorList.contains(locator))
			{
				// If no locator equals the probe, dimensionHref stays null. EndsWith(null) then
				// throws for every arc, the catch skips each one, and the node stays a leaf.
				dimensionHref = ((Locator)locatorList.get(locatorList.indexOf(locator))).getHref();
			}
			for (int i = 0; i < arcList.size(); i++)
			{
				locator.setLabel(((Arcs)arcList.get(i)).getFrom());
				locator.setHref(((Arcs)arcList.get(i)).getFrom());
				try
				{
					// The from-locator is found by setting both the probe's label and href to the
					// arc's from value. An unmatched label gives indexOf -1, get(-1) throws, and
					// the arc is skipped.
					if (((Locator)locatorList.get(locatorList.indexOf(locator))).getHref().EndsWith(dimensionHref, StringComparison.Ordinal) && !((Arcs)arcList.get(i)).getUse().Equals("prohibited"))
					{
						locator.setHref(((Arcs)arcList.get(i)).getTo());
						locator.setLabel(((Arcs)arcList.get(i)).getTo());
						if (locatorList.contains(locator))
						{
							targetLocator = (Locator)locatorList.get(locatorList.indexOf(locator));
							if (((Arcs)arcList.get(i)).getUsable().Equals("false"))
							{
								// Only the part after '#' is recorded, so "a.xsd#p_Mem" adds
								// "p_Mem".
								unusableList.add(targetLocator.getHref().Substring(targetLocator.getHref().LastIndexOf('#') + 1));
							}
						}
						if (!((Arcs)arcList.get(i)).getTargetRole().Equals(""))
						{
							java.util.List extendedArc = this.getArcList(((Arcs)arcList.get(i)).getTargetRole(), locatorList, targetLocator.getHref().Substring(targetLocator.getHref().LastIndexOf('#') + 1));
							hyperCube.getChild().add(this.getAllChildHypercube(unusableList, new HyperCube(), locatorList, extendedArc, targetLocator.getHref().Substring(targetLocator.getHref().LastIndexOf('#') + 1)));
						}
						else
						{
							hyperCube.getChild().add(this.getAllChildHypercube(unusableList, new HyperCube(), locatorList, arcList, targetLocator.getHref().Substring(targetLocator.getHref().LastIndexOf('#') + 1)));
						}
					}
				}
				catch (Exception)
				{
					// Arcs whose locators cannot be resolved are skipped.
				}
			}
			return hyperCube;
		}

		/// <summary>
		/// labelList holds the locator labels of the current node, and is overwritten as the walk
		/// climbs. A dimension-domain arc ending at one of those labels stops the walk and returns
		/// its from-locator's href. A domain-member arc ending there moves up to its source. The
		/// walk takes every label whose locator shares the parent's href, because one concept may
		/// have several locators, and recurses. It returns null when no arc reaches the labels. The
		/// last three parameters are only passed down unchanged.
		/// </summary>
		public virtual string getParent(java.util.List labelList, java.util.List arcsList, java.util.List locators, ExtendedLink extendedLink, java.util.List arExtendedLinks, java.util.HashSet roleList)
		{
			Locator locator = new Locator();
			Locator parentLocator = new Locator();
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (labelList.contains(((Arcs)arcsList.get(i)).getTo()) && ((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
				{
					locator.setLabel(((Arcs)arcsList.get(i)).getFrom());
					if (locators.contains(locator))
					{
						return ((Locator)locators.get(locators.indexOf(locator))).getHref();
					}
				}
				else if (labelList.contains(((Arcs)arcsList.get(i)).getTo()) && ((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
				{
					locator.setLabel(((Arcs)arcsList.get(i)).getFrom());
					labelList.clear();
					// The parent label must have a locator. Otherwise indexOf returns -1 and
					// get(-1) throws.
					parentLocator.setHref(((Locator)locators.get(locators.indexOf(locator))).getHref());
					for (int j = 0; j < locators.size(); j++)
					{
						if (parentLocator.getHref().Equals(((Locator)locators.get(j)).getHref()))
						{
							labelList.add(((Locator)locators.get(j)).getLabel());
						}
					}
					return this.getParent(labelList, arcsList, locators, extendedLink, arExtendedLinks, roleList);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the from label of the first dimension-domain arc ending at fromDomain, or at the
		/// domain that fromDomain is a member of, otherwise the dimension argument.
		/// </summary>
		public virtual string getDimension(string fromDomain, ExtendedLink extendedLink, string dimension, java.util.List arcsList)
		{
			// The first matching arc in list order wins, and each domain-member hop rescans the
			// list from the start. For example, with arcs Dim→Dom (dimension-domain) and Dom→Mem
			// (domain-member), a call for "Mem" recurses with "Dom" and returns "Dim".
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (((Arcs)arcsList.get(i)).getTo().Equals(fromDomain) && ((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
				{
					return ((Arcs)arcsList.get(i)).getFrom();
				}
				if (((Arcs)arcsList.get(i)).getTo().Equals(fromDomain) && ((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
				{
					return this.getDimension(((Arcs)arcsList.get(i)).getFrom(), extendedLink, dimension, arcsList);
				}
			}
			return dimension;
		}

		/// <summary>
		/// Gathers, depth-first, every label reachable from label through from→to arcs of any
		/// arcrole. childElement is both the result and the visited set, so a label reached twice
		/// is added once and cycles end the recursion. arrLocator is only passed down unchanged.
		/// </summary>
		public virtual void getChildElementXBRL(string label, java.util.List arrLocator, java.util.List arrArcs, java.util.List childElement)
		{
			for (int i = 0; i < arrArcs.size(); i++)
			{
				if (label.Equals(((Arcs)arrArcs.get(i)).getFrom()) && !childElement.contains(((Arcs)arrArcs.get(i)).getTo()))
				{
					childElement.add(((Arcs)arrArcs.get(i)).getTo());
					this.getChildElementXBRL(((Arcs)arrArcs.get(i)).getTo(), arrLocator, arrArcs, childElement);
				}
			}
		}

		/// <summary>
		/// Starts the cycle search with a fresh visited flag per arc index. If flag is already
		/// true, the result is true without any scan.
		/// </summary>
		public virtual bool isDirectedCycle(Arcs ar, java.util.List arcsList, java.util.List locatorList, bool flag)
		{
			return this.isDirectedCycle(ar, arcsList, locatorList, flag, new bool[arcsList.size()]);
		}

		/// <summary>
		/// Scans for arcs that start where ar ends. A domain-member successor whose target is ar's
		/// source sets cycle; for example, A→B followed by B→A returns true. The first successor
		/// that does not lead straight back is marked visited and followed instead, and its result
		/// is returned. So only one path, in list order, is explored past each arc, and reaching an
		/// already visited successor returns the current result.
		/// </summary>
		private bool isDirectedCycle(Arcs ar, java.util.List arcsList, java.util.List locatorList, bool flag, bool[] visited)
		{
			bool cycle = flag;
			if (cycle)
			{
				return cycle;
			}
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (ar.getTo().Equals(((Arcs)arcsList.get(i)).getFrom()))
				{
					if (ar.getFrom().Equals(((Arcs)arcsList.get(i)).getTo()) && ((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
					{
						cycle = true;
					}
					else
					{
						if (visited[i])
						{
							return cycle;
						}
						visited[i] = true;
						return this.isDirectedCycle((Arcs)arcsList.get(i), arcsList, locatorList, cycle, visited);
					}
				}
			}
			return cycle;
		}

		/// <summary>
		/// Returns the targets of every arc whose source is in fromList, one level deep. Duplicates
		/// are kept, in arc order.
		/// </summary>
		private java.util.List getLabelList(java.util.List fromList, java.util.List arcsList)
		{
			java.util.ArrayList labels = new java.util.ArrayList();
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (fromList.contains(((Arcs)arcsList.get(i)).getFrom()))
				{
					labels.add(((Arcs)arcsList.get(i)).getTo());
				}
			}
			return labels;
		}
		/// <summary>
		/// Single-label form: returns the targets of the arcs that start at label, in arc order.
		/// chkPreferredLabel uses it to reach the label resources of a locator.
		/// </summary>
		private java.util.List getLabelList(string label, java.util.List arcsList)
		{
			java.util.List result = new java.util.ArrayList();
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (Equals(label, ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getFrom()))
				{
					result.add(((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getTo());
				}
			}
			return result;
		}

		/// <summary>
		/// Recursive descendant collection like getChildElementXBRL, but over the arcs of one
		/// extended link. Since s is fixed at 0, the test only asks whether the link has any
		/// locators. With none, childElement is returned unchanged and no arc is read.
		/// </summary>
		public virtual java.util.ArrayList getChildElement1(string label, com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink, java.util.ArrayList childElement)
		{
			java.util.ArrayList locators = extendedLink.getArrLocators();
			int s = 0;
			if (s < locators.size())
			{
				java.util.ArrayList arcs = extendedLink.getArrArcs();
				for (int i = 0; i < arcs.size(); i++)
				{
					if (Equals(label, ((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(i)).getFrom()) && !childElement.contains(((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(i)).getTo()))
					{
						childElement.add(((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(i)).getTo());
						getChildElement1(((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(i)).getTo(), extendedLink, childElement);
					}
				}
				return childElement;
			}
			return childElement;
		}

		/* This method checks if there exists anArc, such that Current Arcs's getTo value matches with requested Arc's getTo & requested Arc's getfrom does not match current Arc's getfrom and arcrole matches with concatenated value */
		public virtual int chkUSGAAPCyclesAllowed(com.brarozo.xbrl.validator.dao.Arcs rt, com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink)
		{
			// Returns 1 as soon as another dimension-domain arc from a different source points to
			// the same target as rt, so a domain shared by two dimensions gives 1. rt's own
			// arcrole is not checked.
			java.util.ArrayList arcs = extendedLink.getArrArcs();
			for (int i = 0; i < arcs.size(); i++)
			{
				if (Equals(rt.getTo(), ((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(i)).getTo()) && !Equals(rt.getFrom(), ((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(i)).getFrom()) && Equals(((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(i)).getArcRole(), "http://xbrl.org/int/dim/arcrole/dimension-domain"))
				{
					return 1;
				}
			}
			return 0;
		}

		/* This method check for PreferedLabel,
		 * Step 1. it finds the href of the locator of the arc's @xlink:to value,
		 * Step 2. in every labelLink it finds the locator with that href and the label arcs starting from it,
		 * Step 3. it checks whether a label resource reached by those arcs has the preferedLabel as its role, if none is found it returns 1 */
		public virtual int chkPreferredLabel(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkPreferredLabel, with arcs and LinkBaseDocument as parameter, of ArcsValidator.");
			// The probe carries the arc's to label. It is reused later with its href replaced,
			// while the label stays the same.
			com.brarozo.xbrl.validator.dao.Locator toLocator = new com.brarozo.xbrl.validator.dao.Locator(ar.getTo());
			string prefLabel = ar.getPreferedLabel();
			java.util.List arrLinkBaseDocs = localDAO.getArrLinkbaseDocument();
			string href = null;
			// An empty preferred label needs no check, so the method returns 0 straight away.
			if (!Equals(prefLabel, ""))
			{
				// The href comes from the first extended link in taxobj that holds a locator equal
				// to the probe. If none does, href stays null and that null is what the later
				// lookups use.
				for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
				{
					int i2 = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(toLocator);
					if (i2 != -1)
					{
						href = ((com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i2)).getHref();
						break;
					}
				}
				for (int i = 0; i < arrLinkBaseDocs.size(); i++)
				{
					for (int j = 0; j < ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) arrLinkBaseDocs.get(i)).getArrExtendedLink().size(); j++)
					{
						// Only extended links whose local name contains "labelLink" are searched
						// for label resources.
						if (((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) arrLinkBaseDocs.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("labelLink"))
						{
							toLocator.setHref(href);
							int i2 = ((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) arrLinkBaseDocs.get(i)).getArrExtendedLink().get(j)).getArrLocators().indexOf(toLocator);

							if (i2 != -1)
							{
								string label = ((com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) arrLinkBaseDocs.get(i)).getArrExtendedLink().get(j)).getArrLocators().get(i2)).getLabel();
								java.util.List labelList = getLabelList(label, ((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) arrLinkBaseDocs.get(i)).getArrExtendedLink().get(j)).getArrArcs());
								for (int k = 0; k < labelList.size(); k++)
								{
									// Each target label is mapped back to an arc through an Arcs
									// probe built from that label. The arc's own to value then
									// names the resource that is checked.
									int i3 = ((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) arrLinkBaseDocs.get(i)).getArrExtendedLink().get(j)).getArrArcs().indexOf(new com.brarozo.xbrl.validator.dao.Arcs((string) labelList.get(k)));
									if (i3 != -1)
									{
										com.brarozo.xbrl.validator.dao.Arcs arc = (com.brarozo.xbrl.validator.dao.Arcs) ((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) arrLinkBaseDocs.get(i)).getArrExtendedLink().get(j)).getArrArcs().get(i3);
										java.util.ArrayList resourceList = ((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) arrLinkBaseDocs.get(i)).getArrExtendedLink().get(j)).getArrResources();
										// i4 is the same on every pass, so it only gates the loop.
										// The match itself is any resource whose label is the
										// arc's target and whose role equals the preferred label.
										// The first such resource returns 0.
										for (int l = 0; l < resourceList.size(); l++)
										{
											int i4 = resourceList.indexOf(new com.brarozo.xbrl.validator.dao.Resources(arc.getTo()));
											if (i4 != -1 && Equals(((com.brarozo.xbrl.validator.dao.Resources) resourceList.get(l)).getLabel(), arc.getTo()) && Equals(((com.brarozo.xbrl.validator.dao.Resources) resourceList.get(l)).getRole(), prefLabel))
											{
												return 0;
											}
										}
									}
								}
							}
						}
					}
				}
				// No resource carried the preferred label's role, so the result is 1. This path
				// returns before the exit log line.
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPreferredLabel, with arcs and LinkBaseDocument as parameter, of ArcsValidator.");
			return 0;
		}

		/* This method checks for attribute="defaultValue=  " is used in the Instance.*/
		public virtual int chkDefaultValueUsedInInstance(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj, com.brarozo.xbrl.validator.dao.InstanceDocument insobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkDefaultValueUsedInInstance, with arcs, LinkBaseDocument and InstanceDocument parameter, of ArcsValidator.");
			// A probe carrying the arc's to label, which is the default member's locator label.
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getTo());
			// Without an instance nothing can use the default, so the result is 0.
			if (insobj != null)
			{
				string href = "";
				for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
				{
					int i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
					if (i != -1)
					{
						com.brarozo.xbrl.validator.dao.Locator locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
						href = locator1.getHref();
						break;
					}
				}
				java.util.List arrContext = insobj.getArrContext();
				// The id is the href part after '#', so "a.xsd#p_Mem" gives "p_Mem". An href
				// without '#' is used whole.
				string id = href.Substring(href.IndexOf('#') + 1);
				for (int i = 0; i < arrContext.size(); i++)
				{
					java.util.List dimensionTextContent = ((com.brarozo.xbrl.validator.dao.Context) arrContext.get(i)).getDimensiontextContent(((com.brarozo.xbrl.validator.dao.Context) arrContext.get(i)).getSegm(), ((com.brarozo.xbrl.validator.dao.Context) arrContext.get(i)).getEntity());
					for (int j = 0; j < dimensionTextContent.size(); j++)
					{
						// Dimension text in the instance is a QName, so ':' is replaced with '_'
						// to compare with locator ids: "p:Mem" matches "p_Mem". The first context
						// that names the default member returns 1.
						string strdim = ((string) dimensionTextContent.get(j)).Replace(':', '_');
						if (Equals(id, strdim))
						{
							return 1;
						}
					}
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkDefaultValueUsedInInstance, with arcs, LinkBaseDocument and InstanceDocument parameter, of ArcsValidator.");
			return 0;
		}
		/* This method as per the XBRL Dimensional Specification, We can have at most one default for each dimension use Arc*/
		public virtual int chkTooManyDefaultMembers(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			int i2 = 0;
			java.util.List arrSource = new java.util.ArrayList();

			java.util.ArrayList arrLocators = new java.util.ArrayList();
			java.util.ArrayList arrArcs = new java.util.ArrayList();
			// Locators and arcs from all of the linkbase's extended links are pooled, so default
			// arcs are counted across links.
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				arrLocators.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(i)).getArrLocators());
				arrArcs.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(i)).getArrArcs());
			}
			for (int i = 0; i < arrArcs.size(); i++)
			{
				if (Equals(((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(i)).getArcRole(), "http://xbrl.org/int/dim/arcrole/dimension-default"))
				{
					for (int j = 0; j < arrLocators.size(); j++)
					{
						// For each dimension-default arc from the same source as ar, only the
						// first locator whose label equals the arc's target and is not yet
						// recorded is counted.
						if (Equals(ar.getFrom(), ((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(i)).getFrom()) && Equals(((com.brarozo.xbrl.validator.dao.Locator) arrLocators.get(j)).getLabel(), ((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(i)).getTo()) && !arrSource.contains(((com.brarozo.xbrl.validator.dao.Locator) arrLocators.get(j)).getLabel()))
						{
							arrSource.add(((com.brarozo.xbrl.validator.dao.Locator) arrLocators.get(j)).getLabel());
							i2++;
							break;
						}
					}
					// i2 and arrSource grow together, so both tests agree. For example, Dim→DefA
					// and Dim→DefB return 1 once the second is seen. Distinct labels are counted,
					// not distinct hrefs.
					if (i2 > 1 || arrSource.size() > 1)
					{
						ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, from if condition of ArcsValidator.");
						return 1;
					}
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}

		/* This method returns 1 if the source of the arc is found among the domain members of a dimension of the hypercube the arc points to. */
		public virtual int chkPrimaryItemPolymorphism(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkPrimaryItemPolymorphism, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			java.util.ArrayList arrArcs = new java.util.ArrayList();
			// Arcs from every extended link of taxobj are pooled into one list.
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				arrArcs.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(i)).getArrArcs());
			}
			for (int i = 0; i < arrArcs.size(); i++)
			{
				// Starts from hypercube-dimension arcs whose source is the hypercube that ar
				// points to.
				if (Equals(((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(i)).getArcRole(), "http://xbrl.org/int/dim/arcrole/hypercube-dimension") && Equals(((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(i)).getFrom(), ar.getTo()))
				{
					string targetArcValue = ((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(i)).getTo();
					for (int j = 0; j < arrArcs.size(); j++)
					{
						if (Equals(((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(j)).getArcRole(), "http://xbrl.org/int/dim/arcrole/dimension-domain") && Equals(((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(j)).getFrom(), targetArcValue))
						{
							string parent = ((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(j)).getTo();
							java.util.ArrayList childElement = new java.util.ArrayList();
							// The member chain is walked in a single pass. An arc joins only if
							// its source is the most recently added member, so a chain is followed
							// only as far as its arcs appear in list order. For example, with
							// hc→Dim, Dim→Dom, Dom→M1 and M1→M2 in that order, an ar from M2
							// returns 1. The domain itself is never added to the collected list.
							for (int k = 0; k < arrArcs.size(); k++)
							{
								if (Equals(((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(k)).getArcRole(), "http://xbrl.org/int/dim/arcrole/domain-member") && Equals(((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(k)).getFrom(), parent))
								{
									childElement.add(((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(k)).getTo());
									parent = ((com.brarozo.xbrl.validator.dao.Arcs) arrArcs.get(k)).getTo();
								}
								for (int l = 0; l < childElement.size(); l++)
								{
									if (Equals((string) childElement.get(l), ar.getFrom()))
									{
										return 1;
									}
								}
							}
						}
					}
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPrimaryItemPolymorphism, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}

		/* This method is used to check rules for the arc attributes based on the arc role.*/
		public virtual int USGAAPchkRelationship(string role, com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink)
		{
			// Returns 1 when both of ar's concepts appear as instance facts but no presentation
			// arc targets a locator of either one. It returns 0 when such an arc is found, or when
			// the instance lacks either concept.
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchkRelationship, with arcs,String and Arcs parameters,  of ArcsValidator.");
			int flag = 0;
			string element1 = "";
			string element2 = "";
			int from = 0;
			int to = 0;
			int from1 = 0;
			int to1 = 0;
			java.util.ArrayList childElement = new java.util.ArrayList();
			java.util.ArrayList locators = extendedLink.getArrLocators();
			for (int i = 0; i < locators.size(); i++)
			{
				string href = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref();
				string id = href.Substring(href.IndexOf('#') + 1);
				string label = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getLabel();
				// Because this is an else-if, a locator matching ar's source is not also tested as
				// its target. The scan stops once both ids are known.
				if (Equals(label, ar.getFrom()))
				{
					element1 = id;
				}
				else if (Equals(label, ar.getTo()))
				{
					element2 = id;
				}
				if (!Equals(element1, "") && !Equals(element2, ""))
				{
					break;
				}
			}
			// The instance document must be set. Only its element list may be null, and in that
			// case the result is 0.
			java.util.List arrInstances = localDAO.getInstanceDocument().getArrElement();
			if (arrInstances != null)
			{
				for (int i = 0; i < arrInstances.size(); i++)
				{
					// Fact names are QNames, so ':' is replaced with '_' to compare them with
					// locator ids.
					string id = ((com.brarozo.xbrl.validator.dao.InsElement) arrInstances.get(i)).getLocalName().Replace(':', '_');
					if (Equals(id, element1))
					{
						from1 = 1;
					}
					else if (Equals(id, element2))
					{
						to1 = 1;
					}
					// This is checked inside the fact loop, so the presentation search runs at the
					// fact where the second concept first appears, and its result is returned
					// there.
					if (from1 != 0 && to1 != 0)
					{
						for (int j = 0; j < localDAO.getArrLinkbaseDocument().size(); j++)
						{
							java.util.ArrayList extendedLinks = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(j)).getArrExtendedLink();
							for (int k = 0; k < extendedLinks.size(); k++)
							{
								// The from and to flags and the childElement labels persist across
								// presentation links. Concepts found in different links can
								// therefore together meet the from-and-to condition.
								if (((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(k)).getLocalName().Contains("presentationLink"))
								{
									java.util.ArrayList arcs = ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(k)).getArrArcs();
									java.util.ArrayList locs = ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(k)).getArrLocators();
									for (int l = 0; l < locs.size(); l++)
									{
										string href = ((com.brarozo.xbrl.validator.dao.Locator) locs.get(l)).getHref();
										string id1 = href.Substring(href.IndexOf('#') + 1);
										if (Equals(id1, element1))
										{
											from = 1;
											childElement.add(((com.brarozo.xbrl.validator.dao.Locator) locs.get(l)).getLabel());
										}
										if (Equals(id1, element2))
										{
											to = 1;
											childElement.add(((com.brarozo.xbrl.validator.dao.Locator) locs.get(l)).getLabel());
										}
									}
									if (from != 0 && to != 0)
									{
										for (int l = 0; l < arcs.size(); l++)
										{
											if (childElement.contains(((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(l)).getTo()))
											{
												flag = 1;
											}
										}
									}
								}
								// flag is tested after every extended link, so the return happens
								// at the first link after any match.
								if (flag != 0)
								{
									ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkRelationship, with arcs,String and Arcs parameters,  of ArcsValidator, return 0");
									return 0;
								}
							}
						}
						ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkRelationship, with arcs,String and Arcs parameters, from first of ArcsValidator, return 1");
						return 1;
					}
				}
			}
			return 0;
		}

		/* This method is used to check the duplicacy of the child element. */
		public virtual int chkUSGAAPAxisElementinPositiveHC(com.brarozo.xbrl.validator.dao.Arcs ar, java.util.List arcsList)
		{
			// Applies only when chkelementfornotAll reports true for ar's source with the notAll
			// arcrole. Otherwise the result is 0.
			if (chkelementfornotAll(ar.getFrom(), arcsList, "http://xbrl.org/int/dim/arcrole/notAll"))
			{
				for (int i = 0; i < arcsList.size(); i++)
				{
					// The result is 0 if another source has an arc with the same target and
					// arcrole, and chkelementfornotAll reports true for that source with the all
					// arcrole.
					if (!Equals(ar.getFrom(), ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getFrom()) && Equals(ar.getTo(), ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getTo()) && Equals(ar.getArcRole(), ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getArcRole()) && chkelementfornotAll(((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getFrom(), arcsList, "http://xbrl.org/int/dim/arcrole/all"))
					{
						return 0;
					}
				}
				return 1;
			}
			return 0;
		}

		/* This method checks that the extended link named by the targetRole of the arc continues the dimensional relationship chain from the arc's target. */
		public virtual int chkUSGAAPTargetRole(com.brarozo.xbrl.validator.dao.Arcs ar, java.util.List extendedLinkList)
		{
			// Only the first extended link whose role equals ar's target role is checked. The
			// result is 0 if no link has that role. Within the link, an arc starting at ar's
			// target must carry the allowed next arcrole: all or notAll → hypercube-dimension,
			// hypercube-dimension → dimension-domain, dimension-domain → domain-member, and
			// domain-member → domain-member. If no such arc is found, the result is 1.
			string arcRole = ar.getArcRole();
			for (int i = 0; i < extendedLinkList.size(); i++)
			{
				if (Equals(ar.getTargetRole(), ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinkList.get(i)).getRole()))
				{
					java.util.ArrayList arcsList = ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinkList.get(i)).getArrArcs();
					for (int j = 0; j < arcsList.size(); j++)
					{
						if (Equals(ar.getTo(), ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(j)).getFrom()))
						{
							string nextArcRole = ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(j)).getArcRole();
							if (Equals(arcRole, "http://xbrl.org/int/dim/arcrole/all") || Equals(arcRole, "http://xbrl.org/int/dim/arcrole/notAll"))
							{
								if (Equals(nextArcRole, "http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
								{
									return 0;
								}
							}
							if (Equals(arcRole, "http://xbrl.org/int/dim/arcrole/hypercube-dimension") && Equals(nextArcRole, "http://xbrl.org/int/dim/arcrole/dimension-domain"))
							{
								return 0;
							}
							if (Equals(arcRole, "http://xbrl.org/int/dim/arcrole/dimension-domain") && Equals(nextArcRole, "http://xbrl.org/int/dim/arcrole/domain-member"))
							{
								return 0;
							}
							if (Equals(arcRole, "http://xbrl.org/int/dim/arcrole/domain-member") && Equals(nextArcRole, "http://xbrl.org/int/dim/arcrole/domain-member"))
							{
								return 0;
							}
						}
					}
					return 1;
				}
			}
			return 0;
		}

		/* This method is used to check that the DimensionDefault is used exactly once for the given label.
		 * */
		public virtual int chkUSGAAPDimensionDefault(string label, com.brarozo.xbrl.validator.dao.LinkbaseDocument linkbaseDocument)
		{
			// Counts dimension-default arcs from label across all extended links of one linkbase.
			// Exactly one gives 0, while zero, or two or more, gives 1. For example, two default
			// arcs from "p_Dim" give 1.
			java.util.ArrayList extendedLinks = linkbaseDocument.getArrExtendedLink();
			int count = 0;
			for (int i = 0; i < extendedLinks.size(); i++)
			{
				java.util.ArrayList arcs = ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(i)).getArrArcs();
				for (int j = 0; j < arcs.size(); j++)
				{
					if (Equals(((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(j)).getArcRole(), "http://xbrl.org/int/dim/arcrole/dimension-default") && Equals(((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(j)).getFrom(), label))
					{
						count++;
					}
				}
			}
			if (count == 1)
			{
				return 0;
			}
			return 1;
		}
	}
}
