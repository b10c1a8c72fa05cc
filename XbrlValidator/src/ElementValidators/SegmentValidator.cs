/*
 * Checks the segment and scenario content of XBRL contexts against the schema and linkbase
 * documents held by the LocalDAO. Each public check stands alone and returns an int flag, 1 when
 * the condition it looks for is present and 0 otherwise; the one string-returning check yields a
 * domain name or id, or null. Schema checks walk every SchemaDocument's element list. The
 * default-dimension check walks definition links, matching locators through getLabel and then
 * following their arcs. The checks share only the LocalDAO passed to the constructor and the
 * static logger.
 */
using System;
using java.util;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;
namespace com.brarozo.xbrl.validator.ElementValidators{

	public class SegmentValidator :java.lang.Object
	{
		private static Logger logger;
		internal String name;
		
		internal ArrayList localname;

		internal ArrayList dimension;

		internal ArrayList value;

		internal ArrayList tlocalname;

		internal ArrayList tdimension;

		/// <summary>
		/// Supplies the schema and linkbase documents for the schema and default-dimension checks;
		/// chkSegmentSubstitutiongrp takes its schema list as an argument instead.
		/// </summary>
		private LocalDAO localDAO;

		/// <summary>
		/// Collects the label of every locator whose href fragment equals dimensionValue, ignoring
		/// case, so USGAAPDimensionItem can match those labels against arc "from" values.
		/// Duplicates are kept, and an empty list means no locator matched.
		/// </summary>
		public virtual List getLabel(ArrayList arrLocator, String dimensionValue)
		{
			ArrayList labels = new ArrayList();
			for (int i = 0; i < arrLocator.size(); i++)
			{
				String href = ((Locator)arrLocator.get(i)).getHref();
				// An href without '#' gives IndexOf -1, so the whole href is compared:
				// "a.xsd#p_Dim" yields "p_Dim", and "p_Dim" stays "p_Dim".
				String fragment = href.Substring(href.IndexOf('#') + 1);
				if (dimensionValue.Equals(fragment, StringComparison.OrdinalIgnoreCase))
				{
					((List)labels).add(((Locator)arrLocator.get(i)).getLabel());
				}
			}
			return labels;
		}

		static SegmentValidator()
		{
			SegmentValidator.logger = Logger.getLogger(ikvm.@internal.ClassLiteral<SegmentValidator>.Value);
		}

		public SegmentValidator(LocalDAO localDAO)
		{
			this.name = "";
			this.localname = new ArrayList();
			this.dimension = new ArrayList();
			this.value = new ArrayList();
			this.tlocalname = new ArrayList();
			this.tdimension = new ArrayList();
			this.localDAO = localDAO;
		}

