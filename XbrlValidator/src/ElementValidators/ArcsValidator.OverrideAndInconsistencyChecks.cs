/*
 * Runs consistency checks over the arcs and locators of parsed XBRL linkbases and records each
 * finding as a coded error through ErrorModel, in a map the caller passes in. Most checks compare
 * arcs pairwise: by arcrole, type, weight, use and priority, or by the resolved from/to labels.
 * Each error entry joins a target or source label, or a description, with the arc's line number
 * using "!!". getAllLocatorsOfElement builds a map from href to the locators sharing it. Every
 * method except chkArcOverride catches Java exceptions, which ends that check without further
 * reports; other exceptions are rethrown.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using System;
	using com.brarozo.xbrl.validator.dao;
	using com.brarozo.xbrl.validator.datamodel;
	using s = java.lang.String;
	using java.lang;
	using System = global::System;
	using java.util;
	using org.apache.commons.lang;

	public partial class ArcsValidator : java.lang.Object
	{
		/// <summary>
		/// Gathers, from document i onward, each extended link with the same local name and role as
		/// extendedLink, then reports every arc with use "prohibited" that validateOverride
		/// accepts. The probe searchLink is reused and gets the same role and name on every pass.
		/// </summary>
		public virtual void chkArcOverride(List arrLinkbaseDocument, int i, ExtendedLink extendedLink, TreeMap localErrorHash)
		{
			ArrayList matchingLinks = new ArrayList();
			ExtendedLink searchLink = new ExtendedLink();
			// Documents before index i are never searched, so the caller's index sets the lower
			// bound of the override search.
			for (int j2 = i; j2 < arrLinkbaseDocument.size(); j2++)
			{
				string linkLocalName = extendedLink.getLocalName();
				string linkRole = extendedLink.getRole();
				searchLink.setRole(linkRole);
				searchLink.setLocalName(linkLocalName);
				// contains and indexOf use ExtendedLink's own equality against a probe holding
				// only role and local name. Only the first match in each document is collected.
				if (((LinkbaseDocument) arrLinkbaseDocument.get(j2)).getArrExtendedLink().contains(searchLink))
				{
					matchingLinks.add(((LinkbaseDocument) arrLinkbaseDocument.get(j2)).getArrExtendedLink().get(((LinkbaseDocument) arrLinkbaseDocument.get(j2)).getArrExtendedLink().indexOf(searchLink)));
				}
				// This check sits inside the document loop, so once two links are collected it
				// runs again after every later document. Links collected earlier are examined on
				// each of those passes.
				if (matchingLinks.size() > 1)
				{
					for (int k2 = 0; k2 < matchingLinks.size(); k2++)
					{
						ArrayList arrArcs = ((ExtendedLink) matchingLinks.get(k2)).getArrArcs();
						for (int l2 = 0; l2 < arrArcs.size(); l2++)
						{
							// The use test ignores case. The error text is the arc's to label,
							// then "!!", then its line number.
							if (s.instancehelper_equalsIgnoreCase(((Arcs) arrArcs.get(l2)).getUse(), "prohibited") && validateOverride(matchingLinks, k2, arrArcs, l2))
							{
								ErrorModel.addErrorCode("xbrl_ArcOverride", localErrorHash, new StringBuilder().append(((Arcs) arrArcs.get(l2)).getTo()).append("!!").append(((Arcs) arrArcs.get(l2)).getLinenumber()).toString());
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Counts arcs whose arcrole is exactly the dimensional "all" URI and reports only the
		/// second one found, then stops. For arcs [all, domain-member, all, all], one error is
		/// added, for index 2.
		/// </summary>
		public virtual void chkarcroleAttrValue(List defArcs, TreeMap localErrorHash)
		{
			int num_arcrole = 0;
			try
			{
				for (int i = 0; i < defArcs.size(); i++)
				{
					if (s.instancehelper_equals(((Arcs) defArcs.get(i)).getArcRole(), "http://xbrl.org/int/dim/arcrole/all"))
					{
						num_arcrole += 1;
						if (num_arcrole > 1)
						{
							ErrorModel.addErrorCode("inconsistency_600-0010", localErrorHash, new StringBuilder().append(((Arcs) defArcs.get(i)).getFrom()).append("!!").append(((Arcs) defArcs.get(i)).getLinenumber()).toString());
							break;
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				// Java exceptions end the check silently. Other exceptions propagate to the
				// caller.
				if (!(ikvm.runtime.Util.mapException(exception) is java.lang.Exception))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// For each arc, collects later arcs that are equivalent to it: same arcrole, type and
		/// weight, with from and to labels each listed under one key of getAllLabelsOfElement.
		/// Within that group, it reports every prohibited arc whose priority is greater than that
		/// of an optional arc.
		/// </summary>
		public virtual void chkPriorityUsedOn(ArrayList arrArcs, ArrayList arrLocators, TreeMap localErrorHash)
		{
			ArrayList equivalentArcs = new ArrayList();
			HashMap labelsOfElement = getAllLabelsOfElement(arrLocators);
			try
			{
				for (int i = 0; i < arrArcs.size(); i++)
				{
					bool isFirstMatch = true;
					equivalentArcs.clear();
					for (int k = i + 1; k < arrArcs.size(); k++)
					{
						// Comparisons are exact string matches, so weights "1" and "1.0" do not
						// count as equivalent.
						if (s.instancehelper_equals(((Arcs) arrArcs.get(i)).getArcRole(), ((Arcs) arrArcs.get(k)).getArcRole()) && s.instancehelper_equals(((Arcs) arrArcs.get(i)).getType(), ((Arcs) arrArcs.get(k)).getType()) && s.instancehelper_equals(((Arcs) arrArcs.get(i)).getWeight(), ((Arcs) arrArcs.get(k)).getWeight()))
						{
							bool fromMatch = false;
							bool toMatch = false;
							// Fresh iterators are made for each pair. The from and to labels may
							// match under different keys.
							Iterator labelIterator = labelsOfElement.keySet().iterator();
							Iterator toLabelIterator = labelsOfElement.keySet().iterator();
							while (labelIterator.hasNext())
							{
								string key = (string) labelIterator.next();
								List labels = (List) labelsOfElement.get(key);
								if (labels.contains(((Arcs) arrArcs.get(i)).getFrom()) && labels.contains(((Arcs) arrArcs.get(k)).getFrom()))
								{
									fromMatch = true;
									break;
								}
							}
							while (toLabelIterator.hasNext())
							{
								string key = (string) toLabelIterator.next();
								List labels = (List) labelsOfElement.get(key);
								if (labels.contains(((Arcs) arrArcs.get(i)).getTo()) && labels.contains(((Arcs) arrArcs.get(k)).getTo()))
								{
									toMatch = true;
									break;
								}
							}
							if (fromMatch && toMatch)
							{
								equivalentArcs.add(((Arcs) arrArcs.get(k)));
								if (isFirstMatch)
								{
									// The outer arc joins the list once, on its first match. The
									// list is cleared for each outer arc, so only its own group
									// is compared.
									equivalentArcs.add(((Arcs) arrArcs.get(i)));
									isFirstMatch = false;
								}
							}
						}
						// This runs after every inner step, not once per outer arc, so the group
						// is evaluated as it grows.
						if (equivalentArcs.size() > 1)
						{
							ArrayList prohibitedArcs = new ArrayList();
							ArrayList optionalArcs = new ArrayList();
							for (int l = 0; l < equivalentArcs.size(); l++)
							{
								// Use is tested by substring, not by exact value.
								if (((Arcs) equivalentArcs.get(l)).getUse().Contains("prohibited"))
								{
									prohibitedArcs.add(((Arcs) equivalentArcs.get(l)));
								}
								if (((Arcs) equivalentArcs.get(l)).getUse().Contains("optional"))
								{
									optionalArcs.add(((Arcs) equivalentArcs.get(l)));
								}
								// These loops sit inside the partition loop, so a pair is compared
								// again each time another arc is added and can be reported more
								// than once.
								for (int m = 0; m < prohibitedArcs.size(); m++)
								{
									for (int i2 = 0; i2 < optionalArcs.size(); i2++)
									{
										// A priority that is not an integer string makes parseInt
										// throw. The catch then ends the whole check.
										if (Integer.parseInt(((Arcs) prohibitedArcs.get(m)).getPriority()) > Integer.parseInt(((Arcs) optionalArcs.get(i2)).getPriority()))
										{
											ErrorModel.addErrorCode("xbrl_equivalenceArcsCheck", localErrorHash, new StringBuilder().append(((Arcs) prohibitedArcs.get(m)).getTo()).append("!!").append(((Arcs) prohibitedArcs.get(m)).getLinenumber()).toString());
										}
									}
								}
							}
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				if (!(ikvm.runtime.Util.mapException(exception) is java.lang.Exception))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Maps each href to a list of its locators. The first locator with a given href gets an
		/// entry holding every later locator with that href, and itself last.
		/// </summary>
		public virtual HashMap getAllLocatorsOfElement(ArrayList arrLocators)
		{
			ArrayList remainingLocators = new ArrayList();
			remainingLocators.addAll(arrLocators);
			Locator searchLocator = new Locator();
			HashMap hashMap = new HashMap();
			ArrayList foundHrefs = new ArrayList();
			// The sentinel keeps this list non-empty. An href is stored only when it is not
			// already a key, so the count must reach the full list size.
			foundHrefs.add("!!@@!!");
			try
			{
				for (int i = 0; i < arrLocators.size(); i++)
				{
					ArrayList sameHrefLocators = new ArrayList();
					searchLocator.setHref(((Locator) arrLocators.get(i)).getHref());
					// Removing the current locator leaves only later ones to search, apart from
					// earlier ones whose removal failed under Locator's equality.
					remainingLocators.remove(arrLocators.get(i));
					// The scan runs only if Locator's own equality finds a match against a probe
					// carrying just the href.
					if (remainingLocators.contains(searchLocator))
					{
						for (int k = 0; k < remainingLocators.size(); k++)
						{
							if (s.instancehelper_equals(((Locator) arrLocators.get(i)).getHref(), ((Locator) remainingLocators.get(k)).getHref()))
							{
								sameHrefLocators.add(((Locator) remainingLocators.get(k)));
								foundHrefs.add(((Locator) remainingLocators.get(k)).getHref());
							}
						}
					}
					int num = 0;
					// The key test does not depend on k, so num reaches the list size exactly when
					// the href is not yet a key. For locators A(x), B(y), C(x) the map is x→[C, A]
					// and y→[B]. At C, x is already a key, so nothing changes.
					for (int k = 0; k < foundHrefs.size(); k++)
					{
						if (!hashMap.containsKey(((Locator) arrLocators.get(i)).getHref()))
						{
							num += 1;
							if (num == foundHrefs.size())
							{
								sameHrefLocators.add(((Locator) arrLocators.get(i)));
								hashMap.put(((Locator) arrLocators.get(i)).getHref(), sameHrefLocators);
							}
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				if (!(ikvm.runtime.Util.mapException(exception) is java.lang.Exception))
				{
					throw;
				}
			}
			return hashMap;
		}

		/// <summary>
		/// Searches calculation links with the given role in every document. For each arc pointing
		/// to href whose weight is not -1, it records an inconsistency error under that document's
		/// file name.
		/// </summary>
		public virtual void chkInconsistencyWeight(string href, string extendedLinkRole, List arrLinkBaseDocument, HashMap localErrorDetail)
		{
			try
			{
				for (int i = 0; i < arrLinkBaseDocument.size(); i++)
				{
					for (int j = 0; j < ((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
					{
						if (((ExtendedLink) ((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("calculationLink") && s.instancehelper_equals(((ExtendedLink) ((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getRole(), extendedLinkRole))
						{
							ArrayList arcsList = ((ExtendedLink) ((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs();
							for (int k = 0; k < arcsList.size(); k++)
							{
								// Weights are compared as text, so only "-1" and "-1.0" are
								// exempt. "-1.00" is reported.
								if (((Arcs) arcsList.get(k)).getToLocator() != null && s.instancehelper_equals(((Arcs) arcsList.get(k)).getToLocator().getHref(), href) && !s.instancehelper_equals(((Arcs) arcsList.get(k)).getWeight(), "-1") && !s.instancehelper_equals(((Arcs) arcsList.get(k)).getWeight(), "-1.0"))
								{
									// The file name is HTML-escaped before it becomes the per-file
									// key, and that file's map receives the error.
									TreeMap tmpError = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument) arrLinkBaseDocument.get(i)).getFileName()), localErrorDetail);
									ErrorModel.addErrorCode("inconsistency_500-0001", tmpError, new StringBuilder().append("Weight : ").append(((Arcs) arcsList.get(k)).getWeight()).append("!!").append(((Arcs) arcsList.get(k)).getLinenumber()).toString());
								}
							}
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				System.Exception mapped = ikvm.runtime.Util.mapException(exception);
				if (!(mapped is java.lang.Exception))
				{
					throw;
				}
				// The trace is printed and the check ends. No error is added for the failure.
				Throwable.instancehelper_printStackTrace(mapped);
			}
		}

		/// <summary>
		/// Reports arcs whose from and to labels, resolved through getRequiredLocator, match
		/// another arc's labels, ignoring case.
		/// </summary>
		public virtual void chkInconsistencyDuplicateCalculationRelationShip(List arrArcs, ExtendedLink extendedLink, TreeMap localErrorHash)
		{
			try
			{
				for (int i = 0; i < arrArcs.size(); i++)
				{
					string fromLabel = getRequiredLocator(extendedLink, ((Arcs) arrArcs.get(i)).getFrom());
					string toLabel = getRequiredLocator(extendedLink, ((Arcs) arrArcs.get(i)).getTo());
					for (int j = 0; j < arrArcs.size(); j++)
					{
						// Pairs are visited in both orders, so each arc of a duplicated pair is
						// reported. Three matching arcs give six reports, two per arc.
						if (i != j)
						{
							string tempFromLabel = getRequiredLocator(extendedLink, ((Arcs) arrArcs.get(j)).getFrom());
							string tempToLabel = getRequiredLocator(extendedLink, ((Arcs) arrArcs.get(j)).getTo());
							if (s.instancehelper_equalsIgnoreCase(fromLabel, tempFromLabel) && s.instancehelper_equalsIgnoreCase(toLabel, tempToLabel))
							{
								ErrorModel.addErrorCode("inconsistency_500-0007", localErrorHash, new StringBuilder().append("Extended Link  : ").append(extendedLink.getRole()).append("  From:").append(((Arcs) arrArcs.get(i)).getFrom()).append("  To:").append(((Arcs) arrArcs.get(i)).getTo()).append("!!").append(((Arcs) arrArcs.get(i)).getLinenumber()).toString());
							}
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				System.Exception mapped = ikvm.runtime.Util.mapException(exception);
				if (!(mapped is java.lang.Exception))
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(mapped);
			}
		}

		/// <summary>
		/// Applies the same duplicate from/to test as the calculation check but under code
		/// 600-0013. It compares arcs pairwise and does not follow chains of arcs.
		/// </summary>
		public virtual void chkInconsistencyCycleInDefibition(List arcsList, ExtendedLink extendedLink, TreeMap localErrorHash)
		{
			try
			{
				for (int i = 0; i < arcsList.size(); i++)
				{
					string fromLabel = getRequiredLocator(extendedLink, ((Arcs) arcsList.get(i)).getFrom());
					string toLabel = getRequiredLocator(extendedLink, ((Arcs) arcsList.get(i)).getTo());
					for (int j = 0; j < arcsList.size(); j++)
					{
						if (i != j)
						{
							string tempFromLabel = getRequiredLocator(extendedLink, ((Arcs) arcsList.get(j)).getFrom());
							string tempToLabel = getRequiredLocator(extendedLink, ((Arcs) arcsList.get(j)).getTo());
							if (s.instancehelper_equalsIgnoreCase(fromLabel, tempFromLabel) && s.instancehelper_equalsIgnoreCase(toLabel, tempToLabel))
							{
								ErrorModel.addErrorCode("inconsistency_600-0013", localErrorHash, new StringBuilder().append("Extended Link  : ").append(extendedLink.getRole()).append("  From:").append(((Arcs) arcsList.get(i)).getFrom()).append("  To:").append(((Arcs) arcsList.get(i)).getTo()).append("!!").append(((Arcs) arcsList.get(i)).getLinenumber()).toString());
							}
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				System.Exception mapped = ikvm.runtime.Util.mapException(exception);
				if (!(mapped is java.lang.Exception))
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(mapped);
			}
		}
	}
}
