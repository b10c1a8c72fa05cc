/*
 * Checks single XBRL instance facts against the documents they are given: nil facts against
 * footnote locators, dimensioned facts against linkbase locators, decimals on nil facts, prefixed
 * values against declared namespaces, essence-alias links through definition linkbases, and a
 * context's dimensions against a hypercube tree. Each method reads only its arguments and returns
 * an integer code, a flag or a matching fact, so the methods can be called in any order.
 * chkHyperCubeUpdated is the exception: it also sets the instance field defaultFlagNotAll and
 * leans on the class's logger and on getDomainSet, getDefaultFlag, chkDimension, chkDimensionType
 * and chkDomain.
 */
using com.brarozo.xbrl.validator.common;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.ElementValidators;
using java.lang;
using java.util;
using org.apache.log4j;
using Object = java.lang.Object;
using String = java.lang.String;
using HyperCube = com.brarozo.xbrl.validator.common.HyperCube;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : java.lang.Object
	{
		public virtual int chknilValue(InsElement insElement, InstanceDocument instanceDocument)
		{
			// Gathers the locators of every footnote link into one list, so a single contains call
			// can tell whether any footnote points at this fact.
			List arrFootNoteLink = instanceDocument.getArrFootNoteLink();
			ArrayList arrayList = new ArrayList();
			Locator locator = new Locator();
			for (int i = 0; i < arrFootNoteLink.size(); i++)
			{
				arrayList.addAll(((FootNoteLink) arrFootNoteLink.get(i)).getArrLocator());
			}
			// A fact counts as nil when its reported value is "Nil" in any letter case or xsi:nil
			// is exactly "true"; any other fact gives 0.
			if (String.instancehelper_equalsIgnoreCase(insElement.getReportValue(), "Nil") ||
			    String.instancehelper_equals(insElement.getXsiNil(), "true"))
			{
				if (insElement.getId() != null &&
				    !String.instancehelper_equals(insElement.getId(), ""))
				{
					// Example: id "f12" gives href "#f12"; the result is 1 when no footnote
					// locator equals it under Locator's equality and 0 when one does. A nil fact
					// with a null or empty id always gives 1.
					locator.setHref(new StringBuilder().append("#").append(insElement.getId())
						.toString());
					return !arrayList.contains(locator) ? 1 : 0;
				}
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when the fact's context has a dimension but no extended link in the linkbase
		/// holds a locator for the element, and 0 otherwise; any exception also gives 0.
		/// </summary>
		public virtual int chkItemDimencsionHypecube(InsElement element, InstanceDocument instanceDocument,
			LinkbaseDocument linkbaseDocument, List schemaDocuments)
		{
			try
			{
				ArrayList arrExtendedLink = linkbaseDocument.getArrExtendedLink();
				string dimension = getDimension(element.getContextRef(), instanceDocument.getArrContext());
				if (dimension != null)
				{
					Locator locator = new Locator();
					// Hrefs are compared in underscore form, so "ns:Sales" is looked up as
					// "ns_Sales".
					locator.setHref(String.instancehelper_replace(element.getLocalName(), ':', '_'));
					for (int index = 0; index < arrExtendedLink.size(); ++index)
					{
						if (((ExtendedLink) arrExtendedLink.get(index)).getArrLocators().contains(locator))
							return 0;
					}
					return 1;
				}
				return 0;
			}
			catch (System.Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, this test reads (no precision flag and empty
		/// decimals) or null decimals, and either case gives 1.
		/// </summary>
		public virtual int chkPrecisionWithNil(InsElement insElement)
		{
			if (!insElement.isPrecisionflag() &&
			    String.instancehelper_equals(insElement.getDecimals(), "") ||
			    insElement.getDecimals() == null)
				return 1;
			// Code 4: there is no precision flag, yet decimals is given.
			if (!insElement.isPrecisionflag() &&
			    !String.instancehelper_equals(insElement.getDecimals(), "") &&
			    insElement.getDecimals() != null)
				return 4;
			// From here on the precision flag is set and decimals is non-null. Only a nil fact
			// with non-empty decimals goes on; anything else gives 0.
			if (!String.instancehelper_equals(insElement.getXsiNil(), "true") ||
			    String.instancehelper_equals(insElement.getDecimals(), "") ||
			    insElement.getDecimals() == null)
				return 0;
			// Gives 3 when the attribute is named "decimals" and 2 for any other name. Example:
			// xsi:nil="true" with decimals="2" under the name "decimals" gives 3.
			return !String.instancehelper_equals(insElement.getDecimalsAttributeName(), "decimals")
				? 2
				: 3;
		}

		/// <summary>
		/// Returns true only if the value has a ':' and the text before its first ':' occurs as a
		/// substring of at least one namespace value in the map; the map keys are never compared.
		/// Example: "iso4217:USD" asks whether some namespace value contains "iso4217". A value
		/// that starts with ':' gives an empty prefix, which any namespace value contains.
		/// </summary>
		public virtual bool chkValuePrefix(InsElement ins_element, InstanceDocument inobj)
		{
			int found = 0;
			if (!ins_element.getReportValue().Contains(":"))
				return false;
			Iterator iterator = inobj.getNameSpaceMap().keySet().iterator();
			while (iterator.hasNext())
			{
				string key = (string) iterator.next();
				string nameSpace = (string) inobj.getNameSpaceMap().get(key);
				string prefix = String.instancehelper_substring(ins_element.getReportValue(), 0,
					String.instancehelper_indexOf(ins_element.getReportValue(), ":"));
				if (nameSpace.Contains(prefix))
					found = 1;
			}
			return found != 0;
		}

		/// <summary>
		/// Returns the instance fact that reports the same value under a different name, but only
		/// when the element's definition-linkbase locator has an essence-alias arc leading to that
		/// fact's concept; otherwise it returns null.
		/// </summary>
		public virtual InsElement chkMeasureBasedElementValue(
			InsElement insElement,
			List arrDefinitionLinkbase,
			InstanceDocument instanceDocument,
			List arrSchemaDocument)
		{
			Locator locator = new Locator();
			locator.setHref(String.instancehelper_replace(insElement.getLocalName(), ':', '_'));
			Locator foundLocator = null;
			InsElement matchingElement = null;
			List arrElement = instanceDocument.getArrElement();
			// The loop never stops early, so if several facts qualify, the last one in document
			// order is kept.
			for (int index = 0; index < arrElement.size(); ++index)
			{
				if (String.instancehelper_equals(insElement.getReportValue(),
                         ((InsElement)arrElement.get(index)).getReportValue()) &&
				    !String.instancehelper_equals(insElement.getLocalName(),
                         ((InsElement)arrElement.get(index)).getLocalName()))
					matchingElement = (InsElement) arrElement.get(index);
			}
			for (int index1 = 0; index1 < arrDefinitionLinkbase.size(); ++index1)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument) arrDefinitionLinkbase.get(index1)).getArrExtendedLink();
				for (int linkIndex = 0; linkIndex < arrExtendedLink.size(); ++linkIndex)
				{
					ExtendedLink extendedLink = (ExtendedLink) arrExtendedLink.get(linkIndex);
					// Only extended links whose local name contains "definitionLink" are searched.
					if (extendedLink.getLocalName().Contains("definitionLink"))
					{
						ArrayList arrLocators = extendedLink.getArrLocators();
						if (arrLocators.contains(locator))
						{
							foundLocator = (Locator) arrLocators.get(arrLocators.indexOf(locator));
						}
						else
						{
							// Falls back to the name after ':'; with no ':' indexOf gives -1, so
							// the whole name is used. A separate locator keeps the first one for
							// later links.
							Locator bareLocator = new Locator();
							bareLocator.setHref(String.instancehelper_substring(insElement.getLocalName(),
								String.instancehelper_indexOf(insElement.getLocalName(), ":") + 1));
							if (arrLocators.contains(bareLocator))
								foundLocator = (Locator) arrLocators.get(arrLocators.indexOf(bareLocator));
						}
						// foundLocator is not reset for each link, so a locator found in an
						// earlier link is still used when this link has no match.
						if (foundLocator != null)
						{
							for (int index2 = 0;
								index2 < extendedLink.getArrArcs().size();
								++index2)
							{
								string from = ((Arcs) extendedLink.getArrArcs().get(index2)).getFrom();
								if (String.instancehelper_equals(foundLocator.getLabel(), from) &&
								    String.instancehelper_equals(
									    ((Arcs) extendedLink.getArrArcs().get(index2)).getArcRole(),
                                         "http://www.xbrl.org/2003/arcrole/essence-alias"))
								{
									string to = ((Arcs) extendedLink.getArrArcs().get(index2)).getTo();
									// A separate locator looks up the alias target by href
									// and label.
									Locator aliasLocator = new Locator();
									// The arc's "to" value becomes both the href and the label of
									// the lookup locator before the contains test.
									aliasLocator.setHref(to);
									aliasLocator.setLabel(to);
									if (arrLocators.contains(aliasLocator))
									{
										// Because foundLocator is reassigned here, later arcs in
										// this link are matched from the alias's label, so a chain
										// of aliases is followed in arc order.
										foundLocator = (Locator) arrLocators.get(arrLocators.indexOf(aliasLocator));
										// The concept name is the href text after '#', or the
										// whole href when there is no '#'. Example:
										// "a.xsd#ns_Sales" gives "ns_Sales", which matches a local
										// name "ns_Sales" or one ending in ":ns_Sales".
										if (matchingElement != null &&
										    (String.instancehelper_equals(matchingElement.getLocalName(),
                                                 String
                                                    .instancehelper_substring(foundLocator.getHref(),
                                                        String.instancehelper_indexOf(foundLocator.getHref(), "#") + 1)) ||
										    String.instancehelper_endsWith(matchingElement.getLocalName(),
											    new StringBuilder().append(":").append(
												    String.instancehelper_substring(foundLocator.getHref(),
													    String.instancehelper_indexOf(foundLocator.getHref(), "#") +
													    1)).toString())))
											return matchingElement;
									}
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Decides whether a context's dimensions fit a hypercube whose children are its
		/// dimensions. contextDomainList holds the member for the dimension at the same index of
		/// contextDimList. When closed is "true" the fit must be exact; otherwise the context may
		/// carry extra dimensions.
		/// </summary>
		public virtual bool chkHyperCubeUpdated(
			string hyperCube,
			List contextDimList,
			List contextDomainList,
			string closed,
			HyperCube cube,
			List arcsList,
			List locatorList,
			string hyperCubeType,
			List unusableList)
		{
			logger.log(Level.INFO,
                "Entering chkHyperCube method which takes Two Strings and Segment as paramter of InsElementValidator");
			HashSet dimensionSet = new HashSet();
			int defaultFlag = 0;
			HashMap domainMap = new HashMap();
			// Each child's value becomes a dimension name and is mapped to the domain set that
			// getDomainSet collects for it, using unusableList.
			Iterator childIterator = cube.getChild().iterator();
			while (childIterator.hasNext())
			{
				HyperCube child = (HyperCube) childIterator.next();
				dimensionSet.add(child.getValue());
				HashSet domainSet = new HashSet();
				getDomainSet(child, domainSet, unusableList);
				domainMap.put(child.getValue(), domainSet);
			}
			if (dimensionSet.size() > 0)
			{
				Iterator dimensionIterator = dimensionSet.iterator();
				while (dimensionIterator.hasNext())
				{
					// defaultFlag ends as 1 if any cube dimension reports a default through
					// getDefaultFlag.
					defaultFlag = !getDefaultFlag((string) dimensionIterator.next()) ? 0 : 1;
					if (defaultFlag != 0)
						break;
				}
			}
			// A cube with a defaulted dimension accepts a context with no dimensions when
			// hyperCubeType is "all".
			if (defaultFlag != 0 && contextDimList.size() == 0 && String.instancehelper_equals(hyperCubeType, "all"))
				return true;
			if (defaultFlag != 0)
				defaultFlagNotAll = true;
			if (String.instancehelper_equals(closed, "true"))
			{
				if (dimensionSet.size() == 0 && contextDimList.size() > 0)
				{
					logger.log(Level.INFO,
                         "Exiting chkHyperCube method which returns true, of InsElementValidator");
					return false;
				}
				if (dimensionSet.size() > 0 && contextDimList.size() == 0)
					return false;
				// Context names are turned from ':' to '_' form to match the cube values. For each
				// dimension the checks are membership, then chkDimension, then chkDimensionType:
				// type 1 returns true at once without looking at the remaining dimensions, type 2
				// returns false, and any other type goes on to the domain check. Two empty lists
				// fall through to the final true.
				if (dimensionSet.size() == contextDimList.size())
				{
					for (int index = 0; index < contextDimList.size(); ++index)
					{
						if (!dimensionSet.contains(String.instancehelper_replace((string)contextDimList.get(index), ':', '_')))
							return false;
						int flag = chkDimension(dimensionSet, (string) contextDimList.get(index)) ? 1 : 0;
						if (flag == 0)
						{
							logger.log(Level.INFO,
                                 "Exiting chkHyperCube method method which returns false, of InsElementValidator");
							return false;
						}
						int dimensionType = chkDimensionType((string) contextDimList.get(index));
						if (dimensionType == 1)
							return true;
						if (dimensionType == 2)
							return false;
						flag = chkDomain((HashSet) domainMap.get(String.instancehelper_replace(
                            (string)contextDimList.get(index), ':', '_')), (string) contextDomainList.get(index))
							? 1
							: 0;
						if (flag == 0)
							return false;
					}
				}
				else
				{
					// For a closed cube with unequal counts, only a context with fewer dimensions
					// can pass, and only set membership is checked, with no type or domain check.
					// Example: cube {a_X, a_Y} with context ["a:X"] gives true.
					if (dimensionSet.size() > contextDimList.size())
					{
						for (int index = 0; index < contextDimList.size(); ++index)
						{
							if (!dimensionSet.contains(String.instancehelper_replace((string)contextDimList.get(index), ':',
                                    '_')))
								return false;
						}
						logger.log(Level.INFO,
                             "Exiting chkHyperCube method which method which returns false, of InsElementValidator");
						return true;
					}

					return false;
				}
			}
			else
			{
				// For an open cube, no dimensions accepts any context. A context with fewer
				// dimensions than the cube, but more than zero, ends in the final else and gives
				// false.
				if (dimensionSet.size() == 0)
				{
					logger.log(Level.INFO,
                         "Exiting chkHyperCube method which returns true, of InsElementValidator");
					return true;
				}
				if (dimensionSet.size() > 0 && contextDimList.size() == 0)
					return false;
				if (dimensionSet.size() == contextDimList.size())
				{
					for (int index = 0; index < contextDimList.size(); ++index)
					{
						if (!dimensionSet.contains(String.instancehelper_replace((string)contextDimList.get(index), ':', '_')))
							return false;
						int flag = chkDimension(dimensionSet, (string) contextDimList.get(index)) ? 1 : 0;
						if (flag == 0)
						{
							logger.log(Level.INFO,
                                 "Exiting chkHyperCube method method which returns false, of InsElementValidator");
							return false;
						}
						int dimensionType = chkDimensionType((string) contextDimList.get(index));
						if (dimensionType == 1)
							return true;
						if (dimensionType == 2)
							return false;
						flag = chkDomain((HashSet) domainMap.get(String.instancehelper_replace(
                            (string)contextDimList.get(index), ':', '_')), (string) contextDomainList.get(index))
							? 1
							: 0;
						if (flag == 0)
							return false;
					}
				}
				else if (dimensionSet.size() < contextDimList.size())
				{
					// Here the context has more dimensions than the cube. Each cube dimension is
					// sought in the context and checked as above. Context dimensions outside the
					// cube are ignored, and a cube dimension missing from the context is not
					// rejected.
					Iterator iterator = dimensionSet.iterator();
					int matched = 0;
					while (iterator.hasNext())
					{
						string dimension = (string) iterator.next();
						for (int index = 0; index < contextDimList.size(); ++index)
						{
							if (String.instancehelper_equals(dimension,
                                     String.instancehelper_replace((string)contextDimList.get(index), ':', '_')))
							{
								++matched;
								int flag = chkDimension(dimensionSet, (string) contextDimList.get(index)) ? 1 : 0;
								if (flag == 0)
								{
									logger.log(Level.INFO,
                                         "Exiting chkHyperCube method method which returns false, of InsElementValidator");
									return false;
								}
								int dimensionType = chkDimensionType((string) contextDimList.get(index));
								if (dimensionType == 1)
									return true;
								if (dimensionType == 2)
									return false;
								flag = chkDomain((HashSet) domainMap.get(String.instancehelper_replace(
                                    (string)contextDimList.get(index), ':', '_')),
									(string) contextDomainList.get(index)) ? 1 : 0;
								if (flag == 0)
									return false;
							}

							// This break leaves only the inner loop, once the number of matches
							// reaches the number of cube dimensions.
							if (matched == dimensionSet.size())
								break;
						}
					}
				}
				else
					return false;
			}

			// Reached when every checked dimension passed, or when an empty cube was checked
			// against an empty context.
			logger.log(Level.INFO, "Exiting chkHyperCube method which returns true,of InsElementValidator");
			return true;
		}
	}
}