		/// <summary>
		/// Finds the element named like tdim in any schema, follows its typed domain ref and
		/// returns the domain element's name (external ref) or the domain id (local ref). Returns
		/// null when no match resolves.
		/// </summary>
		public virtual String chkTypedMemberNotTypedDimensionError(String tdim)
		{
			logger.log(Level.INFO, "Entering chkTypedMemberNotTypedDimensionError method,which takes String as parameter, of SegmentValidator");
			// Drops any prefix, so "p:Dim" becomes "Dim"; a name without ':' is used whole.
			String elementName = tdim.Substring(tdim.IndexOf(':') + 1);
			List arrSchemaDocument = this.localDAO.getArrSchemaDocument();
			for (int i = 0; i < arrSchemaDocument.size(); i++)
			{
				for (int j = 0; j < ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().size(); j++)
				{
					if (elementName.Equals(((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getName()))
					{
						String typedDomainRef = ((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getTypedDomainRef();
						String schemaLocation = null;
						// Only a ref naming a file before '#' gets a schema location. An empty ref,
						// one starting with '#' or one without '#' is resolved in the schema that
						// declares the dimension.
						if (!typedDomainRef.Equals("") && typedDomainRef.IndexOf('#') > 0)
						{
							schemaLocation = typedDomainRef.Substring(0, typedDomainRef.IndexOf('#'));
						}
						// For "a.xsd#d1" this gives "d1"; a ref without '#' is used whole as the
						// id.
						String domainId = typedDomainRef.Substring(typedDomainRef.IndexOf('#') + 1);
						if (schemaLocation != null)
						{
							for (int k = 0; k < arrSchemaDocument.size(); k++)
							{
								// The ref's location only has to end with the document's file
								// name, so "dir/a.xsd" matches a document named "a.xsd".
								if (schemaLocation.EndsWith(((SchemaDocument)arrSchemaDocument.get(k)).getFileName(), StringComparison.Ordinal))
								{
									for (int l = 0; l < ((SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().size(); l++)
									{
										if (domainId.Equals(((XsdElement)((SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().get(l)).getId()))
										{
											return ((XsdElement)((SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().get(l)).getName();
										}
									}
								}
							}
						}
						else
						{
							for (int m = 0; m < ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().size(); m++)
							{
								if (domainId.Equals(((XsdElement)((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(m)).getId()))
								{
									// The local case returns the id itself, not the element name
									// as the external case does.
									return domainId;
								}
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting for if statement chkTypedMemberNotTypedDimensionError method,which takes String as parameter, of SegmentValidator,return 0");
			// Reached when no element has the name or no ref resolves; a name match that fails to
			// resolve lets the search go on to later elements.
			return null;
		}

		/// <summary>
		/// Returns 0 when any schema holds an element matching the local name of s, and 1
		/// otherwise.
		/// </summary>
		public virtual int checkSegmentDomain(String s)
		{
			logger.log(Level.INFO, "Entering if statement checkSegment method,which takes String as parameter, of SegmentValidator.");
			int found = 0;
			int exists = 0;
			List arrSchemaDocument = this.localDAO.getArrSchemaDocument();
			String localName = s.Substring(s.IndexOf(':') + 1).Trim();
			// The probe carries only the name, so contains() finds a match only if XsdElement
			// equality accepts an element with just that name set.
			XsdElement xsdElement = new XsdElement();
			xsdElement.setName(localName);
			for (int k = 0; k < arrSchemaDocument.size(); k++)
			{
				if (((SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement() != null && ((SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().contains(xsdElement))
				{
					exists = 1;
					found = 1;
					break;
				}
			}
			// found and exists are always set together here, so this amounts to a check for "not
			// found".
			if (found == 0 || exists == 0)
			{
				logger.log(Level.INFO, "Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 1");
				return 1;
			}
			logger.log(Level.INFO, "Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Returns 0 only when a matching element is declared with a dimensionItem substitution
		/// group; an element that exists with any other group still returns 1.
		/// </summary>
		public virtual int checkSegment(String s)
		{
			logger.log(Level.INFO, "Entering if statement checkSegment method,which takes String as parameter, of SegmentValidator.");
			int found = 0;
			int exists = 0;
			List arrSchemaDocument = this.localDAO.getArrSchemaDocument();
			XsdElement xsdElement = new XsdElement();
			String[] parts = s.Split(new Char[]
			{
				':'
			});
			// s must contain ':' or parts[1] throws; "p:Dim" probes "Dim", and for "a:b:c" only
			// "b" is used.
			xsdElement.setName(parts[1]);
			for (int k = 0; k < arrSchemaDocument.size(); k++)
			{
				if (((SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement() != null)
				{
					// Only the first matching element in each schema is checked; a later schema
					// can still supply the dimension item.
					int index = ((SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().indexOf(xsdElement);
					if (index != -1)
					{
						XsdElement foundElement = (XsdElement)((SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().get(index);
						exists = 1;
						// The group is accepted bare or with either the xbrldi or xbrldt prefix.
						if (foundElement.getSubstitutionGroup().Equals("dimensionItem") || foundElement.getSubstitutionGroup().Equals("xbrldi:dimensionItem") || foundElement.getSubstitutionGroup().Equals("xbrldt:dimensionItem"))
						{
							found = 1;
							break;
						}
					}
				}
			}
			if (found == 0 || exists == 0)
			{
				logger.log(Level.INFO, "Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 1");
				return 1;
			}
			logger.log(Level.INFO, "Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Returns 0 only for the exact names "xbrldi:explicitMember" and "#text"; any other node
		/// name gives 1.
		/// </summary>
		public virtual int chkUSGAAPDimension(String dimensionName)
		{
			if (!dimensionName.Equals("xbrldi:explicitMember") && !dimensionName.Equals("#text"))
			{
				return 1;
			}
			return 0;
		}

		public virtual int chkUSGAAPDimensionValue(String dimensionValue)
		{
			// The first ':' must have text on both sides: "p:Dim" gives 0, while ":Dim", "Dim:"
			// and "Dim" give 1.
			if (dimensionValue.Contains(":") && dimensionValue.IndexOf(':') != 0 && dimensionValue.IndexOf(':') != dimensionValue.Length - 1)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Returns 0 when a definition link holds a dimension-default arc starting at a locator for
		/// this dimension, and 1 otherwise.
		/// </summary>
		public virtual int USGAAPDimensionItem(String dimensionValue)
		{
			int found = 0;
			// Locator fragments use '_' where the QName has ':', so "p:Dim" is looked up as
			// "p_Dim".
			dimensionValue = dimensionValue.Replace(':', '_');
			List arrLinkbaseDocument = this.localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink();
				for (int j = 0; j < arrExtendedLink.size(); j++)
				{
					// Only extended links whose local name contains "definitionLink" can carry
					// dimension-default arcs.
					if (((ExtendedLink)arrExtendedLink.get(j)).getLocalName().Contains("definitionLink"))
					{
						List label = this.getLabel(((ExtendedLink)arrExtendedLink.get(j)).getArrLocators(), dimensionValue);
						for (int k = 0; k < label.size(); k++)
						{
							ArrayList arrArcs = ((ExtendedLink)arrExtendedLink.get(j)).getArrArcs();
							for (int l = 0; l < arrArcs.size(); l++)
							{
								try
								{
									if (label.get(k) != null && ((String)label.get(k)).Equals(((Arcs)arrArcs.get(l)).getFrom()) && ((Arcs)arrArcs.get(l)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-default"))
									{
										found = 1;
									}
								}
								catch (System.Exception ex)
								{
									// A mapped Java exception is printed and treated as "no
									// default" (1); any other exception is rethrown.
									java.lang.Throwable throwable = ikvm.runtime.Util.mapException(ex);
									if (!(throwable is java.lang.Exception))
									{
										throw;
									}
									throwable.printStackTrace();
									return 1;
								}
							}
						}
					}
				}
			}
			if (found != 0)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Returns 1 only when both segment holders have a name but no explicit members.
		/// </summary>
		public virtual int chkSegmentBlank(Context context)
		{
			if (context.getSegm().getName() != null && context.getSegm().getArrExplicitMember().size() == 0 && context.getEntity().getSegment().getName() != null && context.getEntity().getSegment().getArrExplicitMember().size() == 0)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when an explicit member entry is a typedMember and the segment holds more than
		/// one typed member.
		/// </summary>
		public virtual int chkTypedMember(Context context)
		{
			for (int i = 0; i < context.getEntity().getSegment().getArrExplicitMember().size(); i++)
			{
				if (((ExplicitMember)context.getEntity().getSegment().getArrExplicitMember().get(i)).getLocalName().Contains("typedMember") && context.getEntity().getSegment().getArrTypedMember().size() > 1)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when the local name contains none of explicitMember, typedMember or #text.
		/// </summary>
		public virtual int chkSegamentNameSpaceInvalid(ExplicitMember explicitMember)
		{
			try
			{
				if (!explicitMember.getLocalName().Contains("explicitMember") && !explicitMember.getLocalName().Contains("typedMember") && !explicitMember.getLocalName().Contains("#text"))
				{
					return 1;
				}
			}
			catch (System.Exception ex)
			{
				// Exceptions that map to java.lang.Exception are swallowed, so the method falls
				// through to return 0.
				if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
				{
					throw;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when an element with exactly this name, prefix included, has substitution
		/// group "xbrli:item".
		/// </summary>
		public virtual int chkSegmentSubstitutiongrp(String name, List arrSchemaDocument)
		{
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					List arrXsdElement = ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement();
					for (int j = 0; j < arrXsdElement.size(); j++)
					{
						if (name.Equals(((XsdElement)arrXsdElement.get(j)).getName()) && ((XsdElement)arrXsdElement.get(j)).getSubstitutionGroup().Equals("xbrli:item"))
						{
							return 1;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
				{
					throw;
				}
			}
			return 0;
		}

		/// <summary>
		/// Looks only at the segment under the entity; USGAAPChkScenario also checks getSegm().
		/// </summary>
		public virtual int chkScenario(Context context)
		{
			if (context.getEntity().getSegment().getType().Contains("scenario"))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when the holder from getSegm(), not the one under the entity, has a type
		/// containing "segment".
		/// </summary>
		public virtual int chkOutsideSegment(Context context)
		{
			if (context.getSegm().getType().Contains("segment"))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 only when neither segment holder's type contains "scenario".
		/// </summary>
		public virtual int USGAAPChkScenario(Context context)
		{
			if (!context.getSegm().getType().Contains("scenario"))
			{
				if (!context.getEntity().getSegment().getType().Contains("scenario"))
				{
					return 0;
				}
			}
			return 1;
		}
	}
}
