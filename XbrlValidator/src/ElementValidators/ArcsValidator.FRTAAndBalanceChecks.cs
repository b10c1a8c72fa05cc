/*
 * Runs rule checks on one arc of an extended link, reading the loaded schema and linkbase
 * documents through localDAO. The three int checks return 1 when the arc breaks their rule and 0
 * otherwise. One flags a child reached more than once from the same parent in presentation links
 * of the same role. One flags an arc outranked by priority by an imported linkbase's arc between
 * the same concepts. One flags an arc weight whose sign conflicts with the debit or credit
 * balances of its two concepts. The two void checks compare a primary item's children in the given
 * link with those in other links of the same role and record differences as "hypChildInDef"
 * entries in the passed error map.
 */
using com.brarozo.xbrl.validator.common;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using java.util.regex;
using HyperCube = com.brarozo.xbrl.validator.common.HyperCube;
namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator : java.lang.Object
	{
		/// <summary>
		/// Returns 1 when this arc's parent reaches the same child concept through more than one
		/// counted arc, pooled from all presentation links sharing extendedLink's role, else 0.
		/// </summary>
		public virtual int chkFRTAParentChildRelationShip(Locator from, Locator to, Arcs arcs, ExtendedLink extendedLink)
		{
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			ArrayList presentationLocators = new ArrayList();
			ArrayList presentationArcs = new ArrayList();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink();
				int j = 0;
				while (j < ((List)arrExtendedLink).size())
				{
					// Links are matched by a local name containing "presentationLink" and an exact
					// role match, so locators and arcs from several linkbase files with that role
					// are pooled together.
					if (String.instancehelper_contains(((ExtendedLink)((List)arrExtendedLink).get(j)).getLocalName(), "presentationLink") && String.instancehelper_equals(extendedLink.getRole(), ((ExtendedLink)((List)arrExtendedLink).get(j)).getRole()))
					{
						((List)presentationLocators).addAll(((ExtendedLink)((List)arrExtendedLink).get(j)).getArrLocators());
						presentationArcs.addAll(((ExtendedLink)((List)arrExtendedLink).get(j)).getArrArcs());
					}
					j++;
				}
			}
			java.util.ArrayList childLabels = new java.util.ArrayList();
			for (int j = 0; j < ((List)presentationLocators).size(); j++)
			{
				// A concept can appear under several locator labels; every label whose href equals
				// the child's href is gathered so that arcs to any of them count.
				if (String.instancehelper_equals(to.getHref(), ((Locator)((List)presentationLocators).get(j)).getHref()))
				{
					((List)childLabels).add(((Locator)((List)presentationLocators).get(j)).getLabel());
				}
			}
			int matchCount = 0;
			// With zero or one label the arc scan is skipped and 0 is returned.
			if (((List)childLabels).size() > 1)
			{
				for (int j = 0; j < presentationArcs.size(); j++)
				{
					// A candidate counts when it is not prohibited, points to one of the child
					// labels, and has this arc's arcrole, from label and use. At least one of the
					// two arcs must also have an empty preferred label, so a candidate is skipped
					// when both carry non-empty ones.
					if ((!String.instancehelper_equals(((Arcs)((List)presentationArcs).get(j)).getUse(), "prohibited") && String.instancehelper_equals(arcs.getArcRole(), ((Arcs)((List)presentationArcs).get(j)).getArcRole()) && String.instancehelper_equals(arcs.getFrom(), ((Arcs)((List)presentationArcs).get(j)).getFrom()) && ((List)childLabels).contains(((Arcs)((List)presentationArcs).get(j)).getTo()) && String.instancehelper_equals(arcs.getUse(), ((Arcs)((List)presentationArcs).get(j)).getUse())) && (String.instancehelper_equals(arcs.getPreferedLabel(), "") || String.instancehelper_equals(((Arcs)((List)presentationArcs).get(j)).getPreferedLabel(), "")))
					{
						matchCount++;
					}
					// Example: the child href is held by labels c1 and c2, and arcs p->c1 and
					// p->c2 both lack a preferred label. The second match makes matchCount 2, and
					// 1 is returned during the scan.
					if (matchCount > 1)
					{
						return 1;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when an arc in a linkbase reachable through the imports of the schema
		/// referencing linkbaseFileName joins the same two concepts with the same arcrole and
		/// outranks this arc, else 0.
		/// </summary>
		public virtual int chkFRTADistinctPriorityValue(Locator fromLocator, Locator toLocator, Arcs arcs, ExtendedLink extendedLink, string linkbaseFileName)
		{
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			ArrayList importedLocators = new ArrayList();
			HashSet toLabels = new HashSet();
			HashSet fromLabels = new HashSet();
			ArrayList importedArcs = new ArrayList();
			List arrSchemaDocument = localDAO.getArrSchemaDocument();
			for (int i = 0; i < arrSchemaDocument.size(); i++)
			{
				List arrlinkBaseRef = ((SchemaDocument)arrSchemaDocument.get(i)).getArrlinkBaseRef();
				for (int j = 0; j < arrlinkBaseRef.size(); j++)
				{
					// Documents are matched by suffix: a reference resolves to a loaded document
					// when its href or schemaLocation ends with that document's file name.
					if (String.instancehelper_endsWith(((LinkBaseRef)arrlinkBaseRef.get(j)).getHref(), linkbaseFileName))
					{
						List arrImport = ((SchemaDocument)arrSchemaDocument.get(i)).getArrImport();
						for (int k = 0; k < arrImport.size(); k++)
						{
							for (int l = 0; l < arrSchemaDocument.size(); l++)
							{
								if (String.instancehelper_endsWith(((Import)arrImport.get(k)).getSchemaLocation(), ((SchemaDocument)arrSchemaDocument.get(l)).getFileName()))
								{
									List arrlinkBaseRef2 = ((SchemaDocument)arrSchemaDocument.get(l)).getArrlinkBaseRef();
									for (int m = 0; m < arrLinkbaseDocument.size(); m++)
									{
										for (int n = 0; n < arrlinkBaseRef2.size(); n++)
										{
											if (String.instancehelper_endsWith(((LinkBaseRef)arrlinkBaseRef2.get(n)).getHref(), ((LinkbaseDocument)arrLinkbaseDocument.get(m)).getFileName()))
											{
												ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(m)).getArrExtendedLink();
												for (int num = 0; num < ((List)arrExtendedLink).size(); num++)
												{
													// Only extended links with extendedLink's local name
													// and role contribute; their locators and arcs
													// accumulate across every linkbase visited and are
													// never reset between schemas.
													if (String.instancehelper_equals(extendedLink.getLocalName(), ((ExtendedLink)((List)arrExtendedLink).get(num)).getLocalName()) && String.instancehelper_equals(extendedLink.getRole(), ((ExtendedLink)((List)arrExtendedLink).get(num)).getRole()))
													{
														((List)importedLocators).addAll(((ExtendedLink)((List)arrExtendedLink).get(num)).getArrLocators());
														importedArcs.addAll(((ExtendedLink)((List)arrExtendedLink).get(num)).getArrArcs());
													}
													// These label and arc scans run after each extended
													// link, matched or not, over everything gathered so
													// far, so earlier arcs are tested again against
													// labels added later.
													for (int j2 = 0; j2 < ((List)importedLocators).size(); j2++)
													{
														// Labels are gathered by href because a label only
														// names a locator within its link; the sets hold
														// repeated labels once.
														if (String.instancehelper_equals(toLocator.getHref(), ((Locator)((List)importedLocators).get(j2)).getHref()))
														{
															toLabels.add(((Locator)((List)importedLocators).get(j2)).getLabel());
														}
													}
													for (int j2 = 0; j2 < ((List)importedLocators).size(); j2++)
													{
														if (String.instancehelper_equals(fromLocator.getHref(), ((Locator)((List)importedLocators).get(j2)).getHref()))
														{
															fromLabels.add(((Locator)((List)importedLocators).get(j2)).getLabel());
														}
													}
													for (int j2 = 0; j2 < ((List)importedArcs).size(); j2++)
													{
														// The imported arc wins in three cases: this arc has
														// the same use and a lower priority; this arc is
														// prohibited and its priority is at most the
														// imported one; or this arc is optional and lower.
														// Example: this arc optional with priority 0 against
														// an imported arc with priority 1 returns 1.
														// Priorities are parsed with Double.parseDouble, so
														// both must be numeric text.
														if (fromLabels.contains(((Arcs)((List)importedArcs).get(j2)).getFrom()) && toLabels.contains(((Arcs)((List)importedArcs).get(j2)).getTo()) && String.instancehelper_equals(((Arcs)((List)importedArcs).get(j2)).getArcRole(), arcs.getArcRole()) && ((String.instancehelper_equals(arcs.getUse(), ((Arcs)((List)importedArcs).get(j2)).getUse()) && Double.parseDouble(arcs.getPriority()) < Double.parseDouble(((Arcs)((List)importedArcs).get(j2)).getPriority())) || (String.instancehelper_equals(arcs.getUse(), "prohibited") && Double.parseDouble(arcs.getPriority()) <= Double.parseDouble(((Arcs)((List)importedArcs).get(j2)).getPriority())) || (String.instancehelper_equals(arcs.getUse(), "optional") && Double.parseDouble(arcs.getPriority()) < Double.parseDouble(((Arcs)((List)importedArcs).get(j2)).getPriority()))))
														{
															return 1;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when the arc's weight sign disagrees with the balances of its two concepts,
		/// else 0; each balance is found by resolving the concept's locator href to a schema
		/// document and element.
		/// </summary>
		public virtual int chkBalance(Locator fromLocator, Locator toLocator, Arcs ar, ExtendedLink extendedLink)
		{
			XsdElement xsdElement = new XsdElement();
			SchemaDocument firstSchemaDoc = new SchemaDocument();
			string fromBalance = null;
			string toBalance = null;
			// The locator is found again in extendedLink's own list by indexOf. Its href is split
			// at '#': the part after it is the element id. The file name is whatever follows the
			// last backslash, or else the last slash. For example, "schemas/abc.xsd#x_Item" gives
			// file "abc.xsd" and id "x_Item".
			string href = ((Locator)extendedLink.getArrLocators().get(extendedLink.getArrLocators().indexOf(fromLocator))).getHref();
			string[] hrefParts = String.instancehelper_split(href, "#");
			xsdElement.setId(hrefParts[1]);
			if (String.instancehelper_contains(hrefParts[0], "\\"))
			{
				firstSchemaDoc.setFileName(String.instancehelper_substring(hrefParts[0], String.instancehelper_lastIndexOf(hrefParts[0], "\\") + 1));
			}
			else if (String.instancehelper_contains(hrefParts[0], "/"))
			{
				firstSchemaDoc.setFileName(String.instancehelper_substring(hrefParts[0], String.instancehelper_lastIndexOf(hrefParts[0], "/") + 1));
			}
			else
			{
				firstSchemaDoc.setFileName(hrefParts[0]);
			}
			try
			{
				// indexOf with these probe objects depends on the equals of SchemaDocument and
				// XsdElement; when nothing matches it returns -1 and get(-1) throws into the
				// catch.
				SchemaDocument schemaDocument = (SchemaDocument)localDAO.getArrSchemaDocument().get(localDAO.getArrSchemaDocument().indexOf(firstSchemaDoc));
				fromBalance = ((XsdElement)schemaDocument.getArrXsdElement().get(schemaDocument.getArrXsdElement().indexOf(xsdElement))).getBalance();
			}
			catch (System.Exception ex)
			{
				// Exceptions that map to java.lang.Exception are printed and leave fromBalance
				// null; anything else, such as an Error, is rethrown.
				System.Exception mapped = ikvm.runtime.Util.mapException(ex);
				if (!(mapped is Exception))
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(mapped);
			}
			// The same probe objects are reused for the to side; both setters overwrite the from
			// side's values before the second lookup.
			href = ((Locator)extendedLink.getArrLocators().get(extendedLink.getArrLocators().indexOf(toLocator))).getHref();
			hrefParts = String.instancehelper_split(href, "#");
			xsdElement.setId(hrefParts[1]);
			if (String.instancehelper_contains(hrefParts[0], "\\"))
			{
				firstSchemaDoc.setFileName(String.instancehelper_substring(hrefParts[0], String.instancehelper_lastIndexOf(hrefParts[0], "\\") + 1));
			}
			else if (String.instancehelper_contains(hrefParts[0], "/"))
			{
				firstSchemaDoc.setFileName(String.instancehelper_substring(hrefParts[0], String.instancehelper_lastIndexOf(hrefParts[0], "/") + 1));
			}
			else
			{
				firstSchemaDoc.setFileName(hrefParts[0]);
			}
			try
			{
				SchemaDocument schemaDocument = (SchemaDocument)localDAO.getArrSchemaDocument().get(localDAO.getArrSchemaDocument().indexOf(firstSchemaDoc));
				toBalance = ((XsdElement)schemaDocument.getArrXsdElement().get(schemaDocument.getArrXsdElement().indexOf(xsdElement))).getBalance();
			}
			catch (System.Exception ex)
			{
				System.Exception mapped = ikvm.runtime.Util.mapException(ex);
				if (!(mapped is Exception))
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(mapped);
			}
			// equalsIgnoreCase is false against null, so if either balance was not found neither
			// branch applies and 0 is returned. Opposite balances need a weight of at most 0 and
			// equal balances a weight of at least 0. For example, debit to credit with weight "1"
			// returns 1, credit to credit with "-1" returns 1, and weight "0" never does.
			if ((String.instancehelper_equalsIgnoreCase("debit", fromBalance) && String.instancehelper_equalsIgnoreCase("credit", toBalance)) || (String.instancehelper_equalsIgnoreCase("credit", fromBalance) && String.instancehelper_equalsIgnoreCase("debit", toBalance)))
			{
				if (Float.parseFloat(ar.getWeight()) > 0f)
				{
					return 1;
				}
			}
			else if ((String.instancehelper_equalsIgnoreCase("debit", fromBalance) && String.instancehelper_equalsIgnoreCase("debit", toBalance)) || (String.instancehelper_equalsIgnoreCase("credit", fromBalance) && String.instancehelper_equalsIgnoreCase("credit", toBalance)))
			{
				if (Float.parseFloat(ar.getWeight()) < 0f)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Records "hypChildInDef" errors when locator's children in extendedLink differ from its
		/// children in the links whose local name contains localName and whose role matches.
		/// </summary>
		public virtual void chkprimaryItemChildInPre(Locator locator, Locator locator2, ExtendedLink extendedLink, string localName, TreeMap bestPracticeErrorHash)
		{
			ArrayList unusableList = new ArrayList();
			HashSet childElements = new HashSet();
			HashSet otherChildElements = new HashSet();
			HashSet hashSet3 = new HashSet();
			ArrayList linkArcs = new ArrayList();
			ArrayList matchingLinkArcs = new ArrayList();
			((List)linkArcs).addAll(extendedLink.getArrArcs());
			ArrayList linkLocators = new ArrayList();
			((List)linkLocators).addAll(extendedLink.getArrLocators());
			HyperCube hyperCube = new HyperCube();
			// childElements is read afterwards as a set of element names, filled here by
			// getAllChildHypercubePrimaryDefPre.
			getAllChildHypercubePrimaryDefPre(unusableList, hyperCube, extendedLink, locator, childElements);
			ArrayList matchingLinkLocators = new ArrayList();
			Iterator enumerator = childElements.iterator();
			while (enumerator.hasNext())
			{
				string childName = (string)enumerator.next();
				XsdElement xsdElement = null;
				int i = 0;
				// The name is looked up in each loaded schema in turn and the first non-null
				// element is kept.
				while (i < localDAO.getArrSchemaDocument().size())
				{
					xsdElement = InsElementValidator.getXsdElement(childName, (SchemaDocument)localDAO.getArrSchemaDocument().get(i));
					if (xsdElement != null)
					{
						break;
					}
					i++;
				}
				try
				{
					// Children whose substitution group ends in ":dimensionItem" or
					// ":hypercubeItem", or whose type ends in "nonnum:domainItemType", are set
					// aside and removed below from the comparison.
					if (String.instancehelper_endsWith(xsdElement.getSubstitutionGroup(), ":dimensionItem") || String.instancehelper_endsWith(xsdElement.getType(), "nonnum:domainItemType") || String.instancehelper_endsWith(xsdElement.getSubstitutionGroup(), ":hypercubeItem"))
					{
						hashSet3.add(childName);
					}
					else
					{
						continue;
					}
				}
				catch (System.Exception ex)
				{
					// When no schema declares the name, xsdElement is null and the test above
					// throws; the name is printed to standard output and stays in childElements.
					if (!(ikvm.runtime.Util.mapException(ex) is Exception))
					{
						throw;
					}
					java.lang.System.@out.println(childName);
				}
			}
			enumerator = hashSet3.iterator();
			while (enumerator.hasNext())
			{
				childElements.remove(enumerator.next());
			}
			hashSet3.clear();
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink();
				for (int j = 0; j < ((List)arrExtendedLink).size(); j++)
				{
					// Links are matched by a local name containing localName plus an equal role,
					// which may include extendedLink itself.
					if (String.instancehelper_contains(((ExtendedLink)((List)arrExtendedLink).get(j)).getLocalName(), localName) && String.instancehelper_equals(extendedLink.getRole(), ((ExtendedLink)((List)arrExtendedLink).get(j)).getRole()))
					{
						((List)matchingLinkLocators).addAll(((ExtendedLink)((List)arrExtendedLink).get(j)).getArrLocators());
						((List)matchingLinkArcs).addAll(((ExtendedLink)((List)arrExtendedLink).get(j)).getArrArcs());
						// matchingLinkLocators accumulates over all matching links, so once
						// locator has appeared in one, every later matching link is searched too
						// and otherChildElements keeps growing.
						if (((List)matchingLinkLocators).contains(locator))
						{
							HyperCube hyperCube2 = new HyperCube();
							getAllChildHypercubePrimaryDefPre(unusableList, hyperCube2, (ExtendedLink)((List)arrExtendedLink).get(j), locator, otherChildElements);
						}
						enumerator = childElements.iterator();
						// hashSet3 is cleared before each pass, so after the loop it holds only
						// what the last matching link's pass found missing from
						// otherChildElements.
						hashSet3.clear();
						while (enumerator.hasNext())
						{
							string childName = (string)enumerator.next();
							if (!otherChildElements.contains(childName))
							{
								hashSet3.add(childName);
							}
							else
							{
								// Names found on both sides are taken out, leaving otherChildElements with
								// only the names the other links add.
								otherChildElements.remove(childName);
							}
						}
					}
				}
			}
			// Two separate entries may be added: names only in extendedLink, then names only in
			// the other links. Each text is the role, " child : ", the set, and "!!" followed by
			// the link's line number.
			if (hashSet3.size() > 0)
			{
				ErrorModel.addErrorCode("hypChildInDef", bestPracticeErrorHash, extendedLink.getRole() + " child : " + hashSet3 + "!!" + extendedLink.getLinenumber());
			}
			if (otherChildElements.size() > 0)
			{
				ErrorModel.addErrorCode("hypChildInDef", bestPracticeErrorHash, extendedLink.getRole() + " child : " + otherChildElements + "!!" + extendedLink.getLinenumber());
			}
		}

		/// <summary>
		/// Makes the same comparison as chkprimaryItemChildInPre using getAllChildHypercubePrimary,
		/// but pools the children of all matching links, so a child is reported only when none of
		/// them has it.
		/// </summary>
		public virtual void chkprimaryItemChildInDef(Locator locator, Locator locator2, ExtendedLink extendedLink, string localName, TreeMap bestPracticeErrorHash)
		{
			ArrayList unusableList = new ArrayList();
			HashSet childElements = new HashSet();
			HashSet otherChildElements = new HashSet();
			HashSet hashSet3 = new HashSet();
			InsElementValidator.tk();
			new InsElementValidator(localDAO);
			// The start element is the part of locator's href after '#': "abc.xsd#x_Item" yields
			// "x_Item". An href without '#' is passed whole, since indexOf returns -1 and
			// substring(0) keeps everything.
			getAllChildHypercubePrimary(unusableList, childElements, extendedLink.getArrLocators(), extendedLink.getArrArcs(), String.instancehelper_substring(locator.getHref(), String.instancehelper_indexOf(locator.getHref(), "#") + 1));
			Iterator enumerator = childElements.iterator();
			while (enumerator.hasNext())
			{
				string childName = (string)enumerator.next();
				XsdElement xsdElement = null;
				for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
				{
					xsdElement = InsElementValidator.getXsdElement(childName, (SchemaDocument)localDAO.getArrSchemaDocument().get(i));
					if (xsdElement != null)
					{
						break;
					}
				}
				// A name that no loaded schema declares stays in the set, as in chkprimaryItemChildInPre.
				if (xsdElement != null && (String.instancehelper_endsWith(xsdElement.getSubstitutionGroup(), ":dimensionItem") || String.instancehelper_endsWith(xsdElement.getType(), "nonnum:domainItemType") || String.instancehelper_endsWith(xsdElement.getSubstitutionGroup(), ":hypercubeItem")))
				{
					hashSet3.add(childName);
				}
			}
			enumerator = hashSet3.iterator();
			while (enumerator.hasNext())
			{
				childElements.remove(enumerator.next());
			}
			hashSet3.clear();
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			HashSet foundChildElements = new HashSet();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink();
				for (int j = 0; j < ((List)arrExtendedLink).size(); j++)
				{
					if (String.instancehelper_contains(((ExtendedLink)((List)arrExtendedLink).get(j)).getLocalName(), localName) && String.instancehelper_equals(extendedLink.getRole(), ((ExtendedLink)((List)arrExtendedLink).get(j)).getRole()))
					{
						ArrayList arrLocators = ((ExtendedLink)((List)arrExtendedLink).get(j)).getArrLocators();
						// Here contains is tested on each link's own locator list, not on a pooled
						// list as in chkprimaryItemChildInPre.
						if (((List)arrLocators).contains(locator))
						{
							getAllChildHypercubePrimary(unusableList, otherChildElements, ((ExtendedLink)((List)arrExtendedLink).get(j)).getArrLocators(), ((ExtendedLink)((List)arrExtendedLink).get(j)).getArrArcs(), locator.getHref());
						}
						// foundChildElements collects the children of all matching links, so a child counts
						// as found if any of them has it.
						foundChildElements.addAll(otherChildElements);
						enumerator = childElements.iterator();
						// hashSet3 is rebuilt on every pass, but because foundChildElements only
						// grows, the final pass gives the names missing from all matching links
						// together.
						hashSet3.clear();
						while (enumerator.hasNext())
						{
							string childName = (string)enumerator.next();
							if (!foundChildElements.contains(childName))
							{
								hashSet3.add(childName);
							}
						}
					}
				}
			}
			// Only children missing from the other links are reported; children that only the
			// other links have produce no entry here.
			if (hashSet3.size() > 0)
			{
				ErrorModel.addErrorCode("hypChildInDef", bestPracticeErrorHash, extendedLink.getRole() + " child : " + hashSet3 + "!!" + extendedLink.getLinenumber());
			}
		}
	}
}
