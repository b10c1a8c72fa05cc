/*
 * Scans XBRL fact content for listed HTML tags and checks the label linkbases that the DAO in
 * localDAO loaded. The two text-block methods return the first listed tag found in the text, or
 * "". The three label methods share one walk. They replace ':' with '_' in the concept name and
 * find its locator in every extended link whose local name contains "labelLink". They then follow
 * arcs from that locator's label to label resources. Those resources are judged for English
 * counterparts, a standard en-US label or duplicates, and the results come back as return codes or
 * as error 61003 added to localErrorHash.
 */
using java.util;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator
	{
		/// <summary>
		/// Returns the first list entry found as a substring of the trimmed, upper-cased text, or
		/// "" when none appears. Matching is plain containment, so "&lt;SPAN class=x&gt;" does not
		/// match "&lt;SPAN&gt;"; only the exact bracketed forms count. Example: "
		/// a&lt;br&gt;&lt;SPAN&gt;b " becomes "A&lt;BR&gt;&lt;SPAN&gt;B" and the method returns
		/// "&lt;SPAN&gt;". When several listed tags appear, list order decides which one is
		/// reported.
		/// </summary>
		public virtual string chkUSGAAPfactTextBlock(string textBlock)
		{
			// The list is rebuilt on every call, and its entries are upper case because the input
			// is upper-cased before comparison.
			java.util.ArrayList arrayList = new java.util.ArrayList();
			arrayList.add("<ACRONYM>");
			arrayList.add("<APPLET>");
			arrayList.add("<AREA>");
			arrayList.add("<BASE>");
			arrayList.add("<BASEFONT>");
			arrayList.add("<BDO>");
			arrayList.add("<BUTTON>");
			arrayList.add("<COL>");
			arrayList.add("<COLGROUP>");
			arrayList.add("<DEL>");
			arrayList.add("<FIELDSET>");
			arrayList.add("<FORM>");
			arrayList.add("<FRAME>");
			arrayList.add("<FRAMESET>");
			arrayList.add("<IFRAME>");
			arrayList.add("<INPUT>");
			arrayList.add("<INS>");
			arrayList.add("<LABEL>");
			arrayList.add("<LEGEND>");
			arrayList.add("<MAP>");
			arrayList.add("<META HTTP_EQUIV…>");
			arrayList.add("<NOFRAMES>");
			arrayList.add("<NOSCRIPT>");
			arrayList.add("<OBJECT>");
			arrayList.add("<OPTION>");
			arrayList.add("<PARAM>");
			arrayList.add("<Q>");
			arrayList.add("<S>");
			arrayList.add("<SCRIPT>");
			arrayList.add("<SELECT>");
			arrayList.add("<SPAN>");
			arrayList.add("<STYLE>");
			arrayList.add("<TBODY>");
			arrayList.add("<TEXTAREA>");
			arrayList.add("<TFOOT>");
			arrayList.add("<THEAD>");
			// Self-closing forms need their own entries because "<X>" and "<X/>" are different
			// substrings.
			arrayList.add("<ACRONYM/>");
			arrayList.add("<APPLET/>");
			arrayList.add("<AREA/>");
			arrayList.add("<BASE/>");
			arrayList.add("<BASEFONT/>");
			arrayList.add("<BDO/>");
			arrayList.add("<BUTTON/>");
			arrayList.add("<COL/>");
			arrayList.add("<COLGROUP/>");
			arrayList.add("<DEL/>");
			arrayList.add("<FIELDSET/>");
			arrayList.add("<FORM/>");
			arrayList.add("<FRAME/>");
			arrayList.add("<FRAMESET/>");
			arrayList.add("<IFRAME/>");
			arrayList.add("<INPUT/>");
			arrayList.add("<INS/>");
			arrayList.add("<LABEL/>");
			arrayList.add("<LEGEND/>");
			arrayList.add("<MAP/>");
			arrayList.add("<META HTTP_EQUIV…/>");
			arrayList.add("<NOFRAMES/>");
			arrayList.add("<NOSCRIPT/>");
			arrayList.add("<OBJECT/>");
			arrayList.add("<OPTION/>");
			arrayList.add("<PARAM/>");
			arrayList.add("<Q/>");
			arrayList.add("<S/>");
			arrayList.add("<SCRIPT/>");
			arrayList.add("<SELECT/>");
			arrayList.add("<SPAN/>");
			arrayList.add("<STYLE/>");
			arrayList.add("<TBODY/>");
			arrayList.add("<TEXTAREA/>");
			arrayList.add("<TFOOT/>");
			arrayList.add("<THEAD/>");
			int i_ = 0;
			while (i_ < arrayList.size())
			{
				// Upper-casing the input makes this check case-insensitive, so "<span>" in the
				// text is found as "<SPAN>".
				string @string = java.lang.String.instancehelper_toUpperCase(
					java.lang.String.instancehelper_trim(textBlock));
				java.lang.CharSequence charSequence = java.lang.CharSequence.Cast(arrayList.get(i_));
				if (java.lang.String.instancehelper_contains(@string, charSequence))
				{
					// The entry is returned as written in the list, in upper case, not as it
					// appeared in the text.
					return (string)arrayList.get(i_);
				}
				i_++;
			}
			return "";
		}

		/// <summary>
		/// Runs the same scan as chkUSGAAPfactTextBlock but case-sensitively: the text is only
		/// trimmed and the entries are lower case. So "&lt;span&gt;" in the input matches here,
		/// while "&lt;SPAN&gt;" does not. Returns the first matching entry or "".
		/// </summary>
		public virtual string chkUSGAAPfactTextBlockBody(string textBlock)
		{
			java.util.ArrayList arrayList = new java.util.ArrayList();
			arrayList.add("<acronym>");
			arrayList.add("<applet>");
			arrayList.add("<area>");
			arrayList.add("<base>");
			arrayList.add("<basefont>");
			arrayList.add("<bdo>");
			arrayList.add("<button>");
			arrayList.add("<col>");
			arrayList.add("<colgroup>");
			arrayList.add("<del>");
			arrayList.add("<fieldset>");
			arrayList.add("<form>");
			arrayList.add("<frame>");
			arrayList.add("<frameset>");
			arrayList.add("<iframe>");
			arrayList.add("<input>");
			arrayList.add("<ins>");
			arrayList.add("<label>");
			arrayList.add("<legend>");
			arrayList.add("<map>");
			// This entry, with its quoted attribute values, matches only text that contains
			// exactly this string.
			arrayList.add("<meta http-equiv='name' content='content'>");
			arrayList.add("<noframes>");
			arrayList.add("<noscript>");
			arrayList.add("<object>");
			arrayList.add("<option>");
			arrayList.add("<param>");
			arrayList.add("<q>");
			arrayList.add("<s>");
			arrayList.add("<script>");
			arrayList.add("<select>");
			arrayList.add("<span>");
			arrayList.add("<style>");
			arrayList.add("<tbody>");
			arrayList.add("<textarea>");
			arrayList.add("<tfoot>");
			arrayList.add("<thead>");
			arrayList.add("<acronym/>");
			arrayList.add("<applet/>");
			arrayList.add("<area/>");
			arrayList.add("<base/>");
			arrayList.add("<basefont/>");
			arrayList.add("<bdo/>");
			arrayList.add("<button/>");
			arrayList.add("<col/>");
			arrayList.add("<colgroup/>");
			arrayList.add("<del/>");
			arrayList.add("<fieldset/>");
			arrayList.add("<form/>");
			arrayList.add("<frame/>");
			arrayList.add("<frameset/>");
			arrayList.add("<iframe/>");
			arrayList.add("<input/>");
			arrayList.add("<ins/>");
			arrayList.add("<label/>");
			arrayList.add("<legend/>");
			arrayList.add("<map/>");
			arrayList.add("<meta http-equiv='name' content='content'/>");
			arrayList.add("<noframes/>");
			arrayList.add("<noscript/>");
			arrayList.add("<object/>");
			arrayList.add("<option/>");
			arrayList.add("<param/>");
			arrayList.add("<q/>");
			arrayList.add("<s/>");
			arrayList.add("<script/>");
			arrayList.add("<select/>");
			arrayList.add("<span/>");
			arrayList.add("<style/>");
			arrayList.add("<tbody/>");
			arrayList.add("<textarea/>");
			arrayList.add("<tfoot/>");
			arrayList.add("<thead/>");
			int i_ = 0;
			for (; i_ < arrayList.size(); i_++)
			{
				string @string = java.lang.String.instancehelper_trim(textBlock);
				java.lang.CharSequence charSequence = java.lang.CharSequence.Cast(arrayList.get(i_));
				if (java.lang.String.instancehelper_contains(@string, charSequence))
				{
					return (string)arrayList.get(i_);
				}
			}
			return "";
		}

		/// <summary>
		/// Checks that each non-English label resource linked to the concept has an en-US
		/// counterpart with the same role and type. Each label link holding a locator for the
		/// concept is checked on its own. When no counterpart exists, error 61003 keyed
		/// "concept!!lineNumber" goes into localErrorHash. The method always returns 0, so results
		/// travel only through localErrorHash, and an empty concept name skips every check.
		/// </summary>
		public virtual int chkUSGAAPfactEnglishLabel(string xsdelement, TreeMap localErrorHash, int lineNumber)
		{
			if (!java.lang.String.instancehelper_equals(xsdelement, ""))
			{
				// This list of arc targets is declared outside the link loops and cleared for each
				// label link, so only that link's targets count in the size comparisons below.
				java.util.ArrayList toLabels = new java.util.ArrayList();
				Locator locator = new Locator();
				new Resources();
				// For example, "us-gaap:Assets" is looked up as "us-gaap_Assets" among the
				// locators.
				xsdelement = java.lang.String.instancehelper_replace(xsdelement, ':', '_');
				java.util.List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0;
					     j < ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().size();
					     j++)
					{
						string localName = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
							.getArrExtendedLink().get(j)).getLocalName();
						// Any extended link whose local name contains "labelLink" is treated as a
						// label link; all others are skipped.
						java.lang.CharSequence charSequence = java.lang.CharSequence.Cast("labelLink");
						if (java.lang.String.instancehelper_contains(localName, charSequence))
						{
							java.util.ArrayList arrLocators = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrLocators();
							java.util.ArrayList arrResources = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrResources();
							java.util.ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrArcs();
							// One Locator instance is reused as a probe, and indexOf returns the
							// first locator equal to it under Locator's equals.
							locator.setHref(xsdelement);
							int locatorIndex = arrLocators.indexOf(locator);
							if (locatorIndex != -1)
							{
								string fromLabel = ((Locator)arrLocators.get(locatorIndex)).getLabel();
								toLabels.clear();
								int num = 0;
								for (; num < arrArcs.size(); num++)
								{
									if (java.lang.String.instancehelper_equals(fromLabel,
										    ((Arcs)arrArcs.get(num)).getFrom()))
									{
										toLabels.add(
											((Arcs)arrArcs.get(num)).getTo());
									}
								}
								// num now counts linked resources met in the outer loop, and the
								// num < toLabels.size() guard stops once as many have been seen as
								// there are arc targets.
								num = 0;
								for (int k = 0; k < arrResources.size(); k++)
								{
									// Reset for each resource, so a counterpart found for one
									// resource does not excuse another.
									int englishFound = 0;
									if (num < toLabels.size() &&
									    toLabels.contains(((Resources)arrResources.get(k)).getLabel()))
									{
										num++;
										// Resources already in en-US need no counterpart, so only
										// non-English ones start the inner search.
										if (!java.lang.String.instancehelper_startsWith(
											    ((Resources)arrResources.get(k)).getLang(), "en-US"))
										{
											// scannedCount counts the linked resources scanned so far.
											// Once it equals the number of collected targets with
											// no English match found, the concept is flagged.
											int scannedCount = 0;
											for (int l = 0; l < arrResources.size(); l++)
											{
												if (toLabels.contains(((Resources)arrResources.get(l)).getLabel()))
												{
													scannedCount++;
													// A counterpart must match both role and type and
													// have a language starting with "en-US". A "de"
													// standard label passes beside an "en-US" standard
													// label, but not when the only English label is a
													// terseLabel.
													if (java.lang.String.instancehelper_equals(
														    ((Resources)arrResources.get(k)).getRole(),
														    ((Resources)arrResources.get(l)).getRole()) &&
													    java.lang.String.instancehelper_equals(
														    ((Resources)arrResources.get(k)).getType(),
														    ((Resources)arrResources.get(l)).getType()) &&
													    java.lang.String.instancehelper_startsWith(
														    ((Resources)arrResources.get(l)).getLang(), "en-US"))
													{
														englishFound = 1;
														break;
													}
													if (scannedCount == toLabels.size() && englishFound == 0)
													{
														ErrorModel.addErrorCode("61003", localErrorHash,
															new java.lang.StringBuilder(java.lang.String.valueOf(xsdelement))
																.append("!!").append(lineNumber).toString());
													}
												}
											}
											// This also flags the case where the outer count has
											// reached the number of targets with no English
											// counterpart found.
											if (num == toLabels.size() && englishFound == 0)
											{
												ErrorModel.addErrorCode("61003", localErrorHash,
													new java.lang.StringBuilder(java.lang.String.valueOf(xsdelement))
														.append("!!").append(lineNumber).toString());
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
		/// Returns 0 as soon as a labelLink has a concept-label arc from the concept's locator to a
		/// resource matching the probe. The probe carries the arc target as its label and the
		/// standard label role, and the match also needs the language "en-US", ignoring case.
		/// Returns 1 after every link is searched without such a match, and 0 for an empty name.
		/// </summary>
		public virtual int chkUSGAAPexplicitmember(string xsdelement)
		{
			if (!java.lang.String.instancehelper_equals(xsdelement, ""))
			{
				Resources resources = new Resources();
				Locator locator = new Locator();
				xsdelement = java.lang.String.instancehelper_replace(xsdelement, ':', '_');
				java.util.List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0;
					     j < ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().size();
					     j++)
					{
						string localName = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
							.getArrExtendedLink().get(j)).getLocalName();
						java.lang.CharSequence charSequence = java.lang.CharSequence.Cast("labelLink");
						if (java.lang.String.instancehelper_contains(localName, charSequence))
						{
							java.util.ArrayList arrLocators = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrLocators();
							java.util.ArrayList arrResources = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrResources();
							java.util.ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrArcs();
							locator.setHref(xsdelement);
							int locatorIndex = arrLocators.indexOf(locator);
							if (locatorIndex != -1)
							{
								string fromLabel = ((Locator)arrLocators.get(locatorIndex)).getLabel();
								for (int k = 0; k < arrArcs.size(); k++)
								{
									// Only arcs with the concept-label arcrole are followed here,
									// whereas chkUSGAAPfactLabel follows any arc from the locator.
									if (java.lang.String.instancehelper_equals(fromLabel,
										    ((Arcs)arrArcs.get(k)).getFrom()) &&
									    java.lang.String.instancehelper_equals(
										    ((Arcs)arrArcs.get(k)).getArcRole(),
										    "http://www.xbrl.org/2003/arcrole/concept-label"))
									{
										string toLabel = ((Arcs)arrArcs.get(k)).getTo();
										// indexOf matches through Resources.equals and yields only
										// the first match, so a later equal resource in another
										// language is never examined.
										resources.setLabel(toLabel);
										resources.setRole("http://www.xbrl.org/2003/role/label");
										int resourceIndex = arrResources.indexOf(resources);
										// equalsIgnoreCase accepts "en-us" here, while
										// chkUSGAAPfactEnglishLabel uses a case-sensitive
										// startsWith("en-US") that also accepts longer tags.
										if (resourceIndex != -1 &&
										    java.lang.String.instancehelper_equalsIgnoreCase(
											    ((Resources)arrResources.get(resourceIndex)).getLang(), "en-US"))
										{
											return 0;
										}
									}
								}
							}
						}
					}
				}
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Across every labelLink, gathers each resource whose label is the target of any arc from
		/// the concept's locator. Returns 1 when chkduplicateLabel reports more than 1 for that
		/// collection, otherwise 0.
		/// </summary>
		public virtual int chkUSGAAPfactLabel(string xsdelement)
		{
			if (!java.lang.String.instancehelper_equals(xsdelement, ""))
			{
				// Accumulates across all linkbase documents and links, so resources from different
				// files are judged together.
				java.util.ArrayList labelResources = new java.util.ArrayList();
				xsdelement = java.lang.String.instancehelper_replace(xsdelement, ':', '_');
				java.util.List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
				Locator locator = new Locator();
				Resources resources = new Resources();
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0;
					     j < ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().size();
					     j++)
					{
						string localName = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
							.getArrExtendedLink().get(j)).getLocalName();
						java.lang.CharSequence charSequence = java.lang.CharSequence.Cast("labelLink");
						if (java.lang.String.instancehelper_contains(localName, charSequence))
						{
							java.util.ArrayList arrLocators = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrLocators();
							java.util.ArrayList arrResources = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrResources();
							java.util.ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i))
								.getArrExtendedLink().get(j)).getArrArcs();
							locator.setHref(xsdelement);
							int locatorIndex = arrLocators.indexOf(locator);
							if (locatorIndex != -1)
							{
								string fromLabel = ((Locator)arrLocators.get(locatorIndex)).getLabel();
								for (int k = 0; k < arrArcs.size(); k++)
								{
									if (java.lang.String.instancehelper_equals(fromLabel,
										    ((Arcs)arrArcs.get(k)).getFrom()))
									{
										string toLabel = ((Arcs)arrArcs.get(k)).getTo();
										resources.setLabel(toLabel);
										arrResources.indexOf(toLabel);
										// Resources are matched by label string, so every resource
										// sharing a label, such as one label in several languages,
										// is added. A target reached by two arcs has its resources
										// added twice.
										for (int l = 0; l < arrResources.size(); l++)
										{
											if (java.lang.String.instancehelper_equals(
												    ((Resources)arrResources.get(l)).getLabel(), toLabel))
											{
												labelResources.add(
													(Resources)arrResources.get(l));
											}
										}
									}
								}
							}
						}
					}
				}
				// An empty collection returns 0 without calling chkduplicateLabel, because &&
				// stops after the size test.
				if (labelResources.size() > 0 && chkduplicateLabel(labelResources) > 1)
				{
					return 1;
				}
				return 0;
			}
			return 0;
		}
	}
}
