/*
 * Runs validation checks on the arcs of XBRL linkbases, and returns numeric result codes that a
 * caller turns into errors. Most checks take an arc, and some also take its linkbase document or
 * extended link. They find the locator whose label matches the arc's xlink:from or xlink:to and
 * split that locator's href at '#' into a file name and an element id. That pair is then looked up
 * among the SchemaDocument and XsdElement objects held by the shared LocalDAO. Other checks test
 * single attribute values such as use, order, weight, priority, closed or targetRole against fixed
 * spellings. Some compare an arc with its siblings across every linkbase in the DAO. Apart from
 * the static logger and the DAO reference, no state is kept between calls, so the checks can run
 * in any order once the DAO has been filled.
 */
using InsElement = com.brarozo.xbrl.validator.dao.InsElement;
using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;
using Locator = com.brarozo.xbrl.validator.dao.Locator;
using Reference = com.brarozo.xbrl.validator.dao.Reference;
using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;
using XsdElement = com.brarozo.xbrl.validator.dao.XsdElement;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	/// <summary>
	/// Arc checker whose int-returning methods use 0 for a passing arc and 1 or 2 for distinct
	/// failure kinds, as each method's own comment spells out.
	/// </summary>
	public class ArcsValidator
	{
		/// <summary>
		/// Class-wide logger, set once by the static constructor; entry and exit messages go out at
		/// INFO and parse failures at ERROR.
		/// </summary>
		private static org.apache.log4j.Logger ArcsValidatorLogger;
		/// <summary>
		/// Source of every schema document, linkbase document and instance document that the
		/// lookups search; it is set by the constructor and is not reassigned by any method here.
		/// </summary>
		private com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
		/// <summary>
		/// Resolves a locator href to a schema element and tests its substitutionGroup. Returns 0
		/// when the element is found and the group matches itemType in an accepted spelling.
		/// Returns 1 when the group does not match, or when the schema document or the element
		/// cannot be found. The dimensional, domain-member and all/notAll checks below all reduce
		/// to this method.
		/// </summary>
		private int chkDimensionItemType(string locatorHref, string prefix, string itemType)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");
			// The href must contain '#': without it IndexOf gives -1, and Substring(0, -1) throws
			// ArgumentOutOfRangeException.
			string href = locatorHref.Substring(0, locatorHref.IndexOf('#'));
			// Only the file name is kept, because SchemaDocument lookups are by bare name. For
			// example, "../base/dim.xsd" becomes "dim.xsd". A forward slash is tested first, so a
			// path that mixes both separators is cut only at its last '/'.
			if (href.Contains("/"))
			{
				href = href.Substring(href.LastIndexOf('/') + 1);
			}
			else if (href.Contains("\\"))
			{
				href = href.Substring(href.LastIndexOf('\\') + 1);
			}
			// The fragment after the first '#' is the element id, for example "dim_Axis" from
			// "dim.xsd#dim_Axis".
			string id = locatorHref.Substring(locatorHref.IndexOf('#') + 1);
			int flag = 0;
			// The schema is found through the list's equality test against a SchemaDocument built
			// from the file name. A schema with no elements is treated the same as a missing one
			// and leaves flag at 0.
			int index = localDAO.getArrSchemaDocument().indexOf(new SchemaDocument(href));
			if (index != -1 && ((SchemaDocument) localDAO.getArrSchemaDocument().get(index)).getArrXsdElement().size() > 0)
			{
				java.util.List xsdElements = ((SchemaDocument) localDAO.getArrSchemaDocument().get(index)).getArrXsdElement();
				index = xsdElements.indexOf(new XsdElement(id));
				if (index != -1)
				{
					XsdElement element = (XsdElement) xsdElements.get(index);
					if (element != null)
					{
						string substitutionGroup = element.getSubstitutionGroup();
						// The static object.Equals used throughout compares strings by value and
						// tolerates null on either side. With itemType "dimensionItem", a group of
						// "xbrldt:dimensionItem" or plain "dimensionItem" matches.
						if (Equals(substitutionGroup, "xbrldt:" + itemType) || Equals(substitutionGroup, itemType))
						{
							flag = 1;
						}
						else if (!Equals(prefix, "") && Equals(substitutionGroup, prefix + ":" + itemType))
						{
							flag = 1;
						}
					}
				}
			}
			// flag is 1 on a match, so the return value is inverted: a match gives 0 (pass) and
			// anything else gives 1.
			if (flag == 0)
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");
			return 0;
		}



		/* This method returns the period type of the element with the given id, searching all the available schemas. */
		public virtual string getPeriodType(string id)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering getPeriodType, with arcs,String , of ArcsValidator.");
			for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
			{
				java.util.List arrXsdElements = ((com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(i)).getArrXsdElement();
				for (int j = 0; j < arrXsdElements.size(); j++)
				{
					// Any exception while reading or casting an element stops the whole search at
					// once and returns null, even if later schemas hold the id.
					try
					{
						if (Equals(id, ((com.brarozo.xbrl.validator.dao.XsdElement) arrXsdElements.get(j)).getId()))
						{
							ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting getPeriodType, with arcs,String parameters,from first of ArcsValidator.");
							return ((com.brarozo.xbrl.validator.dao.XsdElement) arrXsdElements.get(j)).getPeriodType();
						}
					}
					catch (System.Exception)
					{
						return null;
					}
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting getPeriodType, with arcs,String parameters, of ArcsValidator.");
			return null;
		}

		/// <summary>
		/// Runs once per type, before first use, so the logger exists before any constructor or
		/// check method logs.
		/// </summary>
		static ArcsValidator()
		{
			ArcsValidatorLogger = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<ArcsValidator>.Value);
		}

		/// <summary>
		/// Every lookup in this class goes through the DAO given here, and chkTargetRole passes the
		/// same DAO on to RoleRefValidator.
		/// </summary>
		public ArcsValidator(com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering Constructor, with no parameters, of ArcsValidator.");
			this.localDAO = localDAO;
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting Constructor, with no parameters, of ArcsValidator.");
		}

		/// <summary>
		/// Returns true at the first arc whose xlink:to equals the given value and whose arcrole is
		/// exactly equal. An empty list gives false, and nothing is logged.
		/// </summary>
		public virtual bool chkelementfornotAll(string from, java.util.List arcsList, string arcrole)
		{
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (Equals(from, ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getTo()) && Equals(((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getArcRole(), arcrole))
				{
					return true;
				}
			}
			return false;
		}

		/* This method checks that the source of the arc is an element of the "item" substitutionGroup, it returns 1 if it is not or if the source locator is not found.*/
		public virtual int chkAllArcRole(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkAllArcRole, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			// The locator is found through the list's equality test against a Locator built from
			// the arc's xlink:from value. Only the first extended link that contains one decides
			// the result.
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getFrom());
			for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
			{
				int i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
				if (i != -1)
				{
					com.brarozo.xbrl.validator.dao.Locator locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
					// Prefix "xbrli" makes "xbrldt:item", "item" and "xbrli:item" acceptable
					// groups. The method returns 0 when the source is such an item.
					return chkDimensionItemType(locator1.getHref(), "xbrli", "item");
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkAllArcRole, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			// No extended link held a matching locator, so the source cannot be resolved and the
			// arc fails with 1.
			return 1;
		}

		/* This method checks that the target of the arc is an element of the "hypercubeItem" substitutionGroup, it returns 1 if it is not or if the target locator is not found.*/
		public virtual int chkNotAllArcRole(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkNotAllArcRole, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			// Same lookup as chkAllArcRole, but on the arc's xlink:to value.
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getTo());
			for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
			{
				int i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
				if (i != -1)
				{
					com.brarozo.xbrl.validator.dao.Locator locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
					// An empty prefix leaves only "xbrldt:hypercubeItem" and plain "hypercubeItem"
					// acceptable.
					return chkDimensionItemType(locator1.getHref(), "", "hypercubeItem");
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkNotAllArcRole, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/* This method checks Schema file for substitutionGroup, if substitutionGroup's href is not "hypercubeItem" and Element is not present in the schema, it returns 1 */
		public virtual int chkHyperCubeSource(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkHyperCubeSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			// Resolves the arc's source the same way; the first extended link with a matching
			// locator decides.
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getFrom());
			for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
			{
				int i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
				if (i != -1)
				{
					com.brarozo.xbrl.validator.dao.Locator locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
					// The source must be a hypercube item in one of the two unprefixed or xbrldt
					// spellings, or 1 is returned.
					return chkDimensionItemType(locator1.getHref(), "", "hypercubeItem");
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkHyperCubeSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/* This method checks Schema file for substitutionGroup, if substitutionGroup's href is not "dimensionItem" and Element is not present in the schema, it returns 1 */
		public virtual int chkHyperCubeTarget(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkHyperCubeTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			// Resolves the arc's target; the first extended link with a matching locator decides.
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getTo());
			for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
			{
				int i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
				if (i != -1)
				{
					com.brarozo.xbrl.validator.dao.Locator locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
					// The target must be a dimension item ("xbrldt:dimensionItem" or
					// "dimensionItem"), or 1 is returned.
					return chkDimensionItemType(locator1.getHref(), "", "dimensionItem");
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkHyperCubeTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/* This method checks the substitutionGroup of the source in the Schema, if it is "dimensionItem" and the typedDomainRef attribute is present, it sets flag to 1 else 0*/
		public virtual int chkDimensionSource(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkDimensionDomainSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getFrom());
			// -1 marks "source locator not found" and is the only way this method returns
			// something other than 0 or 1.
			int flag = -1;
			com.brarozo.xbrl.validator.dao.Locator locator1 = null;
			int j;
			int i;
			for (j = 0; j < taxobj.getArrExtendedLink().size(); j++)
			{
				i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
				if (i != -1)
				{
					locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
					// Only the first extended link holding the locator is used. Its 0/1 result is
					// refined below.
					flag = chkDimensionItemType(locator1.getHref(), "", "dimensionItem");
					break;
				}
			}
			// When no locator matched the source label, locator1 is still null and flag is
			// returned as it is.
			if (locator1 == null)
			{
				return flag;
			}
			// Unlike chkDimensionItemType, this split uses the last '#' and keeps any directory
			// part. So the schema lookup uses the full text before '#', such as "../dim.xsd"
			// rather than "dim.xsd". If that lookup fails, flag stays as computed above.
			string href = locator1.getHref().Substring(0, locator1.getHref().LastIndexOf('#'));
			string id = locator1.getHref().Substring(locator1.getHref().LastIndexOf('#') + 1);
			i = localDAO.getArrSchemaDocument().indexOf(new SchemaDocument(href));
			// When the source is a dimension item and its schema is found, flag becomes 1 for a
			// typed dimension (non-empty typedDomainRef) and 0 for an explicit one. A
			// non-dimension source keeps its 1 from the substitution group test.
			if (flag != 1 && i != -1)
			{
				// An element id that is not found in the schema is treated as having no
				// typedDomainRef.
				int idx = ((com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().indexOf(new XsdElement(id));
				com.brarozo.xbrl.validator.dao.XsdElement schemaElement = idx == -1 ? null : (com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().get(idx);
				if (schemaElement != null && !Equals(schemaElement.getTypedDomainRef(), ""))
				{
					flag = 1;
				}
				else
				{
					flag = 0;
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkDimensionDomainSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return flag;
		}

		/* This method checks that the target of the arc is an element of the "item" substitutionGroup or of the "domainItemType" type, it returns 1 if it is neither */
		public virtual int chkDimensionTarget(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkDimensionDefaultTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getTo());
			// Starts at 1 so that a target with no matching locator fails.
			int flag = 1;
			// The loop does not stop at the first match. Each extended link holding the locator
			// overwrites flag, so the last such link decides unless an earlier one returned 0 as
			// an item.
			for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
			{
				int i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
				if (i != -1)
				{
					com.brarozo.xbrl.validator.dao.Locator locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
					// An item target ("xbrldt:item", "item" or "xbrli:item") passes at once.
					flag = chkDimensionItemType(locator1.getHref(), "xbrli", "item");
					if (flag == 0)
					{
						return flag;
					}
					// Otherwise the target may still pass as "xbrldt:domainItemType",
					// "domainItemType" or "us-types:domainItemType".
					flag = chkDimensionItemType(locator1.getHref(), "us-types", "domainItemType");
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkDimensionDefaultTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return flag;
		}

		/* This method checks Schema file for substitutionGroup, if substitutionGroup's href is not "item" and Element is not present in the schema, it returns 1*/
		public virtual int chkDomainMemberSource(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkDomainMemberSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			// Resolves the source locator; the first extended link that holds it decides.
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getFrom());
			for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
			{
				int i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
				if (i != -1)
				{
					com.brarozo.xbrl.validator.dao.Locator locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
					// The source must be an item in one of the spellings "xbrldt:item", "item" or
					// "xbrli:item".
					return chkDimensionItemType(locator1.getHref(), "xbrli", "item");
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkDomainMemberSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/* This method checks Schema file for substitutionGroup, if substitutionGroup's href is not "item" and Element is not present in the schema, it returns 1*/
		public virtual int chkDomainMemberTarget(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkDomainMemberTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			// Resolves the target locator; the first extended link that holds it decides.
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(ar.getTo());
			for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
			{
				int i = ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().indexOf(locator);
				if (i != -1)
				{
					com.brarozo.xbrl.validator.dao.Locator locator1 = (com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(j)).getArrLocators().get(i);
					// Same item test as the source check. A target that cannot be resolved falls
					// through to return 1.
					return chkDimensionItemType(locator1.getHref(), "xbrli", "item");
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkDomainMemberTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return 1;
		}

		/* This method checks the value of "Closed" attribute, it returns 1 if the value is illegal and returns 2 if the value is true */
		public virtual int chkClosed(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkClosed, with arcs parameter, of ArcsValidator.");
			// The value is trimmed before every comparison, and an absent (empty) value passes
			// with 0.
			if (!Equals(ar.getClosed().Trim(), ""))
			{
				// Matching is case-sensitive, so "True" or "1" returns 1.
				if (!Equals(ar.getClosed().Trim(), "true") && !Equals(ar.getClosed().Trim(), "false"))
				{
					ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkClosed, with arcs parameter, of ArcsValidator.");
					return 1;
				}
				// At this point the value is exactly "true", which is reported as 2 so the caller
				// can tell a closed arc from an open one ("false" gives 0).
				if (!Equals(ar.getClosed().Trim(), "false"))
				{
					return 2;
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkClosed, with arcs parameter, of ArcsValidator.");
			return 0;
		}

		/* This method checks the value of "CycleAllowed" attribute, it returns 1 if the value is illegal */
		public virtual int chkCycles(com.brarozo.xbrl.validator.dao.Arcs rt)
		{
			// Accepts only empty, "NULL" or "none"; any other value, including "any" and
			// "undirected", returns 1. chkCyclesAllowed is the looser variant.
			if (!Equals(rt.getCyclesAllowed(), "") && !Equals(rt.getCyclesAllowed(), "NULL") && !Equals(rt.getCyclesAllowed(), "none"))
			{
				return 1;
			}
			return 0;
		}

		/* This method checks the value of "CycleAllowed" attribute, it returns 1 if the value is illegal */
		public virtual int chkCyclesAllowed(com.brarozo.xbrl.validator.dao.Arcs rt)
		{
			// Accepts empty, "none", "any" or "undirected", matched case-sensitively. "NULL" and
			// "None" both return 1 here.
			if (!Equals(rt.getCyclesAllowed(), "") && !Equals(rt.getCyclesAllowed(), "none") && !Equals(rt.getCyclesAllowed(), "any") && !Equals(rt.getCyclesAllowed(), "undirected"))
			{
				return 1;
			}
			return 0;
		}

		/* This method checks the "contextElement" attribute, it returns 1 if it is missing and 2 if it is neither "segment" nor "scenario" */
		public virtual int chkContextElement(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkContextElement, with arcs parameter, of ArcsValidator.");
			// The missing-value test is done on the untrimmed text. A value of only spaces passes
			// it, then trims to empty and fails the next test with 2.
			if (Equals(ar.getContextElement(), "NULL") || Equals(ar.getContextElement(), ""))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkContextElement, with arcs parameter, from if condition of ArcsValidator.");
				return 1;
			}
			// The trimmed value must be exactly "segment" or "scenario", so " segment " passes and
			// "Segment" returns 2.
			if (!Equals(ar.getContextElement().Trim(), "segment") && !Equals(ar.getContextElement().Trim(), "scenario"))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkContextElement, with arcs parameter, else if condition of ArcsValidator.");
				return 2;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkContextElement, with arcs parameter, of ArcsValidator.");
			return 0;
		}

		/* This method checks for attribute "type" of Element arc , it returns 1, if "type" is NOT found and return 2, if "type" is NOT matching with valid value */
		public virtual int chkType(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkType, with arcs parameter, of ArcsValidator.");
			// Empty means the attribute is absent (1). Any other value must be exactly "arc", so
			// "Arc" returns 2.
			if (Equals(ar.getType(), ""))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkType, with arcs parameter, from first if of ArcsValidator.");
				return 1;
			}
			if (!Equals(ar.getType(), "arc"))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkType, with arcs parameter, from second if of ArcsValidator.");
				return 2;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkType, with arcs parameter, from third if of ArcsValidator.");
			return 0;
		}

		public virtual int chkFrom(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkFrom, with arcs parameter, of ArcsValidator.");
			// Checks the arc's xlink:from value for emptiness and for a valid first character.
			string fromAttribute = ar.getFrom();
			if (Equals(fromAttribute, ""))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFrom, with arcs parameter, from first if of ArcsValidator.");
				return 1;
			}
			// Only the first character is tested: it must be an ASCII letter or an underscore.
			// "1abc" returns 2, while "_x" and even "a b" return 0, and a first letter outside A–Z
			// such as "é" also returns 2.
			if ((fromAttribute[0] < 'A' || fromAttribute[0] > 'Z') && (fromAttribute[0] < 'a' || fromAttribute[0] > 'z') && !fromAttribute.StartsWith("_"))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFrom, with arcs parameter, from second if of ArcsValidator.");
				return 2;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFrom, with arcs parameter, of ArcsValidator.");
			return 0;
		}



		/* This method checks whether "@xlink:to" is empty, if yes, it returns 1, it checks for any invalid XML NCName for "@xlink:to" attribute, it returns 2 if the value is not valid NCName */
		public virtual int chkTo(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkTo, with arcs parameter, of ArcsValidator.");
			// Same two checks as chkFrom, applied to xlink:to. The local keeps the name
			// fromAttribute.
			string fromAttribute = ar.getTo();
			if (Equals(fromAttribute, ""))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkTo, with arcs parameter, from first if of ArcsValidator.");
				return 1;
			}
			if ((fromAttribute[0] < 'A' || fromAttribute[0] > 'Z') && (fromAttribute[0] < 'a' || fromAttribute[0] > 'z') && !fromAttribute.StartsWith("_"))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkTo, with arcs parameter, from second if of ArcsValidator.");
				return 2;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkTo, with arcs parameter, of ArcsValidator.");
			return 0;
		}

		/* This method checks whether "Order" is empty, if yes, it returns 2; a value that is not a float is only logged. */
		public virtual int chkOrder(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkOrder, with arcs parameter, of ArcsValidator.");
			// An empty order is the only failing case and returns 2. This method never returns 1.
			string order = ar.getOrder();
			if (!Equals(order, ""))
			{
				try
				{
					// The parsed value is discarded; only the parse itself is tried. "1.5" and
					// "2e3" parse, and text like "abc" is logged at ERROR but still returns 0.
					java.lang.Float.parseFloat(order);
				}
				catch (java.lang.NumberFormatException nfe)
				{
					ArcsValidatorLogger.log(org.apache.log4j.Level.ERROR, "Number format Error in chkOrder, with arcs parameter, from catch block of ArcsValidator.", nfe);
				}
			}
			else
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkOrder, with arcs parameter, from second if of ArcsValidator.");
				return 2;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkOrder, with arcs parameter, of ArcsValidator.");
			return 0;
		}

		/* This method checks for presence of any XML NCName values except "optional, prohibited, required" */
		public virtual int chkUse(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkUse, with arcs parameter, of ArcsValidator.");
			string use = ar.getUse();
			// The arcrole is read unconditionally and must be non-null, because Contains is called
			// on it whenever use is set.
			string role = ar.getArcRole();
			if (!Equals(use, ""))
			{
				// For these arcroles, matched by substring, "prohibited" is rejected with 2 before
				// the general check runs.
				if (role.Contains("concept-label") || role.Contains("essence-alias") || role.Contains("similar-tuples") || role.Contains("concept-reference") || role.Contains("general-special"))
				{
					if (Equals(use, "prohibited"))
					{
						ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkUse, with arcs parameter, from first if of ArcsValidator.");
						return 2;
					}
				}
				// Apart from that, only "optional" and "prohibited" are accepted. "required" or
				// "Optional" return 1, and an empty value returns 0.
				if (!Equals(use, "optional") && !Equals(use, "prohibited"))
				{
					ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkUse, with arcs parameter, from second if of ArcsValidator.");
					return 1;
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkUse, with arcs parameter, of ArcsValidator.");
			return 0;
		}

		/* This method checks Priority attribute "." is not allowed as the value */
		public virtual int chkPriority(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkPriority, with arcs parameter, of ArcsValidator.");
			string priority = ar.getPriority();
			// Only a decimal point is rejected: "1.0" returns 1, while "-3" and even non-numeric
			// text like "abc" return 0.
			if (!Equals(priority, "") && priority.Contains("."))
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPriority, with arcs parameter, from if condition of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPriority, with arcs parameter, of ArcsValidator.");
			return 0;
		}



		/* This method checks the value of the "weight" attribute, it returns 1 if it is empty and 2 if it is zero or not a number */
		public virtual int chkWeight(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkWeight, with arcs parameter, of ArcsValidator.");
			string strWeight = ar.getWeight();
			// An empty weight returns 1 without logging an exit message.
			if (Equals(strWeight, ""))
			{
				return 1;
			}
			try
			{
				// 0.0f widens exactly to 0.0, so only a parsed zero fails with 2. "0", "-0.0" and
				// "0e5" all do, and so does "1e-400", which underflows to 0.0.
				double weight = java.lang.Double.parseDouble(ar.getWeight());
				if (weight == 0.0f)
				{
					return 2;
				}
			}
			catch (System.Exception nfe)
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.ERROR, "Exiting chkWeight, with arcs parameter, from catch block of ArcsValidator.", nfe);
				return 2;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkWeight, with arcs parameter, of ArcsValidator.");
			return 0;
		}



		/* This method checks the value of arcType("Usable"), it returns 1 if the value is illegal */
		public virtual int chkUsable(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkUsable, with arcs parameter, of ArcsValidator.");
			string usable = ar.getUsable();
			// An empty value passes, and "true" or "false" are matched ignoring case, so "TRUE"
			// passes and "yes" returns 1.
			if (!Equals(usable, "") && !string.Equals(usable, "true", System.StringComparison.OrdinalIgnoreCase) && !string.Equals(usable, "false", System.StringComparison.OrdinalIgnoreCase))
			{
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkUsable, with arcs parameter, of ArcsValidator.");
			return 0;
		}
		/* This method checks the @xlink:targetRole value: it returns 1 if it is not an http URI, and 2 if no roleRef whose roleURI contains it
		 * resolves to a matching roleType in a schema or to a resource in a linkbase.*/
		public virtual int chkTargetRole(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkTargetRole, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			// flag is shared across all roleRefs, so one roleRef that resolves is enough for the
			// arc to pass.
			int flag = 0;
			string targetRole = ar.getTargetRole();
			if (!Equals(targetRole, ""))
			{
				// The test is a substring test: "http:" may appear anywhere in the value.
				if (!targetRole.Contains("http:"))
				{
					ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
					return 1;
				}
				java.util.ArrayList roleRef = taxobj.getArrRoleref();
				for (int j = 0; j < roleRef.size(); j++)
				{
					// A roleRef is considered when its roleURI contains targetRole as a substring.
					// The schema branch below still needs an exact roleURI match.
					if (((com.brarozo.xbrl.validator.dao.RoleRef) roleRef.get(j)).getRoleURI().Contains(targetRole))
					{
						// A fresh RoleRefValidator is built for each candidate roleRef. Only a
						// roleRef whose href check returns 0 goes on to be resolved.
						RoleRefValidator roleRefValidator = new RoleRefValidator(localDAO);
						// This writes the target role to standard output for every candidate
						// roleRef, in addition to the log.
						System.Console.WriteLine(targetRole);
						int i = roleRefValidator.chkHref((com.brarozo.xbrl.validator.dao.RoleRef) roleRef.get(j));
						if (i == 0)
						{
							// The href is split at its first '#'. The part before it loses any
							// directory up to the last '/', and the fragment after it is kept as
							// roleURIPart2.
							int index = ((com.brarozo.xbrl.validator.dao.RoleRef) roleRef.get(j)).getHref().IndexOf('#');
							string href = ((com.brarozo.xbrl.validator.dao.RoleRef) roleRef.get(j)).getHref().Substring(0, index);
							if (href.Contains("/"))
							{
								int lastIndex = href.LastIndexOf('/');
								href = href.Substring(lastIndex + 1);
							}
							string roleURIPart2 = ((com.brarozo.xbrl.validator.dao.RoleRef) roleRef.get(j)).getHref().Substring(index + 1);
							int index1 = -1;
							// The search has no break, so when several schema documents print the
							// same name, the last one wins. Its roleTypes must hold one whose
							// roleURI equals targetRole exactly.
							if (href.Contains(".xsd"))
							{
								for (int k = 0; k < localDAO.getArrSchemaDocument().size(); k++)
								{
									if (Equals(((com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(k)).ToString(), href))
									{
										index1 = k;
									}
								}
								if (index1 != -1)
								{
									java.util.List arrRoleTypes = ((com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(index1)).getArrRoleType();
									for (int n = 0; n < arrRoleTypes.size(); n++)
									{
										if (Equals(targetRole, ((com.brarozo.xbrl.validator.dao.RoleType) arrRoleTypes.get(n)).getRoleURI()))
										{
											flag = 1;
											break;
										}
									}
								}
							}
							else if (href.Contains(".xml"))
							{
								for (int k = 0; k < localDAO.getArrLinkbaseDocument().size(); k++)
								{
									if (Equals(((com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(k)).ToString(), href))
									{
										index1 = k;
									}
								}
								if (index1 != -1)
								{
									java.util.ArrayList arrExtendedLinks = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(index1)).getArrExtendedLink();
									java.util.ArrayList resources = new java.util.ArrayList();
									for (int n = 0; n < arrExtendedLinks.size(); n++)
									{
										resources.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) arrExtendedLinks.get(n)).getArrResources());
									}
									for (int n = 0; n < resources.size(); n++)
									{
										if (Equals(roleURIPart2, ((com.brarozo.xbrl.validator.dao.Resources) resources.get(n)).getId()))
										{
											flag = 1;
											break;
										}
									}
								}
							}
						}
					}
				}
				// No candidate roleRef resolved, so the target role is undefined and the method
				// returns 2.
				if (flag == 0)
				{
					ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, from second if of ArcsValidator.");
					return 2;
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}

		/* This method is used to validate general-special Arcs. */
		public virtual int checkGeneralSpecialArcs(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			int i = 0;
			int j = 0;
			java.util.List arrSchemaDocuments = localDAO.getArrSchemaDocument();
			java.util.List locators = new java.util.ArrayList();
			// Locators of every extended link are pooled, so labels are matched across links. A
			// label defined in several links is resolved once for each of them.
			for (int k = 0; k < taxobj.getArrExtendedLink().size(); k++)
			{
				locators.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(k)).getArrLocators());
			}
			for (int k = 0; k < locators.size(); k++)
			{
				if (Equals(ar.getFrom(), ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getLabel()))
				{
					// The fragment after the first '#' is the element id. The file name keeps any
					// directory part and must equal getFileName exactly.
					string id = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().Substring(((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().IndexOf('#') + 1);
					string fileName = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().Substring(0, ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().IndexOf('#'));
					for (int l = 0; l < arrSchemaDocuments.size(); l++)
					{
						if (Equals(fileName, ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getFileName()))
						{
							for (int n = 0; n < ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().size(); n++)
							{
								// Only the exact group "xbrli:item" counts here, unlike the three
								// spellings accepted by chkDimensionItemType.
								if (Equals(id, ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().get(n)).getId()) && Equals(((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().get(n)).getSubstitutionGroup(), "xbrli:item"))
								{
									i = 1;
									// The break leaves only the element loop; the schema and
									// locator loops keep running.
									break;
								}
							}
						}
					}
				}
				// This is not an else branch, so a locator whose label equals both xlink:from and
				// xlink:to sets both sides.
				if (Equals(ar.getTo(), ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getLabel()))
				{
					string id = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().Substring(((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().IndexOf('#') + 1);
					string fileName = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().Substring(0, ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().IndexOf('#'));
					for (int l = 0; l < arrSchemaDocuments.size(); l++)
					{
						if (Equals(fileName, ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getFileName()))
						{
							for (int n = 0; n < ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().size(); n++)
							{
								if (Equals(id, ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().get(n)).getId()) && Equals(((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().get(n)).getSubstitutionGroup(), "xbrli:item"))
								{
									j = 1;
									break;
								}
							}
						}
					}
				}
			}
			// The arc fails only when neither end resolves to an item. For example, an item source
			// with a tuple target sets i=1, j=0 and returns 0.
			if (i == 0 && j == 0)
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}

		/* This method is used to validate similar-tuple Arcs. */
		public virtual int checkSimilarTuplesArcs(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			int i = 0;
			// Mirrors checkGeneralSpecialArcs, but both ends are tested for the group
			// "xbrli:tuple".
			int j = 0;
			java.util.ArrayList locators = new java.util.ArrayList();
			for (int k = 0; k < taxobj.getArrExtendedLink().size(); k++)
			{
				locators.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(k)).getArrLocators());
			}
			java.util.List arrSchemaDocuments = localDAO.getArrSchemaDocument();
			for (int k = 0; k < locators.size(); k++)
			{
				if (Equals(ar.getFrom(), ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getLabel()))
				{
					string id = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().Substring(((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().IndexOf('#') + 1);
					string fileName = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().Substring(0, ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().IndexOf('#'));
					for (int l = 0; l < arrSchemaDocuments.size(); l++)
					{
						if (Equals(fileName, ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getFileName()))
						{
							for (int n = 0; n < ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().size(); n++)
							{
								// The exact string "xbrli:tuple" is required, with no other
								// spelling.
								if (Equals(id, ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().get(n)).getId()) && Equals(((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().get(n)).getSubstitutionGroup(), "xbrli:tuple"))
								{
									i = 1;
									break;
								}
							}
						}
					}
				}
				if (Equals(ar.getTo(), ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getLabel()))
				{
					string id = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().Substring(((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().IndexOf('#') + 1);
					string fileName = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().Substring(0, ((com.brarozo.xbrl.validator.dao.Locator) locators.get(k)).getHref().IndexOf('#'));
					for (int l = 0; l < arrSchemaDocuments.size(); l++)
					{
						if (Equals(fileName, ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getFileName()))
						{
							for (int n = 0; n < ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().size(); n++)
							{
								if (Equals(id, ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().get(n)).getId()) && Equals(((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(l)).getArrXsdElement().get(n)).getSubstitutionGroup(), "xbrli:tuple"))
								{
									j = 1;
									break;
								}
							}
						}
					}
				}
			}
			// Either end being a tuple is enough to return 0, and 1 means neither resolved to one.
			if (i == 0 && j == 0)
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}

		/* This method is used to validate requires-element Arcs. */
		public virtual int checkRequiresElementArcs(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument taxobj)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			// Set to 1 when the source end resolves to an item or tuple.
			int from = 0;
			// Set to 1 when the target end resolves to an item.
			int to = 0;
			java.util.List arrSchemaDocuments = localDAO.getArrSchemaDocument();
			java.util.ArrayList locators = new java.util.ArrayList();
			for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
			{
				locators.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) taxobj.getArrExtendedLink().get(i)).getArrLocators());
			}
			for (int i = 0; i < locators.size(); i++)
			{
				if (Equals(ar.getFrom(), ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getLabel()))
				{
					string id = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref().Substring(((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref().IndexOf('#') + 1);
					string fileName = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref().Substring(0, ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref().IndexOf('#'));
					for (int j = 0; j < arrSchemaDocuments.size(); j++)
					{
						if (Equals(fileName, ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getFileName()))
						{
							for (int n = 0; n < ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getArrXsdElement().size(); n++)
							{
								if (Equals(id, ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getArrXsdElement().get(n)).getId()))
								{
									// The source may be an item or a tuple, while the target test
									// below accepts only "xbrli:item".
									if (Equals(((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getArrXsdElement().get(n)).getSubstitutionGroup(), "xbrli:item") || Equals(((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getArrXsdElement().get(n)).getSubstitutionGroup(), "xbrli:tuple"))
									{
										from = 1;
										break;
									}
								}
							}
						}
					}
				}
				if (Equals(ar.getTo(), ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getLabel()))
				{
					string id = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref().Substring(((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref().IndexOf('#') + 1);
					string fileName = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref().Substring(0, ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref().IndexOf('#'));
					for (int j = 0; j < arrSchemaDocuments.size(); j++)
					{
						if (Equals(fileName, ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getFileName()))
						{
							for (int n = 0; n < ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getArrXsdElement().size(); n++)
							{
								if (Equals(id, ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getArrXsdElement().get(n)).getId()) && Equals(((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(j)).getArrXsdElement().get(n)).getSubstitutionGroup(), "xbrli:item"))
								{
									to = 1;
									break;
								}
							}
						}
					}
				}
			}
			// Either end passing is enough, so 1 is returned only when the source is neither item
			// nor tuple and the target is not an item.
			if (from == 0 && to == 0)
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}

		/* This method check "period type" for the source and target locators of concept-relation */
		public virtual int chkPeriodType(com.brarozo.xbrl.validator.dao.Arcs arc, com.brarozo.xbrl.validator.dao.LinkbaseDocument linkBaseDocument)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkPeriodType, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			string from = arc.getFrom();
			string to = arc.getTo();
			string fromPeriodType = "";
			string toPeriodType = "";
			java.util.List arrSchemaDocuments = localDAO.getArrSchemaDocument();
			java.util.ArrayList locators = new java.util.ArrayList();
			for (int i = 0; i < linkBaseDocument.getArrExtendedLink().size(); i++)
			{
				locators.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) linkBaseDocument.getArrExtendedLink().get(i)).getArrLocators());
			}
			// Only arcroles containing "summation-item" are checked; every other arc returns 0.
			if (arc.getArcRole().Contains("summation-item"))
			{
				for (int i = 0; i < locators.size(); i++)
				{
					string locatorHref = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getHref();
					if (Equals(from, ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getLabel()))
					{
						// The file name is cut between the last '/' and the first '#'. For
						// example, "../a/b.xsd#x" gives "b.xsd" with id "x". Without any '/',
						// LastIndexOf gives -1, so the cut starts at 0.
						string fileName = locatorHref.Substring(locatorHref.LastIndexOf('/') + 1, locatorHref.IndexOf('#') - (locatorHref.LastIndexOf('/') + 1));
						string id = locatorHref.Substring(locatorHref.IndexOf('#') + 1);
						for (int n = 0; n < arrSchemaDocuments.size(); n++)
						{
							if (Equals(fileName, ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(n)).getFileName()))
							{
								// The first schema with that file name supplies the period type
								// via CommonElementValidator.chkFRTAPeriodType. A later locator
								// with the same label overwrites the value.
								fromPeriodType = CommonElementValidator.chkFRTAPeriodType(id, (com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(n));
								break;
							}
						}
					}
					else if (Equals(to, ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getLabel()))
					{
						string fileName = locatorHref.Substring(locatorHref.LastIndexOf('/') + 1, locatorHref.IndexOf('#') - (locatorHref.LastIndexOf('/') + 1));
						string id = locatorHref.Substring(locatorHref.IndexOf('#') + 1);
						for (int n = 0; n < arrSchemaDocuments.size(); n++)
						{
							if (Equals(fileName, ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocuments.get(n)).getFileName()))
							{
								toPeriodType = CommonElementValidator.chkFRTAPeriodType(id, (com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(n));
								break;
							}
						}
					}
				}
				// Both ends must yield non-null, non-empty period types that differ. For example,
				// "instant" against "duration" returns 1, and an unresolved end returns 0.
				if (fromPeriodType != null && toPeriodType != null && !Equals(fromPeriodType, "") && !Equals(toPeriodType, "") && !Equals(fromPeriodType, toPeriodType))
				{
					return 1;
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPeriodType, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}


		/* This method is used to check whether the Elements exist in the schema. */
		public virtual int chkLocatorforElement(com.brarozo.xbrl.validator.dao.Arcs ar, string str, com.brarozo.xbrl.validator.dao.LinkbaseDocument linkBaseDocument)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkLocatorforElement, with arcs,String and LinkBaseDocument parameters, of ArcsValidator.");
			int flag = 0;
			int flag1 = 0;
			java.util.ArrayList locators = new java.util.ArrayList();
			java.util.ArrayList refs = new java.util.ArrayList();
			java.util.ArrayList resources = new java.util.ArrayList();
			for (int i = 0; i < linkBaseDocument.getArrExtendedLink().size(); i++)
			{
				locators.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) linkBaseDocument.getArrExtendedLink().get(i)).getArrLocators());
				refs.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) linkBaseDocument.getArrExtendedLink().get(i)).getArrReference());
				resources.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) linkBaseDocument.getArrExtendedLink().get(i)).getArrResources());
			}
			// Arcs whose local name contains "referenceArc" may also point at reference elements.
			// All other arcs may point at resources instead.
			if (ar.getLocalName().Contains("referenceArc"))
			{
				for (int i = 0; i < locators.size(); i++)
				{
					string lbl = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getLabel();
					if (Equals(str, lbl))
					{
						flag = 1;
						break;
					}
				}
				// References are searched only when no locator carries the label.
				if (flag == 0 && refs.size() != 0)
				{
					for (int i = 0; i < refs.size(); i++)
					{
						string lbl = ((com.brarozo.xbrl.validator.dao.Reference) refs.get(i)).getLabel();
						if (Equals(str, lbl))
						{
							flag1 = 1;
							break;
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < locators.size(); i++)
				{
					string lbl = ((com.brarozo.xbrl.validator.dao.Locator) locators.get(i)).getLabel();
					if (Equals(str, lbl))
					{
						flag = 1;
						break;
					}
				}
				// Resources are searched only when no locator carries the label.
				if (flag == 0 && resources.size() != 0)
				{
					for (int i = 0; i < resources.size(); i++)
					{
						string lbl = ((com.brarozo.xbrl.validator.dao.Resources) resources.get(i)).getLabel();
						if (Equals(str, lbl))
						{
							flag1 = 1;
							break;
						}
					}
				}
			}
			// 1 means the label names no locator, and no reference or resource of the kind
			// searched.
			if (flag == 0 && flag1 == 0)
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkLocatorforElement, with arcs,String and LinkBaseDocument parameters, from first if of ArcsValidator.");
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkLocatorforElement, with arcs,String and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}

		/* This method compares the "periodType" of the source and target elements of the arc, it returns 1 if they differ*/
		public virtual int USGAAPchkPeriodTypeforArc(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.LinkbaseDocument linkBaseDocument)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, of ArcsValidator.");
			string from = ar.getFrom();
			string to = ar.getTo();
			// Both ends are turned into element ids by CommonElementValidator.getElementId over
			// the linkbase's extended links. getPeriodType then looks each id up across all
			// schemas.
			string id1 = CommonElementValidator.getElementId(linkBaseDocument.getArrExtendedLink(), from);
			string id2 = CommonElementValidator.getElementId(linkBaseDocument.getArrExtendedLink(), to);
			string periodType1 = getPeriodType(id1);
			string periodType2 = getPeriodType(id2);
			// Null results are handled through the exception: a null source period type throws on
			// Equals and returns 1. A null target with a non-null source compares unequal and also
			// returns 1. Equal, case-sensitive strings return 0.
			try
			{
				if (!periodType1.Equals(periodType2))
				{
					ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, from first if of ArcsValidator,return 1");
					return 1;
				}
			}
			catch (System.Exception)
			{
				return 1;
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, of ArcsValidator, return 0");
			return 0;
		}

		/* This method checks that the "weight" attribute is 1 or -1, it returns 1 otherwise*/
		public virtual int USGAAPchkweight(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchkweight, with arcs,Arcs parameters, of ArcsValidator.");
			// 1.0f widens exactly to 1.0, so "1", "1.0" and "-1.00" return 0 and "0.5" returns 1.
			// The weight is parsed twice, and a non-numeric or empty weight throws out of this
			// method uncaught.
			if (java.lang.Double.parseDouble(ar.getWeight()) == 1.0f || java.lang.Double.parseDouble(ar.getWeight()) == - 1.0d)
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkweight, with arcs,Arcs parameters, of ArcsValidator, return 0");
				return 0;
			}
			else
			{
				ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkweight, with arcs,Arcs parameters, from first of ArcsValidator, return 1");
				return 1;
			}
		}

		/* This method returns 1 if an "all" arc in the extended link has the given "xlink:to" value. */
		public virtual int USGAAPchknotAllArcs(string to, com.brarozo.xbrl.validator.dao.ExtendedLink linkBaseDocument)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator");
			// The parameter is an extended link despite its name. Its arcs are scanned for an
			// exact "all" arcrole whose xlink:to equals the given value; the first hit returns 1,
			// and no hit returns 0.
			java.util.ArrayList arcsList = linkBaseDocument.getArrArcs();
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (Equals(to, ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getTo()) && Equals(((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getArcRole(), "http://xbrl.org/int/dim/arcrole/all"))
				{
					ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator, return 0");
					return 1;
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator, return 1");
			return 0;
		}

		/* This method returns 1 if the source of the arc is reached again among its own descendants in the extended link. */
		public virtual int USGAAPchksummationItem(com.brarozo.xbrl.validator.dao.Arcs ar, com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink)
		{
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator");
			java.util.ArrayList from = new java.util.ArrayList();
			// getChildElement1 is given the arc's xlink:from, the extended link and a new empty
			// list. Every entry of the list it returns is cast to string and compared with
			// xlink:from.
			java.util.ArrayList childElement = getChildElement1(ar.getFrom(), extendedLink, from);
			for (int i = 0; i < childElement.size(); i++)
			{
				if (Equals((string) childElement.get(i), ar.getFrom()))
				{
					ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator,return 1");
					return 1;
				}
			}
			ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator, return 0");
			return 0;
		}

		/* This method retrieves the element id of the source locator of the arc.
		 * It finds the labels of the locators of that element in the presentation links having the same role as the extended link.
		 * It retrieves the arcs of those links with "xlink:from" equal to those labels and the same order as the arc.
		 * If more than one such arc is not prohibited, it returns 1.*/
		public virtual int chkUSGAAPOrder(com.brarozo.xbrl.validator.dao.Arcs arcs, com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink)
		{
			java.util.List arcsList = new java.util.ArrayList();
			java.util.List labelList = new java.util.ArrayList();
			// Stays null when the arc's source locator is not in extendedLink. In that case no
			// label is collected and the method returns 0.
			string href = null;

			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator(arcs.getFrom());
			int index = extendedLink.getArrLocators().indexOf(locator);
			if (index != -1)
			{
				href = ((com.brarozo.xbrl.validator.dao.Locator) extendedLink.getArrLocators().get(index)).getHref();
			}
			for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
			{
				java.util.ArrayList extendedLinks = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
				for (int j = 0; j < extendedLinks.size(); j++)
				{
					int flag = 0;
					// Same-role presentation links are gathered from every linkbase in the DAO,
					// with the role compared exactly.
					if (((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(j)).getLocalName().Contains("presentationLink") && Equals(((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(j)).getRole(), extendedLink.getRole()))
					{
						java.util.ArrayList loc1 = ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(j)).getArrLocators();
						for (int k = 0; k < loc1.size(); k++)
						{
							// If the source locator was not found, href is null here and no
							// locator of a same-role presentation link matches.
							if (href != null && Equals(((com.brarozo.xbrl.validator.dao.Locator) loc1.get(k)).getHref().Substring(((com.brarozo.xbrl.validator.dao.Locator) loc1.get(k)).getHref().IndexOf('#') + 1), href.Substring(href.IndexOf('#') + 1)))
							{
								// Only the fragments after '#' are compared, so locators for the
								// same element match even when their file paths differ. Every
								// matching label is collected.
								labelList.add(((com.brarozo.xbrl.validator.dao.Locator) loc1.get(k)).getLabel());
								flag = 1;
							}
						}
					}
					// A presentation link contributes its arcs only if it holds a locator for the
					// source element.
					if (flag != 0)
					{
						arcsList.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(j)).getArrArcs());
					}
				}
			}
			int count = 0;
			java.util.List matchingArcs = new java.util.ArrayList();
			for (int i = 0; i < arcsList.size(); i++)
			{
				// Order is compared as a string, so "1" and "1.0" count as different. xlink:from
				// is trimmed before the label lookup.
				if (labelList.contains(((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getFrom().Trim()) && Equals(arcs.getOrder(), ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getOrder()))
				{
					matchingArcs.add((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i));
				}
			}
			// The first prohibited arc among the matches ends the check with 0. Otherwise each
			// non-prohibited match is counted, including the arc under test if it belongs to one
			// of these links.
			for (int i = 0; i < matchingArcs.size(); i++)
			{
				if (!Equals(((com.brarozo.xbrl.validator.dao.Arcs) matchingArcs.get(i)).getUse(), "prohibited") && labelList.contains(((com.brarozo.xbrl.validator.dao.Arcs) matchingArcs.get(i)).getFrom().Trim()))
				{
					count++;
				}
				else if (Equals(((com.brarozo.xbrl.validator.dao.Arcs) matchingArcs.get(i)).getUse(), "prohibited"))
				{
					return 0;
				}
			}
			// Two or more live arcs from the same element with the same order, for example two
			// with order "2", return 1.
			if (count > 1)
			{
				return 1;
			}
			return 0;
		}
		/* This method checks for the order Attribute, if the value is not available, it return 1 which is error */
		public virtual int chkUSGAAPOrderPresent(com.brarozo.xbrl.validator.dao.Arcs arcs)
		{
			if (Equals(arcs.getOrder(), ""))
			{
				return 1;
			}
			return 0;
		}

		/* This method is used to validate the preferredLabel of presentation arcs.
		 * Steps :
		 * 	1. It fetches all the presentationLinks in the linkbases.
		 * 	2. It collects the labels of the locators whose href points to the element id.
		 * 	3. It counts the arcs of each presentationLink having one of those labels as "xlink:to" and the same preferredLabel as the arc.
		 * 	4. If the count is greater than 1, it returns 1. */
		public virtual int chkUSGAAPPreferredlabel(string elementid, com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			java.util.List presentationLinkList = new java.util.ArrayList();
			// The element id's ':' is replaced with '_' to match the fragment form used in hrefs,
			// for example "p:Name" becomes "p_Name".
			elementid = elementid.Replace(':', '_');
			java.util.List labelInLocator = new java.util.ArrayList();
			java.util.List lbDocs = localDAO.getArrLinkbaseDocument();
			// Presentation links are picked by local name containing "presentationLink" across
			// every linkbase in the DAO.
			for (int i = 0; i < lbDocs.size(); i++)
			{
				for (int j = 0; j < ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) lbDocs.get(i)).getArrExtendedLink().size(); j++)
				{
					if (((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) lbDocs.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("presentationLink"))

					{
						presentationLinkList.add((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) lbDocs.get(i)).getArrExtendedLink().get(j));
					}
				}
			}
			for (int i = 0; i < presentationLinkList.size(); i++)
			{
				// labelInLocator is not cleared between links, so labels found in earlier links
				// still count when later links are scanned.
				java.util.ArrayList loc1 = ((com.brarozo.xbrl.validator.dao.ExtendedLink) presentationLinkList.get(i)).getArrLocators();
				java.util.ArrayList arc1 = ((com.brarozo.xbrl.validator.dao.ExtendedLink) presentationLinkList.get(i)).getArrArcs();
				for (int j = 0; j < loc1.size(); j++)
				{
					string href = ((com.brarozo.xbrl.validator.dao.Locator) loc1.get(j)).getHref();
					if (Equals(elementid, href.Substring(href.IndexOf('#') + 1)))
					{
						labelInLocator.add(((com.brarozo.xbrl.validator.dao.Locator) loc1.get(j)).getLabel());
					}
				}
				// The counter restarts for each link, so duplicates must occur within one
				// presentation link to fail.
				int no = 0;
				for (int k = 0; k < arc1.size(); k++)
				{
					// An arc counts when its xlink:to is one of the element's labels and its
					// preferred label is equal. Two such arcs in one link return 1, and that
					// includes the arc under test if it sits there.
					if (labelInLocator.contains(((com.brarozo.xbrl.validator.dao.Arcs) arc1.get(k)).getTo()) && Equals(ar.getPreferedLabel(), ((com.brarozo.xbrl.validator.dao.Arcs) arc1.get(k)).getPreferedLabel()))
					{
						no++;
					}
				}
				if (no > 1)
				{
					return 1;
				}
			}
			return 0;
		}

		/* This method is used to check the "prefered label" attribute value in Arc matches with any prefered label value of the "label" elements.
		 * The method finds the element of the locator with xlink:label equal to the "xlink:from" of the arc and checks that it is used in the instance.
		 * Matches the "prefered label" attribute with the role of an English "label resource" of that element, if it matches returns 0. If matching pair is not found returns 1.*/
		public virtual int chkUSGAAPPreferredEnglishLabel(com.brarozo.xbrl.validator.dao.Arcs ar, java.util.List locatorList)
		{
			string href = null;
			int result = 0;

			// A Locator carrying only the arc's xlink:from as label is matched against the given
			// list through the list's equality test.
			com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator();
			locator.setLabel(ar.getFrom());
			int index = locatorList.indexOf(locator);
			if (index != -1)
			{
				href = ((com.brarozo.xbrl.validator.dao.Locator) locatorList.get(index)).getHref();
			}
			// The fragment's '_' is turned back into ':', for example "p_Name" becomes "p:Name",
			// so it can be compared with instance element local names.
			string id = href == null ? null : href.Substring(href.IndexOf('#') + 1).Replace('_', ':');
			// Without an instance document, or when no instance element has that local name,
			// result stays 0 and the method returns 0 without checking labels.
			if (localDAO.getInstanceDocument() != null)
			{
				java.util.List arrInsElements = localDAO.getInstanceDocument().getArrElement();
				for (int i = 0; i < arrInsElements.size(); i++)
				{
					if (Equals(id, ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElements.get(i)).getLocalName()))
					{
						result = 1;
					}
				}
			}
			if (result != 0)
			{
				for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
				{
					java.util.ArrayList extendedLinks = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
					for (int j = 0; j < extendedLinks.size(); j++)
					{
						if (((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(j)).getLocalName().Contains("labelLink"))
						{
							java.util.ArrayList resources = ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(j)).getArrResources();
							java.util.ArrayList arcs = ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(j)).getArrArcs();
							java.util.ArrayList locators = ((com.brarozo.xbrl.validator.dao.ExtendedLink) extendedLinks.get(j)).getArrLocators();
							// The same Locator object is reused, now carrying both the source
							// label and the href, to find the element's locator in each label
							// link.
							locator.setHref(href);
							index = locators.indexOf(locator);
							if (index != -1)
							{
								for (int k = 0; k < arcs.size(); k++)
								{
									if (Equals(((com.brarozo.xbrl.validator.dao.Locator) locators.get(index)).getLabel(), ((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(k)).getFrom()))
									{
										for (int l = 0; l < resources.size(); l++)
										{
											// A match needs an arc from that locator to a resource
											// whose role equals the preferred label exactly and
											// whose language starts with "en", such as "en" or
											// "en-US".
											if (Equals(((com.brarozo.xbrl.validator.dao.Arcs) arcs.get(k)).getTo(), ((com.brarozo.xbrl.validator.dao.Resources) resources.get(l)).getLabel()) && Equals(ar.getPreferedLabel(), ((com.brarozo.xbrl.validator.dao.Resources) resources.get(l)).getRole()) && ((com.brarozo.xbrl.validator.dao.Resources) resources.get(l)).getLang().StartsWith("en"))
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
				// The element is used in the instance but has no English label with the preferred
				// role in any label link.
				return 1;
			}
			return 0;
		}

		/* This method returns 1 if more than one arc of the list has the "all" arcrole. */
		public virtual int chkUSGAAPAllArcs(java.util.List arcsList)
		{
			// Counts arcs whose arcrole is exactly the "all" arcrole; two or more return 1 and a
			// single one returns 0.
			int flag = 0;
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (Equals(((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i)).getArcRole(), "http://xbrl.org/int/dim/arcrole/all"))
				{
					flag++;
				}
			}
			if (flag > 1)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// An empty priority counts as 0. Any other text goes to Integer.parseInt, so a value like
		/// "1.5" throws, and neither this method nor its caller catches it.
		/// </summary>
		private static int parsePriority(string priority)
		{
			return Equals(priority, "") ? 0 : java.lang.Integer.parseInt(priority);
		}

		/* This method returns 1 if an equivalent prohibited arc of the list has a lower priority than the arc. */
		public virtual int chkUSGAAPpriority(com.brarozo.xbrl.validator.dao.Arcs ar, java.util.List arcsList)
		{
			int flag = 0;
			for (int i = 0; i < arcsList.size(); i++)
			{
				com.brarozo.xbrl.validator.dao.Arcs other = (com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(i);
				// Arcs are equivalent when arcrole, closed, from, to, order, cyclesAllowed and
				// preferred label are all string-equal. The other arc must be prohibited and
				// strictly lower in priority, so ar with "2" against a prohibited "1" returns 1.
				// Equal priorities never match, and so an arc never matches itself.
				if (Equals(ar.getArcRole(), other.getArcRole()) && Equals(ar.getClosed(), other.getClosed()) && Equals(ar.getFrom(), other.getFrom()) && Equals(ar.getTo(), other.getTo()) && Equals(ar.getOrder(), other.getOrder()) && Equals(ar.getCyclesAllowed(), other.getCyclesAllowed()) && Equals(ar.getPreferedLabel(), other.getPreferedLabel()) && parsePriority(ar.getPriority()) > parsePriority(other.getPriority()) && Equals(other.getUse(), "prohibited"))
				{
					flag = 1;
				}
			}
			if (flag != 0)
			{
				return 1;
			}
			return 0;
		}

		/* This method is used to check that the option in the "use" attribute of the "referenceArc" is matching the value in the "priority" attribute of the "referenceSource" element. */
		public virtual int chkUSGAAPReferenceArc(com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
			{
				// The first linkbase in DAO order whose isFlag() is true decides the result; later
				// flagged ones are never examined.
				if (((com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(i)).isFlag())
				{
					java.util.ArrayList linkbaseDocuments = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
					for (int j = 0; j < linkbaseDocuments.size(); j++)
					{
						if (((com.brarozo.xbrl.validator.dao.ExtendedLink) linkbaseDocuments.get(j)).getLocalName().Contains("referenceLink"))
						{
							java.util.ArrayList arcsList = ((com.brarozo.xbrl.validator.dao.ExtendedLink) linkbaseDocuments.get(j)).getArrArcs();
							for (int k = 0; k < arcsList.size(); k++)
							{
								// Any arc in that linkbase's reference links with string-equal use
								// and priority passes the check, including the arc itself if it
								// lives there.
								if (Equals(ar.getUse(), ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(k)).getUse()) && Equals(ar.getPriority(), ((com.brarozo.xbrl.validator.dao.Arcs) arcsList.get(k)).getPriority()))
								{
									return 0;
								}
							}
						}
					}
					// The flagged linkbase had no reference arc with the same use and priority.
					return 1;
				}
			}
			// No linkbase is flagged, so nothing is compared and the arc passes.
			return 0;
		}
	}
}
