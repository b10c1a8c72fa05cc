/*
 * Validates arcs in dimensional linkbases by resolving each arc's from or to label to a locator in
 * a LinkbaseDocument's extended links and then inspecting the element that the locator's
 * "schema#element" href points to. The element is found in the schema documents held by localDAO,
 * which these methods only read, and is judged by its substitution group or typedDomainRef. Other
 * checks test an arc's closed and cyclesAllowed attribute text directly. One check records error
 * codes into a caller-supplied map. Every other check returns an int code whose meaning is set by
 * each method.
 */
using ikvm.extensions;
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator : java.lang.Object
	{
		/// <summary>
		/// Decides whether the element named by a "schema#element" href is in the substitution
		/// group given by prefix and itemType, either directly or through one custom head element.
		/// The return value is inverted from the internal flag: 0 means a match was found, and 1
		/// means no match, an unknown schema or element, or an element with a non-empty
		/// typedDomainRef.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 107, 148, 115, 127, 1, 150, 127,
			1, 145, 148, 99, 152, 127, 16, 126,
			143, 136, 112, 103, 118, 130, 105, 127,
			15, 200, 144, 127, 13, 136, 127, 3,
			127, 3, 127, 55, 127, 26, 232, 69,
			127, 3, 127, 3, 127, 53, 127, 15,
			227, 71, 103, 106, 106, 162, 148
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkDimensionSourceItemType(string fileName, string prefix, string itemType)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");
			// The href must contain '#', because indexOf returns -1 otherwise and substring(0, -1)
			// throws. For example, "dir/abc.xsd#abc_Foo" yields schema "abc.xsd" once the path is
			// stripped below, and element "abc_Foo".
			string schemaName = fileName.substring(0, fileName.indexOf("#"));
			CharSequence target = "/";
			// A forward slash is checked first, so a path that contains both separators is cut
			// only at its last '/'.
			if (schemaName.contains(target))
			{
				schemaName = schemaName.substring(schemaName.lastIndexOf('/') + 1);
			}
			else
			{
				CharSequence target2 = "\\";
				if (schemaName.contains(target2))
				{
					schemaName = schemaName.substring(schemaName.lastIndexOf('\\') + 1);
				}
			}
			string elementName = fileName.substring(fileName.indexOf("#") + 1);
			int result = 0;
			// List.indexOf relies on SchemaDocument's equals to match the probe object by name. A
			// schema that is found but has no elements falls through as no match.
			int index = this.localDAO.getArrSchemaDocument().indexOf(new SchemaDocument(schemaName));
			if (index != -1 && ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(index)).getArrXsdElement().size() > 0)
			{
				List elements = ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(index)).getArrXsdElement();
				index = elements.indexOf(new XsdElement(elementName));
				if (index != -1)
				{
					XsdElement xsdElement = (XsdElement)elements.get(index);
					if (xsdElement != null)
					{
						// A non-empty typedDomainRef returns 1 immediately, which skips the
						// substitution-group checks and the exit log.
						if (!xsdElement.getTypedDomainRef().equals(""))
						{
							return 1;
						}
						string substitutionGroup = xsdElement.getSubstitutionGroup();
						// This direct test accepts the "xbrldt:"-qualified or bare itemType
						// whatever prefix was passed. With prefix "xbrli" and itemType "item", a
						// group of "xbrli:item" is only caught by the next test.
						if (substitutionGroup.equals("xbrldt:" + itemType) || substitutionGroup.equals(itemType))
						{
							result = 1;
						}
						else if (!prefix.equals(""))
						{
							if (substitutionGroup.equals(prefix + ":" + itemType))
							{
								result = 1;
							}
							else if (!substitutionGroup.equals("xbrli:item") && !substitutionGroup.equals("xbrli:tuple") && !substitutionGroup.equals("xbrldt:dimensionItem") && !substitutionGroup.equals("xbrldt:hypercubeItem"))
							{
								// A custom head is resolved by turning its QName into an element
								// id, and only within the same schema. For example, "abc:Bar"
								// becomes "abc_Bar". Only one level of the head chain is followed,
								// and a head that is not found counts as no match.
								CharSequence replace = ":";
								CharSequence target3 = "_";
								int headIndex = elements.indexOf(new XsdElement(substitutionGroup.replace(replace, target3)));
								substitutionGroup = ((headIndex == -1) ? null : ((XsdElement)elements.get(headIndex)).getSubstitutionGroup());
								// The head's own group must equal prefix:itemType or the bare
								// itemType. For example, with prefix "xbrli", a head whose group
								// is "xbrli:item" matches.
								if (substitutionGroup != null && (substitutionGroup.equals(prefix + ":" + itemType) || substitutionGroup.equals(itemType)))
								{
									result = 1;
								}
							}
						}
						else if (!substitutionGroup.equals("xbrli:item") && !substitutionGroup.equals("xbrli:tuple") && !substitutionGroup.equals("xbrldt:dimensionItem") && !substitutionGroup.equals("xbrldt:hypercubeItem"))
						{
							// With an empty prefix, the same one-level head lookup is compared
							// against "xbrldt:"+itemType instead.
							CharSequence replace2 = ":";
							CharSequence target4 = "_";
							int headIndex = elements.indexOf(new XsdElement(substitutionGroup.replace(replace2, target4)));
							substitutionGroup = ((headIndex == -1) ? null : ((XsdElement)elements.get(headIndex)).getSubstitutionGroup());
							if (substitutionGroup != null && (substitutionGroup.equals("xbrldt:" + itemType) || substitutionGroup.equals(itemType)))
							{
								result = 1;
							}
						}
					}
				}
			}
			// The flag is flipped on return, so a caller sees 0 for a match and 1 for a failure.
			if (result == 0)
			{
				ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Adds "inconsistency_23", keyed by the arc role, to localErrorHash for each arc in the
		/// link whose role ends with "/all" and whose closed value is not exactly "true". Several
		/// such arcs with the same role call addErrorCode once each.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 177, 128, 135, 135, 127, 1, 159,
			1, 87, 229, 59, 237, 75
		})]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/ExtendedLink;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void chkHypercubeisClosed(ExtendedLink extendedLink, TreeMap localErrorHash)
		{
			ArrayList arrArcs = extendedLink.getArrArcs();
			for (int i = 0; i < arrArcs.size(); i++)
			{
				// Closed is compared without trimming, so " true" or an empty value is flagged.
				if (((Arcs)arrArcs.get(i)).getArcRole().endsWith("/all") && !((Arcs)arrArcs.get(i)).getClosed().equals("true"))
				{
					ErrorModel.addErrorCode("inconsistency_23", localErrorHash, ((Arcs)arrArcs.get(i)).getArcRole());
				}
			}
		}

		/// <summary>
		/// Looks up the arc's from label in each extended link and returns chkDimensionItemType's
		/// code for the first locator found, checked against prefix "xbrli" and type "item". If no
		/// link holds the label, it returns 1.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 247, 116, 108, 96, 103, 125, 103,
			127, 3, 249, 60, 242, 71, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkAllArcRole(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkAllArcRole, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getFrom());
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				// Locator equality decides the match. Only the first link containing the label is
				// consulted, and later links are ignored.
				int num = ((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().indexOf(locator);
				if (num != -1)
				{
					Locator locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().get(num);
					return chkDimensionItemType(locator2.getHref(), "xbrli", "item");
				}
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkAllArcRole, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/// <summary>
		/// Does the same lookup on the arc's to label and checks for "hypercubeItem" with an empty
		/// prefix. If no link holds the label, it returns 1.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 6, 116, 108, 96, 103, 125, 103,
			127, 3, 249, 60, 242, 71, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkNotAllArcRole(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkNotAllArcRole, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getTo());
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				int num = ((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().indexOf(locator);
				if (num != -1)
				{
					Locator locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().get(num);
					return chkDimensionItemType(locator2.getHref(), "", "hypercubeItem");
				}
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkNotAllArcRole, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/// <summary>
		/// Does the same lookup on the arc's from label and checks for "hypercubeItem" with an
		/// empty prefix. If the label is not found, it returns 1.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 21, 116, 108, 96, 103, 125, 103,
			127, 3, 249, 60, 242, 71, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkHyperCubeSource(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkHyperCubeSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getFrom());
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				int num = ((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().indexOf(locator);
				if (num != -1)
				{
					Locator locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().get(num);
					return chkDimensionItemType(locator2.getHref(), "", "hypercubeItem");
				}
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkHyperCubeSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/// <summary>
		/// Does the same lookup on the arc's to label and checks for "dimensionItem" with an empty
		/// prefix. If the label is not found, it returns 1.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 36, 116, 108, 96, 103, 125, 103,
			127, 3, 249, 60, 242, 71, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkHyperCubeTarget(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkHyperCubeTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getTo());
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				int num = ((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().indexOf(locator);
				if (num != -1)
				{
					Locator locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().get(num);
					return chkDimensionItemType(locator2.getHref(), "", "dimensionItem");
				}
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkHyperCubeTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/// <summary>
		/// Ignores index and yields null.
		/// </summary>
		private LinkbaseDocument arrLinkbaseDocument(int index)
		{
			return null;
		}

		/// <summary>
		/// Checks the arc's from element as a dimension. First it takes chkDimensionItemType's
		/// "dimensionItem" code from the first link holding the label. If that code is not 1 and
		/// the href's schema is known, the code is replaced by 1 when the element has a
		/// typedDomainRef and by 0 otherwise. If no link holds the label, it returns -1.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 86, 116, 108, 96, 98, 98, 103,
			126, 104, 127, 4, 119, 229, 59, 242,
			73, 126, 127, 0, 153, 111, 127, 11,
			159, 11, 118, 135, 162, 148
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkDimensionSource(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionDomainSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getFrom());
			int result = -1;
			Locator locator2 = null;
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				int locatorIndex = ((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().indexOf(locator);
				if (locatorIndex != -1)
				{
					locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().get(locatorIndex);
					result = chkDimensionItemType(locator2.getHref(), "", "dimensionItem");
					break;
				}
			}
			// Without a locator there is no href to inspect, so the -1 set above is returned, and
			// the exit log is skipped.
			if (locator2 == null)
			{
				return result;
			}
			string href = locator2.getHref();
			int startIndex = href.lastIndexOf("#");
			// The split uses the last '#'. The schema key keeps any directory part of the href,
			// unlike the stripped name used in chkDimensionSourceItemType, so a pathed href
			// matches only a schema document registered under that same text.
			string schemaName = href.substring(0, href.lastIndexOf("#"));
			string tag = href.substring(startIndex + 1);
			int schemaIndex = this.localDAO.getArrSchemaDocument().indexOf(new SchemaDocument(schemaName));
			// A code of 1 from the first check is kept as is. Otherwise, for example, a code of 0
			// becomes 1 when typedDomainRef is set.
			if (result != 1 && schemaIndex != -1)
			{
				int index = ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(schemaIndex)).getArrXsdElement().indexOf(new XsdElement(tag));
				XsdElement xsdElement = (XsdElement)((SchemaDocument)this.localDAO.getArrSchemaDocument().get(schemaIndex)).getArrXsdElement().get(index);
				if (!xsdElement.getTypedDomainRef().equals(""))
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionDomainSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return result;
		}

		/// <summary>
		/// Scans every extended link for the arc's to label. Each match is checked first against
		/// "xbrli"/"item" and then against "us-types"/"domainItemType", both through
		/// chkDimensionItemTypeTarget. With no match at all, it returns 1.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 120, 116, 108, 96, 98, 103, 125,
			103, 127, 4, 120, 102, 130, 248, 56,
			245, 75, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkDimensionTarget(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionDefaultTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getTo());
			int flag = 1;
			int linkIndex = 0;
			while (linkIndex < taxobj.getArrExtendedLink().size())
			{
				int locatorIndex = ((ExtendedLink)taxobj.getArrExtendedLink().get(linkIndex)).getArrLocators().indexOf(locator);
				if (locatorIndex != -1)
				{
					Locator locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(linkIndex)).getArrLocators().get(locatorIndex);
					flag = this.chkDimensionItemTypeTarget(locator2.getHref(), "xbrli", "item");
					// A 0 from the item check ends the whole scan at once with 0, and the domain
					// check is not run.
					if (flag == 0)
					{
						return 0;
					}
					flag = this.chkDimensionItemTypeTarget(locator2.getHref(), "us-types", "domainItemType");
				}
				// There is no break, so the domain-check code from the last matching link
				// overwrites those from earlier links.
				linkIndex++;
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionDefaultTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return flag;
		}

		/// <summary>
		/// Works like chkDimensionTarget but runs only the "us-types"/"domainItemType" check. It
		/// scans all links, so the last matching link's code is returned, or 1 when no link holds
		/// the label.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 140, 116, 108, 96, 98, 103, 125,
			103, 159, 4, 248, 59, 242, 72, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkDimensionTargetUSGAAP(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDimensionDefaultTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getTo());
			int flag = 1;
			int linkIndex = 0;
			while (linkIndex < taxobj.getArrExtendedLink().size())
			{
				int locatorIndex = ((ExtendedLink)taxobj.getArrExtendedLink().get(linkIndex)).getArrLocators().indexOf(locator);
				if (locatorIndex != -1)
				{
					Locator locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(linkIndex)).getArrLocators().get(locatorIndex);
					flag = this.chkDimensionItemTypeTarget(locator2.getHref(), "us-types", "domainItemType");
				}
				linkIndex++;
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDimensionDefaultTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return flag;
		}

		/// <summary>
		/// Checks the arc's from element against "xbrli"/"item", using the first link that holds
		/// the label, and returns 1 when the label is not found.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 156, 116, 108, 96, 103, 125, 103,
			127, 3, 249, 60, 242, 71, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkDomainMemberSource(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDomainMemberSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getFrom());
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				int num = ((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().indexOf(locator);
				if (num != -1)
				{
					Locator locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().get(num);
					return chkDimensionItemType(locator2.getHref(), "xbrli", "item");
				}
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDomainMemberSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/// <summary>
		/// Checks the arc's to element against "xbrli"/"item", using the first link that holds the
		/// label, and returns 1 when the label is not found.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 171, 116, 108, 96, 103, 125, 103,
			127, 3, 249, 60, 242, 71, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkDomainMemberTarget(Arcs ar, LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkDomainMemberTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			Locator locator = new Locator(ar.getTo());
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				int num = ((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().indexOf(locator);
				if (num != -1)
				{
					Locator locator2 = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().get(num);
					return chkDimensionItemType(locator2.getHref(), "xbrli", "item");
				}
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkDomainMemberTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/// <summary>
		/// Classifies the trimmed closed value. Blank or "false" gives 0, "true" gives 2, and any
		/// other text gives 1. For example, " true " gives 2 and "yes" gives 1.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 187, 148, 122, 127, 21, 116, 130,
			122, 162, 148
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkClosed(Arcs ar)
		{
			ArcsValidatorLogger.log(Level.INFO, "Entering chkClosed, with arcs parameter, of ArcsValidator.");
			if (!ar.getClosed().trim().equals(""))
			{
				if (!ar.getClosed().trim().equals("true") && !ar.getClosed().trim().equals("false"))
				{
					ArcsValidatorLogger.log(Level.INFO, "Exiting chkClosed, with arcs parameter, of ArcsValidator.");
					return 1;
				}
				// Reaching this point means the value is "true". The method returns 2 here, so the
				// exit log is skipped on this path.
				if (!ar.getClosed().trim().equals("false"))
				{
					return 2;
				}
			}
			ArcsValidatorLogger.log(Level.INFO, "Exiting chkClosed, with arcs parameter, of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 whenever cyclesAllowed is set to something other than "", "NULL" or "none",
		/// and 0 otherwise. The comparison is case-sensitive, so "any" and "null" both give 1,
		/// while "none" gives 0.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 204, 127, 11, 117, 162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkCycles(Arcs rt)
		{
			if (!rt.getCyclesAllowed().equals("") && !rt.getCyclesAllowed().equals("NULL") && !rt.getCyclesAllowed().equals("none"))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when cyclesAllowed is outside the exact, case-sensitive set "", "none", "any"
		/// and "undirected", and 0 otherwise. For example, "NULL" gives 1 and "any" gives 0.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 213, 127, 32, 117, 130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkCyclesAllowed(Arcs rt)
		{
			if (!rt.getCyclesAllowed().equals("") && !rt.getCyclesAllowed().equals("none") && !rt.getCyclesAllowed().equals("any") && !rt.getCyclesAllowed().equals("undirected"))
			{
				return 1;
			}
			return 0;
		}
	}
}
