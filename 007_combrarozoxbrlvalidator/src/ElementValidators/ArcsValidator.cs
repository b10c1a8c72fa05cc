using System;
using com.brarozo.xbrl.validator.dao;
using org.apache.commons.lang;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator
	{
		private static Logger ArcsValidatorLogger = Logger.getLogger(typeof(ArcsValidator).FullName);

		private int cnt;

		private LocalDAO localDAO;

		public virtual int chkDimensionItemType(string fileName, string prefix, string itemType)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");
			// fileName must have the form "schema#element", for example "dir/a.xsd#x_Y", which
			// gives schema "a.xsd" and element "x_Y". '/' is checked before '\\'. Without '#',
			// Substring throws.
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
				// The element name is XML-unescaped here, but chkDimensionItemTypeTarget looks up
				// the raw name.
				index = elements.indexOf(new XsdElement(StringEscapeUtils.unescapeXml(elementName)));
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
						else if (!prefix.Equals(""))
						{
							if (substitutionGroup.Equals(prefix + ":" + itemType))
							{
								found = 1;
							}
							else if (!substitutionGroup.Equals("xbrli:item") && !substitutionGroup.Equals("xbrli:tuple") && !substitutionGroup.Equals("xbrldt:dimensionItem") && !substitutionGroup.Equals("xbrldt:hypercubeItem"))
							{
								// A substitution group outside the four base groups is looked up
								// in the same schema as a head element, with ':' replaced by '_'
								// as in the element ids. The head's own group is then tested, one
								// level deep only.
								substitutionGroup = ((XsdElement)elements.get(elements.indexOf(new XsdElement(substitutionGroup.Replace(":", "_"))))).getSubstitutionGroup();
								if (substitutionGroup.Equals(prefix + ":" + itemType) || substitutionGroup.Equals(itemType))
								{
									found = 1;
								}
							}
						}
						else if (!substitutionGroup.Equals("xbrli:item") && !substitutionGroup.Equals("xbrli:tuple") && !substitutionGroup.Equals("xbrldt:dimensionItem") && !substitutionGroup.Equals("xbrldt:hypercubeItem"))
						{
							substitutionGroup = ((XsdElement)elements.get(elements.indexOf(new XsdElement(substitutionGroup.Replace(":", "_"))))).getSubstitutionGroup();
							if (substitutionGroup.Equals("xbrldt:" + itemType) || substitutionGroup.Equals(itemType))
							{
								found = 1;
							}
						}
					}
				}
			}
			// Returns 1 when no accepted group matched, including an unknown schema or element,
			// and 0 otherwise.
			if (found == 0)
			{
				ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Unlike chkDimensionItemType, this does no unescaping and no head-element lookup. With a
		/// non-empty prefix, any element whose type ends in ":domainItemType" is accepted.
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
		/// Adds to roleList every role reachable from ar's target role through domain-member arcs
		/// that carry a target role.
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
						if (!((Arcs)((ExtendedLink)arrExtendedLinks.get(i)).getArrArcs().get(j)).getTargetRole().Equals("") && ((Arcs)((ExtendedLink)arrExtendedLinks.get(i)).getArrArcs().get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
						{
							this.getTargetArcs((Arcs)((ExtendedLink)arrExtendedLinks.get(i)).getArrArcs().get(j), extendedLink, arrExtendedLinks, roleList);
						}
					}
				}
			}
		}

		/// <summary>
		/// Counts, depth-first through every child set, the cubes whose value equals hyperCube's.
		/// cnt accumulates across calls and is never reset here.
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
		/// Builds the member tree below dimension and records in unusableList the fragment of each
		/// target reached by an arc with usable="false". Prohibited arcs are ignored. An arc with a
		/// target role switches to that role's arcs for its subtree.
		/// </summary>
		public virtual HyperCube getAllChildHypercube(java.util.List unusableList, HyperCube hyperCube, java.util.List locatorList, java.util.List arcList, string dimension)
		{
			Locator locator = new Locator();
			Locator targetLocator = null;
			string dimensionHref = null;
			string href;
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
			// If dimension has no locator, dimensionHref stays null, and EndsWith(null) throws
			// ArgumentNullException on every arc. The catch below then skips all arcs, so the cube
			// comes back with no children.
			if (locatorList.contains(locator))
			{
				dimensionHref = ((Locator)locatorList.get(locatorList.indexOf(locator))).getHref();
			}
			for (int i = 0; i < arcList.size(); i++)
			{
				// An arc whose from label has no locator makes get(-1) throw, and the catch below
				// skips that arc.
				locator.setLabel(((Arcs)arcList.get(i)).getFrom());
				locator.setHref(((Arcs)arcList.get(i)).getFrom());
				try
				{
					if (((Locator)locatorList.get(locatorList.indexOf(locator))).getHref().EndsWith(dimensionHref, StringComparison.Ordinal) && !((Arcs)arcList.get(i)).getUse().Equals("prohibited"))
					{
						locator.setHref(((Arcs)arcList.get(i)).getTo());
						locator.setLabel(((Arcs)arcList.get(i)).getTo());
						if (locatorList.contains(locator))
						{
							targetLocator = (Locator)locatorList.get(locatorList.indexOf(locator));
							if (((Arcs)arcList.get(i)).getUsable().Equals("false"))
							{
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
		/// Walks up from the labels in labelList. A dimension-domain arc ending at one of them
		/// returns the dimension's href. A domain-member arc refills labelList in place with every
		/// label whose locator shares the parent's href, then recurses. Returns null when no arc
		/// matches.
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
					// A concept can have several locators, so every label that shares the parent's
					// href is collected.
					labelList.clear();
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
		/// Returns the from label of the first dimension-domain arc ending at fromDomain, otherwise
		/// the dimension argument.
		/// </summary>
		public virtual string getDimension(string fromDomain, ExtendedLink extendedLink, string dimension, java.util.List arcsList)
		{
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (((Arcs)arcsList.get(i)).getTo().Equals(fromDomain) && ((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
				{
					return ((Arcs)arcsList.get(i)).getFrom();
				}
				if (((Arcs)arcsList.get(i)).getTo().Equals(fromDomain) && ((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
				{
					this.getDimension(((Arcs)arcsList.get(i)).getFrom(), extendedLink, dimension, arcsList);
				}
			}
			return dimension;
		}

		/// <summary>
		/// childElement also serves as the visited set, so repeated labels and cycles are not
		/// walked twice.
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
		/// If flag is already true it is returned unchanged. The walk follows the first arc leaving
		/// ar's target. A cycle is reported when an arc from ar.to back to ar.from has the
		/// domain-member role.
		/// </summary>
		public virtual bool isDirectedCycle(Arcs ar, java.util.List arcsList, java.util.List locatorList, bool flag)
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
						return this.isDirectedCycle((Arcs)arcsList.get(i), arcsList, locatorList, cycle);
					}
				}
			}
			return cycle;
		}

		/// <summary>
		/// Returns the to labels of arcs whose from label is in fromList, in arc order, with
		/// duplicates kept.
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
	}
}
