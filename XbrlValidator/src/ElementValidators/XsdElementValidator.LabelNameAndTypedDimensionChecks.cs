/*
 * Checks one schema element at a time against label and naming rules, and inspects its
 * typedDomainRef and substitution group, using the linkbases and schemas held by localDAO. The
 * label check walks every label link and matches locators whose href fragment equals the element
 * id. It collects the label resources reached through getArcLabelConcept and records three
 * findings as error codes: a missing standard label, an abstract label without a bracketed suffix,
 * and labels that share a role. The name and id checks write codes straight into the caller's
 * TreeMap. The typed-dimension helpers record nothing and only return 1 for a failed test and 0
 * otherwise. Each error detail is the element name or id joined to its line number with "!!".
 */
using System;
using System.Text.RegularExpressions;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class XsdElementValidator : java.lang.Object
	{
		/// <summary>
		/// Returns 0 in every case, so its findings exist only in the two maps. FRTA codes are
		/// added only when localDAO.isCHKFRTA() is set, and inconsistency codes only when
		/// isInconsistency() is set.
		/// </summary>
		public virtual int chkStandardLabel(XsdElement xe, java.util.TreeMap localErrorHash, java.util.TreeMap localErrorHashInconsistency)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator");
			string elementId = xe.getId();
			int labelLacksSuffix = 0;
			int sameRoleLabelCount = 0;
			int standardLabelFound = 0;
			int labelLinkFound = 0;
			java.util.HashSet labelLanguages = new java.util.HashSet();
			java.util.List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				java.util.List arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink();
				for (int j = 0; j < arrExtendedLink.size(); j++)
				{
					string result = ((ExtendedLink)arrExtendedLink.get(j)).getLocalName();
					// labelLinkFound records that at least one label link exists. Without one, a missing
					// standard label is not reported.
					if (result.Contains("labelLink"))
					{
						labelLinkFound = 1;
						java.util.List arrLocators = ((ExtendedLink)arrExtendedLink.get(j)).getArrLocators();
						for (int num5 = 0; num5 < arrLocators.size(); num5++)
						{
							// Compares the href text after the first '#'. An href with no '#'
							// gives IndexOf -1, so Substring(0) compares the whole href. Example:
							// "schema.xsd#ex_Revenue" matches element id "ex_Revenue".
							if (elementId.Equals(((Locator)arrLocators.get(num5)).getHref().Substring(((Locator)arrLocators.get(num5)).getHref().IndexOf('#') + 1)))
							{
								// conceptLabels holds the labels reached from this locator through
								// getArcLabelConcept. Only resources whose label is in it are
								// treated as labels of this element.
								java.util.ArrayList conceptLabels = getArcLabelConcept((ExtendedLink)arrExtendedLink.get(j), ((Locator)arrLocators.get(num5)).getLabel());
								java.util.List arrResources = ((ExtendedLink)arrExtendedLink.get(j)).getArrResources();
								if (arrResources.size() > 0)
								{
									java.util.ArrayList labelResources = new java.util.ArrayList();
									for (int k = 0; k < arrResources.size(); k++)
									{
										string role = ((Resources)arrResources.get(k)).getRole();
										// Every label reached from this element's locator is kept,
										// but only a standard-role or role-less one sets standardLabelFound. The
										// continue stops the next test from adding it a second
										// time.
										if (conceptLabels.contains(((Resources)arrResources.get(k)).getLabel()))
										{
											if (role.Equals("http://www.xbrl.org/2003/role/label") || role.Equals(""))
											{
												logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
												standardLabelFound = 1;
												labelResources.add(arrResources.get(k));
												continue;
											}
										}
										if (conceptLabels.contains(((Resources)arrResources.get(k)).getLabel()))
										{
											logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
											labelResources.add(arrResources.get(k));
										}
									}
									// Reset for each matching locator that has resources, so when
									// an element has several label locators only the last one's
									// suffix result survives.
									labelLacksSuffix = 0;
									int m;
									// Only elements whose abstract value is non-empty and not
									// "false" are checked, so "true" or any other value counts as
									// abstract.
									if (!xe.getAbstrct().Equals("") && !xe.getAbstrct().Equals("false"))
									{
										m = 0;
										while (m < labelResources.size())
										{
											if (((Resources)labelResources.get(m)).getRole().Equals("http://www.xbrl.org/2003/role/label"))
											{
												// The text is XML-escaped before searching. None of
												// the suffixes contains a character that escapeXml
												// changes, so escaping does not alter which suffix
												// is found.
												string s = org.apache.commons.lang.StringEscapeUtils.escapeXml(((Resources)labelResources.get(m)).getTextcontent());
												// A standard-role label containing none of these
												// suffixes sets the flag and ends the scan. For
												// example, "Revenue [Abstract]" passes, while
												// "Revenue" leads to inconsistency_200-0006.
												if (!s.Contains("[Line Items]") && !s.Contains("line items]") && !s.Contains("[Abstract]") && !s.Contains("[abstract]") && !s.Contains("[Table]") && !s.Contains("[table]") && !s.Contains("[Member]") && !s.Contains("[member]") && !s.Contains("[Axis]") && !s.Contains("[axis]"))
												{
													labelLacksSuffix = 1;
													break;
												}
											}
											m++;
										}
									}
									// For each collected label, counts how many collected labels
									// share its role, itself included, so a count above 1 means at
									// least two labels carry one role. The loop stops at the first
									// such role, and the language of every counted label goes into
									// labelLanguages.
									for (m = 0; m < labelResources.size(); m++)
									{
										sameRoleLabelCount = 0;
										for (int l = 0; l < labelResources.size(); l++)
										{
											if (((Resources)labelResources.get(m)).getRole().Equals(((Resources)labelResources.get(l)).getRole()) && conceptLabels.contains(((Resources)labelResources.get(l)).getLabel()))
											{
												sameRoleLabelCount++;
												labelLanguages.add(((Resources)labelResources.get(l)).getLang());
											}
										}
										if (sameRoleLabelCount > 1)
										{
											break;
										}
									}
								}
							}
						}
					}
				}
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
			// A missing standard label matters only if some label link was seen. It is reported
			// under the element name, as an FRTA code, an inconsistency code, or both, depending
			// on which checks localDAO enables.
			if (labelLinkFound != 0 && standardLabelFound == 0)
			{
				if (localDAO.isCHKFRTA())
				{
					ErrorModel.addErrorCode("frta_xsd_element_6", localErrorHash, xe.getName() + "!!" + xe.getLinenumber());
				}
				if (localDAO.isInconsistency())
				{
					ErrorModel.addErrorCode("inconsistency_200-0005", localErrorHashInconsistency, xe.getName() + "!!" + xe.getLinenumber());
				}
			}
			if (labelLacksSuffix != 0 && localDAO.isInconsistency())
			{
				// Unlike the other codes in this method, this one is keyed by the element id
				// rather than its name.
				ErrorModel.addErrorCode("inconsistency_200-0006", localErrorHashInconsistency, xe.getId() + "!!" + xe.getLinenumber());
			}
			// Fires when the last duplicate count is above one and every counted label carried the
			// same language. labelLanguages is never cleared between locators, and sameRoleLabelCount holds only the
			// value from the final pass.
			if (sameRoleLabelCount > 1 && labelLanguages.size() == 1 && localDAO.isCHKFRTA())
			{
				ErrorModel.addErrorCode("frta_2.1.18", localErrorHash, xe.getName() + "!!" + xe.getLinenumber());
			}

			return 0;
		}

		/// <summary>
		/// Applies the name and id rules only when both are non-empty, which also keeps the [0]
		/// indexing below in range.
		/// </summary>
		public virtual void checkEleNameId(XsdElement xe, java.util.TreeMap localErrorHash)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator");
			char[] nameChars = xe.getName().ToCharArray();
			char[] idChars = xe.getId().ToCharArray();
			string name = xe.getName();
			string id = xe.getId();
			if (name.Length != 0 && id.Length != 0)
			{
				// The pattern is a single character class anchored at both ends, so it matches
				// only when the whole name is exactly one of the listed characters. The spaces
				// inside the class count as members too.
				if (Regex.IsMatch(name, "\\A[\\( ) * + \\[ \\] ? \\\\ / ^ { } | @ # % ^ = ~ ` “ „ ; : , < > & $]\\z"))
				{
					ErrorModel.addErrorCode("60805a", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
				if (Regex.IsMatch(id, "\\A[\\( ) * + \\[ \\] ? \\\\ / ^ { } | @ # % ^ = ~ ` “ „ ; : , < > & $]\\z"))
				{
					ErrorModel.addErrorCode("60805e", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
				// These three tests form an else-if chain, so at most one of 60805b, 60805c and
				// 60729 is added. A leading underscore on the name or id comes first, then a name
				// not starting with an ASCII capital A–Z, then a name longer than 200 characters.
				// Example: a 201-character name "revenue…" gets only 60805c.
				if (nameChars[0] == '_' || idChars[0] == '_')
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator,return 2");
					ErrorModel.addErrorCode("60805b", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
				else if (nameChars[0] < 'A' || nameChars[0] > 'Z')
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator,return 3");
					ErrorModel.addErrorCode("60805c", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
				else if (xe.getName().Length > 200)
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator,return 4");
					ErrorModel.addErrorCode("60729", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
				// Checked independently of the chain above, with a 256-character limit for the id.
				if (xe.getId().Length > 256)
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator,return 6");
					ErrorModel.addErrorCode("60805f", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
				// chkStandardLabelforLC3 receives the id, the name and every linkbase document,
				// and a result of 1 adds 60805.
				if (chkStandardLabelforLC3(id, name, localDAO.getArrLinkbaseDocument()) == 1)
				{
					ErrorModel.addErrorCode("60805", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
		}

		/// <summary>
		/// Applies the same one-character id pattern and chkStandardLabelforLC3 test as
		/// checkEleNameId, but records inconsistency codes and skips the underscore, capital-letter
		/// and length rules.
		/// </summary>
		public virtual void checkInconsistencyEleNameId(XsdElement xe, java.util.TreeMap localErrorHash)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator");
			string name = xe.getName();
			string id = xe.getId();
			if (name.Length != 0 && id.Length != 0)
			{
				if (Regex.IsMatch(id, "\\A[\\( ) * + \\[ \\] ? \\\\ / ^ { } | @ # % ^ = ~ ` “ „ ; : , < > & $]\\z"))
				{
					ErrorModel.addErrorCode("inconsistency_100-0013a", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
				if (chkStandardLabelforLC3(id, name, localDAO.getArrLinkbaseDocument()) == 1)
				{
					ErrorModel.addErrorCode("inconsistency_100-0013", localErrorHash, xe.getId() + "!!" + xe.getLinenumber());
				}
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
		}

		/// <summary>
		/// Returns 0 when the typedDomainRef resolves to an element of a loaded schema, and 1
		/// otherwise.
		/// </summary>
		public virtual int chkOutOfDTSSchema(XsdElement xe)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering if statement chkOutOfDTSSchema method, which takes XsdElement as parameter,of XsdELementValidator");
			int hashIndex = xe.getTypedDomainRef().IndexOf('#');
			// A ref starting with '#' names no file and returns 0 without any lookup. A ref
			// without '#' has no element part and returns 1.
			if (hashIndex == 0)
			{
				return 0;
			}
			if (hashIndex == -1)
			{
				return 1;
			}
			// Splits the ref at the first '#'. For example, "dims.xsd#ex_Dom" gives the file part
			// "dims.xsd" and a probe element whose id is "ex_Dom".
			string typedDomainRef = xe.getTypedDomainRef().Substring(0, xe.getTypedDomainRef().IndexOf('#'));
			XsdElement xsdElement = new XsdElement();
			xsdElement.setId(xe.getTypedDomainRef().Substring(xe.getTypedDomainRef().IndexOf('#') + 1));
			java.util.List arrSchemaDocument = localDAO.getArrSchemaDocument();
			for (int i = 0; i < arrSchemaDocument.size(); i++)
			{
				// A schema matches when its file name ends the file part, so a path prefix before
				// the file name still matches. Only the first matching schema is tested, and a
				// miss there returns 1 without checking the rest.
				if (typedDomainRef.EndsWith(((SchemaDocument)arrSchemaDocument.get(i)).getFileName(), StringComparison.Ordinal))
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkOutOfDTSSchema method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
					// The lookup goes through the list's contains, so the element is found only as
					// far as XsdElement's equality treats the id-only probe as equal.
					if (((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().contains(xsdElement))
					{
						return 0;
					}
					return 1;
				}
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkOutOfDTSSchema method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
			return 1;
		}

		/// <summary>
		/// Returns 1 when the typedDomainRef has no '#' and 0 otherwise, so an empty ref returns 1.
		/// </summary>
		public virtual int chkTypedDimensionfURI(XsdElement xe)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering if statement chkTypedDimensionfURI method, which takes XsdElement as parameter,of XsdELementValidator");
			string typedDomainRef = xe.getTypedDomainRef();
			if (!typedDomainRef.Contains("#"))
			{
				logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkTypedDimensionfURI method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
				return 1;
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkOutOfDTSSchema method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}

		public virtual int chkTypedDomainRefURI(XsdElement xe)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering if statement chkTypedDomainRefURI method, which takes XsdElement as parameter,of XsdELementValidator");
			string typedDomainRef = xe.getTypedDomainRef();
			// Returns 1 only when the ref contains none of ".xsd", ".xml" and "#". For example,
			// "dims.xsd" with no fragment still returns 0.
			if (!typedDomainRef.Contains(".xsd"))
			{
				string typedDomainRef2 = xe.getTypedDomainRef();
				if (!typedDomainRef2.Contains(".xml"))
				{
					string typedDomainRef3 = xe.getTypedDomainRef();
					if (!typedDomainRef3.Contains("#"))
					{
						logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkTypedDomainRefURI method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
						return 1;
					}
				}
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkTypedDomainRefURI method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Returns 0 when the substitution group contains "dimensionItem", or when it names an
		/// element of a loaded schema whose own substitution group ends with "dimensionItem";
		/// otherwise it returns 1. Only that one level of substitution is followed.
		/// </summary>
		public virtual int chkTypedDomainRef(XsdElement xe)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering if statement chkTypedDomainRef method, which takes XsdElement as parameter,of XsdELementValidator");
			string substitutionGroup = xe.getSubstitutionGroup();
			if (!substitutionGroup.Contains("dimensionItem"))
			{
				logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkTypedDomainRef method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
				java.util.List arrSchemaDocument = localDAO.getArrSchemaDocument();
				// The probe is built from the substitution group with ':' replaced by '_', so
				// "ex:customDim" becomes "ex_customDim". It is then located through the list's
				// contains and indexOf.
				XsdElement element = new XsdElement(xe.getSubstitutionGroup().Replace(":", "_"));
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					java.util.List arrXsdElement = ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement();
					if (arrXsdElement.contains(element) && ((XsdElement)arrXsdElement.get(arrXsdElement.indexOf(element))).getSubstitutionGroup().EndsWith("dimensionItem", StringComparison.Ordinal))
					{
						return 0;
					}
				}
				return 1;
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting if statement chkTypedDomainRef method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}
	}

}
