/*
 * Holds three dimension and value checks. getdafault asks whether every child of a hypercube has
 * the default flag set. compareDimension asks whether each context dimension is both in a given
 * set and accepted by chkDimension. checkEnumratedValue tests a value against fixed lists chosen
 * by item type.
 */
using System;
using com.brarozo.xbrl.validator.common;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator:java.lang.Object
	{
		public virtual bool getdafault(HyperCube cube, java.util.List unusableList)
		{
			java.util.HashSet arrParent = new java.util.HashSet();
			int level = 0;
			java.util.HashMap map = new java.util.HashMap();

			java.util.Iterator childIter = cube.getChild().iterator();
			while (childIter.hasNext())
			{
				HyperCube child = (HyperCube) childIter.next();
				arrParent.add(child.getValue());
				java.util.HashSet dimensionMemberSet = new java.util.HashSet();

				// Each child's members are gathered through getDomainSet into a set that map
				// stores under the child's value.
				getDomainSet(child, dimensionMemberSet, unusableList);

				map.put(child.getValue(), dimensionMemberSet);
			}

			// Returns false as soon as a child value lacks the default flag, and also when the
			// cube has no children, since level then stays 0.
			if (arrParent.size() > 0)
			{
				java.util.Iterator iter = arrParent.iterator();

				while (iter.hasNext())
				{
					level = getDefaultFlag((System.String) iter.next()) == true ? 1 : 0;
					if (level == 0)
					{
						return false;
					}
				}
			}

			return level == 1;
		}

		public virtual bool compareDimension(java.util.HashSet arrDimension, java.util.List contextDimensionList)
		{
			for (int iCount = 0; iCount < contextDimensionList.size(); iCount++)
			{
				// The set holds names with ":" replaced by "_", so "dim:Region" is looked up as
				// "dim_Region", while chkDimension gets the original name. An empty list gives
				// true.
				if (!arrDimension.contains(((System.String)contextDimensionList.get(iCount)).Replace(":", "_")))
				{
					return false;
				}

				int iResult = chkDimension(arrDimension, (System.String) contextDimensionList.get(iCount)) == true ? 1 : 0;
				if (iResult == 0)
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting chkHyperCube method method which returns false, of InsElementValidator");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns 0 when the value is accepted and 1 when it is not. Each type is matched with or
		/// without its "uk-types:" prefix, and comparisons are exact and case-sensitive.
		/// </summary>
		public virtual int checkEnumratedValue(System.String value, System.String itemType)
		{
			if (itemType.Equals("uk-types:entityAccountsTypeItemType") || itemType.Equals("entityAccountsTypeItemType"))
			{
				if (value.Equals("Group consolidated accounts") || value.Equals("Company accounts") || value.Equals("Group consolidated and company accounts") || value.Equals("Other accounts type"))
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
			else if (itemType.Equals("uk-types:reportPeriodItemType") || itemType.Equals("reportPeriodItemType"))
			{
				if (value.Equals("FY") || value.Equals("Q1") || value.Equals("Q2") || value.Equals("Q3") || value.Equals("Q4") || value.Equals("H1") || value.Equals("H2") || value.Equals("CY") || value.Equals("Other"))
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
			else if (itemType.Equals("uk-types:entityFormItemType") || itemType.Equals("entityFormItemType"))
			{
				if (value.Equals("Private Limited Company") || value.Equals("Public Limited Company") || value.Equals("Limited Liability Partnership") || value.Equals("Other"))
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
			else if (itemType.Equals("uk-types:fixedItemType") || itemType.Equals("fixedItemType"))
			{
				// For this type a non-empty value gives 1, and a null or empty one gives 0.
				try
				{
					if (value != null && !value.Equals(""))
					{
						return 1;
					}
					else
					{
						return 0;
					}
				}
				catch (System.Exception e)
				{
					System.Exception b = e;
					{
						java.lang.Throwable.instancehelper_printStackTrace(b);
					}
				}
			}

			// Item types not listed fall through to 0.
			return 0;
		}

	} // end of class InsElementValidator
} // end of namespace com.brarozo.xbrl.validator.ElementValidators
