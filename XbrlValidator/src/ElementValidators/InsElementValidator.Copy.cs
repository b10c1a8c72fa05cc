/*
 * Checks facts of a parsed XBRL instance against the schema documents, linkbase documents and
 * instance document held by the LocalDAO given to the constructor. Most methods are independent
 * lookups that walk those lists with nested index loops and return small int codes or strings for
 * the caller to interpret, while the measure and calculation checks write error entries into a
 * caller-supplied HashMap through ErrorModel.addErrorCode. The dimensional check runs
 * chkPrimaryItem, then findHyperCubeAll and findHyperCubenotAll, then chkHyperCube with
 * chkDimension and chkDimensionType. The calculation check runs chkReportValue, then
 * getChildElement, getChildElement1 and validateReportValue. Element names move between the
 * prefix:name form of instance facts and the prefix_name form of locator href fragments by
 * swapping ':' and '_'.
 */
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using java.lang;
using java.text;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class InsElementValidator : Object
	{
		private static Logger logger;

		/// <summary>
		/// These string fields are set to empty by the constructor; the checks below take their
		/// inputs from parameters and from localDAO instead.
		/// </summary>
		internal string xsi_nil;

		internal ArrayList arrAddInfo;

		/// <summary>
		/// Source of every list the checks scan: linkbase documents, schema documents and the
		/// instance document. It is assigned once, in the constructor.
		/// </summary>
		private LocalDAO localDAO;

		internal string localname;

		internal string id;

		internal string contextref;

		internal string decimals;

		internal string unitref;

		/// <summary>
		/// Finds the definition arc with the all arcrole that attaches a hypercube to the given
		/// item, or returns a fresh empty Arcs when none is found. itemName becomes the href of a
		/// probe Locator, so it must be in the form the stored locators compare equal to;
		/// chkPrimaryItem passes prefix_name. If no all arc starts at the item itself, the method
		/// climbs the domain-member hierarchy and recurses on the parent, so an item inherits the
		/// hypercube of an ancestor.
		/// </summary>
		public virtual Arcs findHyperCubeAll(string itemName)
		{
			logger.log(Level.INFO, "Entering findHyperCubeAll method which takes String as paramter of InsElementValidator");
			int num = 0;
			Arcs arcs = new Arcs();
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			Locator locator = new Locator();
			locator.setHref(itemName);
			// Holds the item's locator label. It stays null when no definition link with arcs has
			// a locator for the item, and in that case the inheritance pass below is skipped.
			string text = null;
			if (arrLinkbaseDocument.size() > 0)
			{
				// Linkbases and their extended links are scanned in stored order, and the first
				// qualifying arc ends the whole search.
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
					{
						if (((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs() != null)
						{
							string text2 = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getLocalName();
							if (text2.Contains("definitionLink"))
							{
								// indexOf compares each stored locator with the probe, which has
								// only its href set; -1 means this link does not mention the item.
								int num2 = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators().indexOf(locator);
								if (num2 != -1)
								{
									// Overwritten for every link that contains the item, so after
									// the loop text holds the label from the last such link, and
									// that label drives the inheritance pass.
									text = ((Locator)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators().@get(num2)).getLabel();
									for (int k = 0; k < ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().size(); k++)
									{
										string text3 = ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getLocalName();
										// An arc qualifies only if it is a definitionArc, carries
										// the all arcrole and starts at the item's own label.
										if (text3.Contains("definitionArc") && ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all") && text.Equals(((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getFrom()))
										{
											arcs = ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k));
											return arcs;
										}
									}
								}
							}
						}
					}
				}
			}
			// Inheritance pass: it runs when the item's locator was found but the direct search
			// returned nothing.
			if (num == 0 && text != null && arcs.getArcRole().Equals("") && arrLinkbaseDocument.size() > 0)
			{
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
					{
						if (((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs() != null)
						{
							for (int k = 0; k < ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().size(); k++)
							{
								string text4 = ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getLocalName();
								// This scan matches any definitionArc with the domain-member
								// arcrole whose to equals the item's label. For example, when the
								// search started at SalesRevenue, an arc from Revenues' label to
								// SalesRevenue's label names Revenues as the parent.
								if (text4.Contains("definitionArc") && ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member") && text.Equals(((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getTo()))
								{
									text = ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getFrom();
									// The arc's from value, a locator label, becomes the href of
									// the next probe. The first matching domain-member arc decides
									// the parent, and the recursive result is returned unchanged.
									return findHyperCubeAll(text);
								}
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting findHyperCubeAll method of InsElementValidator,returns Arc ");
			return arcs;
		}

		/// <summary>
		/// Runs the same two-pass search as findHyperCubeAll, but for the notAll arcrole. The first
		/// pass looks for an arc starting at the item's own locator label; the second climbs to the
		/// from side of a domain-member arc that points at that label. Unlike findHyperCubeAll, the
		/// first pass examines every extended link rather than only those named definitionLink.
		/// </summary>
		public virtual Arcs findHyperCubenotAll(string itemName)
		{
			logger.log(Level.INFO, "Entering findHyperCubenotAll method which takes String as paramter of InsElementValidator");
			int num = 0;
			Arcs arcs = new Arcs();
			string text = null;
			Locator locator = new Locator();
			locator.setHref(itemName);
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			if (arrLinkbaseDocument.size() > 0)
			{
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
					{
						int num2 = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators().indexOf(locator);
						if (num2 != -1)
						{
							// The label is recorded before the arcs null check, so a link that
							// lists the item but has no arcs still sets the label used by the
							// inheritance pass.
							text = ((Locator)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators().@get(num2)).getLabel();
							if (((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs() != null)
							{
								for (int k = 0; k < ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().size(); k++)
								{
									string text2 = ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getLocalName();
									if (text2.Contains("definitionArc") && ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll") && text.Equals(((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getFrom()))
									{
										arcs = ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k));
										return arcs;
									}
								}
							}
						}
					}
				}
			}
			// The inheritance pass here needs only a located label; it does not look at the arc
			// role of the empty result.
			if (num == 0 && text != null && arrLinkbaseDocument.size() > 0)
			{
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
					{
						if (((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs() != null)
						{
							for (int k = 0; k < ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().size(); k++)
							{
								string text3 = ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getLocalName();
								if (text3.Contains("definitionArc") && ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member") && text.Equals(((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getTo()))
								{
									text = ((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getFrom();
									return findHyperCubenotAll(text);
								}
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting findHyperCubenotAll method which takes String as paramter of InsElementValidator,returns Arc");
			return arcs;
		}

		/// <summary>
		/// Decides whether a context's dimensions fit a hypercube. It gathers the to side of every
		/// arc in every definitionLink whose from equals hyperCube, then compares that list with
		/// the context's dimension list from getDimension. The rule depends on closed, which is
		/// compared with the exact string "true". A hypercube with no outgoing arcs accepts any
		/// context.
		/// </summary>
		public virtual bool chkHyperCube(string hyperCube, Context context, string closed)
		{
			logger.log(Level.INFO, "Entering chkHyperCube method which takes Two Strings and Segment as paramter of InsElementValidator");
			// The collected to values keep arc order and repeats, so a target reached by two arcs
			// counts twice in the size comparisons below.
			ArrayList arrayList = new ArrayList();
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			int i = 0;
			while (i < arrLinkbaseDocument.size())
			{
				for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
				{
					string text = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getLocalName();
					if (text.Contains("definitionLink"))
					{
						for (int k = 0; k < ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().size(); k++)
						{
							// Every arc leaving the hypercube is taken, whatever its arcrole.
							if (((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getFrom().Equals(hyperCube))
							{
								arrayList.add(((Arcs)((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs().@get(k)).getTo());
							}
						}
					}
				}
				i++;
			}
			// An empty list returns true whether closed is "true" or not; the two tests differ
			// only in closed.
			if (arrayList.size() == 0 && closed.Equals("true"))
			{
				logger.log(Level.INFO, "Exiting chkHyperCube method which returns true, of InsElementValidator");
				return true;
			}
			if (arrayList.size() == 0 && !closed.Equals("true"))
			{
				logger.log(Level.INFO, "Exiting chkHyperCube method which returns true, of InsElementValidator");
				return true;
			}
			if (arrayList.size() == 0 && closed.Equals("true") && context.getDimension(context.getSegm(), context.getEntity()).size() > 0)
			{
				logger.log(Level.INFO, "Exiting chkHyperCube method which returns false, of InsElementValidator");
				return false;
			}
			// Equal counts with closed "true": each context dimension must appear in the list and
			// be declared with a dimensionItem type. Example: list {A, B} with context {B, A}
			// passes, while context {A, C} fails on C.
			if (arrayList.size() == context.getDimension(context.getSegm(), context.getEntity()).size() && closed.Equals("true"))
			{
				i = 0;
				while (i < context.getDimension(context.getSegm(), context.getEntity()).size())
				{
					var flag = chkDimension(arrayList, (string)context.getDimension(context.getSegm(), context.getEntity()).@get(i));
					if (!flag)
					{
						logger.log(Level.INFO, "Exiting chkHyperCube method which returns false, of InsElementValidator");
						return false;
					}
					var flag2 = chkDimensionType((string)context.getDimension(context.getSegm(), context.getEntity()).@get(i));
					if (!flag2)
					{
						logger.log(Level.INFO, "Exiting chkHyperCube method which returns false, of InsElementValidator");
						return false;
					}
					i++;
				}
			}
			else
			{
				// A closed hypercube with more entries than the context has dimensions is rejected
				// outright.
				if (arrayList.size() > context.getDimension(context.getSegm(), context.getEntity()).size() && closed.Equals("true"))
				{
					logger.log(Level.INFO, "Exiting chkHyperCube method which method which returns false, of InsElementValidator");
					return false;
				}
				// An open hypercube with more entries: only the context's own dimensions are
				// checked. So list {A, B, C} with context {A} passes if A is a dimension item.
				if (arrayList.size() > context.getDimension(context.getSegm(), context.getEntity()).size() && !closed.Equals("true"))
				{
					i = 0;
					while (i < context.getDimension(context.getSegm(), context.getEntity()).size())
					{
						var flag = chkDimension(arrayList, (string)context.getDimension(context.getSegm(), context.getEntity()).@get(i));
						if (!flag)
						{
							logger.log(Level.INFO, "Exiting chkHyperCube method method which returns false, of InsElementValidator");
							return false;
						}
						var flag2 = chkDimensionType((string)context.getDimension(context.getSegm(), context.getEntity()).@get(i));
						if (!flag2)
						{
							logger.log(Level.INFO, "Exiting chkHyperCube method method which returns false, of InsElementValidator");
							return false;
						}
						i++;
					}
				}
				else if (arrayList.size() > 0)
				{
					i = 0;
					while (i < arrayList.size())
					{
						var flag = chkDimension(context.getDimension(context.getSegm(), context.getEntity()), (string)arrayList.@get(i));
						if (!flag)
						{
							logger.log(Level.INFO, "Exiting chkHyperCube method method which returns false, of InsElementValidator");
							return false;
						}
						var flag2 = chkDimensionType((string)arrayList.@get(i));
						if (!flag2)
						{
							logger.log(Level.INFO, "Exiting chkHyperCube method which returns false, of InsElementValidator");
							return false;
						}
						i++;
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkHyperCube method which returns true,of InsElementValidator");
			return true;
		}

		/// <summary>
		/// Linear membership test. It returns true on the first element equal to dim by string
		/// Equals, and false for an empty list or no match. Entries that are not strings never
		/// compare equal.
		/// </summary>
		public virtual bool chkDimension(List dimension, string dim)
		{
			logger.log(Level.INFO, "Entering chkDimension method whch takes ArrayList and String as parameters,of InsElementValidator");
			for (int i = 0; i < dimension.size(); i++)
			{
				if (dim.Equals(dimension.@get(i)))
				{
					logger.log(Level.INFO, "Exiting chkDimension which returns true,of InsElementValidator");
					return true;
				}
			}
			logger.log(Level.INFO, "Exiting chkDimension method which returns false,of InsElementValidator");
			return false;
		}

		/// <summary>
		/// Returns true when some schema element has a name equal to the part after the first colon
		/// and a type string containing "dimensionItem". For example, "ns:RegionAxis" is looked up
		/// as "RegionAxis"; names without a colon are compared whole. The search goes on past
		/// same-named elements with other types, so any schema declaring the name with a matching
		/// type is enough.
		/// </summary>
		public virtual bool chkDimensionType(string name)
		{
			logger.log(Level.INFO, "Entering chkDimensionType method which takes String as parameter,of InsElementValidator");
			List arrSchemaDocument = localDAO.getArrSchemaDocument();
			string text = name;
			string text2 = text.Contains(":") ? name.Substring(name.IndexOf(':') + 1) : name;
			for (int i = 0; i < arrSchemaDocument.size(); i++)
			{
				for (int j = 0; j < ((SchemaDocument)arrSchemaDocument.@get(i)).getArrXsdElement().size(); j++)
				{
					if (text2.Equals(((XsdElement)((SchemaDocument)arrSchemaDocument.@get(i)).getArrXsdElement().@get(j)).getName()))
					{
						string text3 = ((XsdElement)((SchemaDocument)arrSchemaDocument.@get(i)).getArrXsdElement().@get(j)).getType();
						if (text3.Contains("dimensionItem"))
						{
							logger.log(Level.INFO, "Exiting chkDimensionType method which returns true,of InsElementValidator");
							return true;
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkDimensionType method which returns false,of InsElementValidator");
			return false;
		}

		/// <summary>
		/// Maps a locator label back to the element id in its href fragment. The first locator
		/// whose label equals label wins, and the text after the first '#' is returned, so
		/// "a.xsd#ns_Cash" gives "ns_Cash". An href without '#' is returned whole because IndexOf
		/// gives -1. Returns null when no locator has the label.
		/// </summary>
		public virtual string getElementId(ArrayList arrLocator, string label)
		{
			logger.log(Level.INFO, "Entering getElementId method which takes ArrayList Locator & String as parameter,of InsElementValidator");
			for (int i = 0; i < arrLocator.size(); i++)
			{
				string href = ((Locator)arrLocator.@get(i)).getHref();
				string text = href.Substring(href.IndexOf('#') + 1);
				if (label.Equals(((Locator)arrLocator.@get(i)).getLabel()))
				{
					logger.log(Level.INFO, "Exiting getElementId method which takes ArrayList Locator & String as parameter,of InsElementValidator,return elementId");
					return text;
				}
			}
			logger.log(Level.INFO, "Exiting getElementId method which takes ArrayList Locator & String as parameter,of InsElementValidator,return null");
			return null;
		}

		/// <summary>
		/// Tells whether the instance reports a fact for the element. Every underscore becomes a
		/// colon, so "ns_Cash" is looked up as "ns:Cash" against fact local names.
		/// </summary>
		public virtual bool checkReportingElement(string elementId)
		{
			logger.log(Level.INFO, "Entering checkReportingElement method which takes String as parameter,of InsElementValidator");
			elementId = elementId.Replace('_', ':');
			InstanceDocument instanceDocument = localDAO.getInstanceDocument();
			for (int i = 0; i < instanceDocument.getArrElement().size(); i++)
			{
				if (elementId.Equals(((InsElement)instanceDocument.getArrElement().@get(i)).getLocalName()))
				{
					logger.log(Level.INFO, "Exiting checkReportingElement method which takes String as parameter,of InsElementValidator, return true");
					return true;
				}
			}
			logger.log(Level.INFO, "Exiting checkReportingElement method which takes String as parameter,of InsElementValidator,return false");
			return false;
		}

		/// <summary>
		/// Collects the reported descendants of element within one calculation link into
		/// childElement and returns that same list. It takes the first locator whose href fragment
		/// equals element with ':' turned into '_', then follows every arc from that locator's
		/// label. Example: Assets to CurrentAssets (not reported) to Cash and Receivables
		/// (reported) adds entries for Cash and Receivables but not for CurrentAssets. Recursion
		/// stays inside the same extendedLink, so the role after '$' is that link's role.
		/// </summary>
		public virtual ArrayList getChildElement1(string element, ExtendedLink extendedLink, ArrayList childElement)
		{
			logger.log(Level.INFO, "Entering getChildElement1 method which takes String,ExtendedLink & String ArrayList as parameter,of InsElementValidator");
			string text = element.Replace(':', '_');
			ArrayList arrLocators = extendedLink.getArrLocators();
			for (int i = 0; i < arrLocators.size(); i++)
			{
				string href = ((Locator)arrLocators.@get(i)).getHref();
				string text2 = href.Substring(href.IndexOf('#') + 1);
				if (text.Equals(text2))
				{
					// text now holds the locator label, and from here on arcs are matched by
					// label, not by element id.
					text = ((Locator)arrLocators.@get(i)).getLabel();
					ArrayList arrArcs = extendedLink.getArrArcs();
					for (int j = 0; j < arrArcs.size(); j++)
					{
						if (text.Equals(((Arcs)arrArcs.@get(j)).getFrom()))
						{
							string text3 = getElementId(arrLocators, ((Arcs)arrArcs.@get(j)).getTo());
							var flag = checkReportingElement(text3);
							if (flag)
							{
								if (!childElement.contains(new StringBuilder().append(text3).append("~").append(((Arcs)extendedLink.getArrArcs().@get(j)).getWeight()).toString()))
								{
									// validateReportValue parses this format back: the name before
									// '~', the weight between '~' and '$', and the link role after
									// '$'.
									childElement.add(new StringBuilder().append(text3.Replace('_', ':')).append("~").append(((Arcs)extendedLink.getArrArcs().@get(j)).getWeight()).append("$").append(extendedLink.getRole()).toString());
								}
							}
							else
							{
								// An unreported child is expanded: the call descends with its name
								// in prefix:name form, which the recursive call converts back to
								// prefix_name for the href match.
								getChildElement1(text3.Replace('_', ':'), extendedLink, childElement);
							}
						}
					}
					logger.log(Level.INFO, "Exiting getChildElement1 method which takes String,ExtendedLink & String ArrayList as parameter,of InsElementValidator,return String ArrayList");
					// The method returns after the first matching locator, so a second locator for
					// the same element in this link is not followed.
					return childElement;
				}
			}
			logger.log(Level.INFO, "Exiting getChildElement1 method which takes String,ExtendedLink & String ArrayList as parameter,of InsElementValidator,return String ArrayList");
			return childElement;
		}

		/// <summary>
		/// Checks one calculation total by summing weight times value over the child entries from
		/// getChildElement1. Each child uses the first instance fact with the same local name and
		/// contextRef and a non-empty value. Children without such a fact add nothing, and if no
		/// child has one the check is skipped. Example: Cash~1 at 100 and Receivables~1 at 50 sum
		/// to 150, so a reported 150 passes and 160 records "xbrl_reportvalue".
		/// </summary>
		public virtual void validateReportValue(HashMap localErrorHash, string element, string contextRef, double reportValue, ArrayList childElement, InsElement insElement)
		{
			logger.log(Level.INFO, "Entering validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator.");
			InstanceDocument instanceDocument = localDAO.getInstanceDocument();
			double num = 0.0;
			// Set to 1 once any child supplied a value, so a total built from no facts is never
			// compared against reportValue.
			int num2 = 0;
			try
			{
				for (int i = 0; i < childElement.size(); i++)
				{
					string item = (string)childElement.@get(i);
					int tilde = item.IndexOf('~');
					// The name part is already in prefix:name form, as getChildElement1 added it,
					// so it compares directly with fact local names.
					string text = item.Substring(0, tilde);
					// The weight is the text between '~' and the first '$'; a weight of -1
					// subtracts the child's value.
					double num3 = Double.parseDouble(item.Substring(tilde + 1, item.IndexOf('$') - tilde - 1));
					for (int j = 0; j < instanceDocument.getArrElement().size(); j++)
					{
						string localName = ((InsElement)instanceDocument.getArrElement().@get(j)).getLocalName();
						string contextRef2 = ((InsElement)instanceDocument.getArrElement().@get(j)).getContextRef();
						// Facts with an empty value are passed over, so a later fact for the same
						// child and context can still supply the value.
						if (text.Equals(localName) && contextRef2.Equals(contextRef) && !((InsElement)instanceDocument.getArrElement().@get(j)).getReportValue().Equals(""))
						{
							num = num + Double.parseDouble(((InsElement)instanceDocument.getArrElement().@get(j)).getReportValue()) * num3;
							num2 = 1;
							break;
						}
					}
				}
				// The comparison is exact on doubles, with no rounding or decimals tolerance, so a
				// sum of 0.1 and 0.2 does not equal a reported 0.3.
				if (reportValue != num && num2 != 0 && childElement.size() > 0)
				{
					logger.log(Level.INFO, "Exiting validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator, report error");
					string firstChild = (string)childElement.@get(0);
					// The message carries the element name without its prefix, the link role taken
					// from the first child entry, the context, and the fact's line number after
					// "!!".
					ErrorModel.addErrorCode("xbrl_reportvalue", localErrorHash, new StringBuilder().append("element name = ").append(element.Substring(element.IndexOf(':') + 1)).append(" child element = ").append(firstChild.Substring(firstChild.IndexOf('$') + 1)).append(" contextRef = ").append(contextRef).append("!!").append(insElement.getLinenumber()).toString());
				}
				else
				{
					logger.log(Level.INFO, "Exiting validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator.");
				}
			}
			catch (NumberFormatException ex)
			{
				// An unparsable weight or child value aborts the whole sum. The partial total is
				// dropped, and a differently worded message without a line number is recorded
				// instead.
				logger.log(Level.ERROR, "Error in chkReportValue method of InsElementValidator:", ex);
				ex.printStackTrace();
				if (childElement.size() > 0)
				{
					logger.log(Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator,return 1");
					string firstChild = (string)childElement.@get(0);
					ErrorModel.addErrorCode("xbrl_reportvalue", localErrorHash, new StringBuilder().append("element name = ").append(element.Substring(element.IndexOf(':') + 1)).append("extendedLink role = ").append(firstChild.Substring(firstChild.IndexOf('$') + 1)).append(" contextRef = ").append(contextRef).toString());
				}
				logger.log(Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator,return 0");
			}
		}

		/// <summary>
		/// Runs the calculation check once per calculationLink in every linkbase, each time with a
		/// fresh child list. A total that appears in several calculation links is therefore checked
		/// separately against each. Links that do not mention the element give an empty list, which
		/// validateReportValue ignores.
		/// </summary>
		public virtual void getChildElement(HashMap localErrorHash, string element, string contextRef, double reportValue, InsElement insElement)
		{
			logger.log(Level.INFO, "Entering getChildElement method which takes ywo String  & double as parameter,of InsElementValidator");
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
				{
					string text = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getLocalName();
					if (text.Contains("calculationLink"))
					{
						ArrayList childElement = new ArrayList();
						ArrayList childElement2 = getChildElement1(element, (ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j), childElement);
						validateReportValue(localErrorHash, element, contextRef, reportValue, childElement2, insElement);
					}
				}
			}
			logger.log(Level.INFO, "Exiting getChildElement method which returns String childelement,of InsElementValidator");
		}

		/// <summary>
		/// Returns 0 as soon as a presentationLink locator has an href fragment exactly equal to
		/// id, and 1 when none does. id must already be in prefix_name form;
		/// USGAAPchkElementinPresentation does that conversion.
		/// </summary>
		public virtual int USGAAPchkPresentation(string id)
		{
			logger.log(Level.INFO, "Entering USGAAPchkPresentation method which takes String  as parameter,of InsElementValidator");
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink();
				for (int j = 0; j < arrExtendedLink.size(); j++)
				{
					string text = ((ExtendedLink)arrExtendedLink.@get(j)).getLocalName();
					if (text.Contains("presentationLink"))
					{
						ArrayList arrLocators = ((ExtendedLink)arrExtendedLink.@get(j)).getArrLocators();
						for (int k = 0; k < arrLocators.size(); k++)
						{
							string href = ((Locator)arrLocators.@get(k)).getHref();
							string text2 = href.Substring(href.IndexOf('#') + 1);
							if (id.Equals(text2))
							{
								logger.log(Level.INFO, "Exiting USGAAPchkPresentation method which takes String  as parameter,of InsElementValidator, return 0");
								return 0;
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exitntering USGAAPchkPresentation method which takes String  as parameter,of InsElementValidator, return 1");
			return 1;
		}

		/// <summary>
		/// Returns a count above 1 when two resources share both role and lang, and 1 otherwise,
		/// including for an empty list. Each i is compared with every j, itself included. The
		/// self-match makes the count 1, and a second match makes it 2, which is returned at once.
		/// Example: two labels with the same role and lang "en-US" return 2.
		/// </summary>
		public virtual int chkduplicateLabel(List resourcesList)
		{
			int num = 0;
			for (int i = 0; i < resourcesList.size(); i++)
			{
				for (int j = 0; j < resourcesList.size(); j++)
				{
					if (((Resources)resourcesList.@get(i)).getRole().Equals(((Resources)resourcesList.@get(j)).getRole()) && ((Resources)resourcesList.@get(i)).getLang().Equals(((Resources)resourcesList.@get(j)).getLang()))
					{
						num++;
					}
					if (num > 1)
					{
						return num;
					}
				}
				// The count is reset before the next resource, so matches for different resources
				// do not add up.
				num = 0;
			}
			return 1;
		}

		/// <summary>
		/// Stores the DAO that every lookup reads from, sets the string fields to empty and gives
		/// arrAddInfo a new empty list.
		/// </summary>
		public InsElementValidator(LocalDAO localDAO)
		{
			this.xsi_nil = "";
			this.arrAddInfo = new ArrayList();
			logger.log(Level.INFO, "Entering Constructor method of InsElementValidator");
			this.localDAO = localDAO;
			this.localname = "";
			this.id = "";
			this.contextref = "";
			this.decimals = "";
			this.unitref = "";
			logger.log(Level.INFO, "Exiting Constructor method of InsElementValidator");
		}

		/// <summary>
		/// Returns 1 for any xsi:nil text other than empty or exactly "true". The test is
		/// case-sensitive, so "false", "1" and "TRUE" all give 1, while empty or "true" give 0.
		/// </summary>
		public virtual int chkxsinil(string xsiNill)
		{
			logger.log(Level.INFO, "Entering chkxsinil method,which takes InsElement as parameter, of InsElementValidator");
			if (!xsiNill.Equals("") && !xsiNill.Equals("true"))
			{
				logger.log(Level.INFO, "Exiting chkxsinil method of InsElementValidator,returns 1");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkxsinil method of InsElementValidator,returns 0");
			return 0;
		}

		/// <summary>
		/// Three-way result: 1 when the fact has no contextRef, 2 when no context in inobj has that
		/// id, and 0 when one does. The id comparison is exact and case-sensitive.
		/// </summary>
		public virtual int chkContextRef(InsElement ins, InstanceDocument inobj)
		{
			logger.log(Level.INFO, "Entering chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");
			int num = 0;
			if (ins.getContextRef().Equals(""))
			{
				logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
				return 1;
			}
			for (int i = 0; i < inobj.getArrContext().size(); i++)
			{
				if (ins.getContextRef().Equals(((Context)inobj.getArrContext().@get(i)).getId()))
				{
					num = 1;
					break;
				}
			}
			if (num == 0)
			{
				logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");
				return 2;
			}
			logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Records measure errors for monetary and shares facts. The fact's unit must pass
		/// UnitValidator.chkMeasure and must name a currency from SharedDAO's list, or for a shares
		/// fact have one measure naming shares. Errors go into localErrorHash; nothing is returned.
		/// </summary>
		public virtual void chkMeasure(InsElement ins, InstanceDocument inobj, HashMap localErrorHash)
		{
			logger.log(Level.INFO, "Entering chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");
			List arrSchemaDocument = localDAO.getArrSchemaDocument();
			UnitValidator unitValidator = new UnitValidator();
			string text = "";
			string text2 = ins.getLocalName();
			string text3 = text2;
			// The fact's prefix is stripped, so "ns:Cash" is matched against schema element names
			// as "Cash".
			string text4 = text3.Contains(":") ? text2.Substring(text2.IndexOf(':') + 1) : text2;
			for (int j = 0; j < arrSchemaDocument.size(); j++)
			{
				for (int k = 0; k < ((SchemaDocument)arrSchemaDocument.@get(j)).getArrXsdElement().size(); k++)
				{
					if (text4.Equals(((XsdElement)((SchemaDocument)arrSchemaDocument.@get(j)).getArrXsdElement().@get(k)).getName()))
					{
						text = ((XsdElement)((SchemaDocument)arrSchemaDocument.@get(j)).getArrXsdElement().@get(k)).getType();
						// break ends only the inner loop, so the scan moves on to the next schema
						// document. A later document declaring the same name replaces the type
						// found earlier, and if no schema declares it, text stays empty.
						break;
					}
				}
			}
			string text5 = "";
			string text6 = text;
			if (text6.Contains(":"))
			{
				text5 = text.Substring(0, text.IndexOf(':'));
			}
			// An xbrli-prefixed type is reduced to its local part, for example
			// "xbrli:monetaryItemType" to "monetaryItemType". Any other type, including an empty
			// one, goes to CommonElementValidator.chkType, and its result is used instead.
			if (text5.Equals("xbrli"))
			{
				text = text.Substring(text.IndexOf(':') + 1);
			}
			else
			{
				text = CommonElementValidator.chkType(text, localDAO);
			}
			string text7 = text;
			// Monetary facts: only units whose id equals the fact's unitRef are examined, and each
			// such unit is checked on its own.
			if (text7.Contains("monetaryItemType"))
			{
				for (int k = 0; k < inobj.getArrUnit().size(); k++)
				{
					Unit unit = (Unit)inobj.getArrUnit().@get(k);
					if (ins.getUnitRef().Equals(unit.getId()))
					{
						// A unit rejected by UnitValidator.chkMeasure gets xbrl_measure and skips
						// the currency test.
						if (unitValidator.chkMeasure(unit) == 1)
						{
							logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
							ErrorModel.addErrorCode("xbrl_measure", localErrorHash, new StringBuilder().append("id = ").append(ins.getId()).append(" Reportvalue = ").append(ins.getReportValue()).toString());
						}
						else
						{
							int num = 0;
							int num2 = 0;
							// Currency codes are found by substring, so a measure text such as
							// iso4217:EUR matches a list entry EUR. For a divided unit, num tracks
							// the first measure and num2 the second.
							for (int l = 0; l < SharedDAO.getArrCurrencyCode().size(); l++)
							{
								if (unit.getDivide().Equals(""))
								{
									string measureTxt = unit.getMeasureTxt1();
									if (measureTxt.Contains((string)SharedDAO.getArrCurrencyCode().@get(l)))
									{
										num = 1;
										logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
									}
								}
								else if (!unit.getDivide().Equals(""))
								{
									string measureTxt2 = unit.getMeasureTxt1();
									if (measureTxt2.Contains((string)SharedDAO.getArrCurrencyCode().@get(l)))
									{
										num = 1;
									}
									string measureTxt3 = unit.getMeasureTxt2();
									if (measureTxt3.Contains((string)SharedDAO.getArrCurrencyCode().@get(l)))
									{
										num2 = 1;
									}
								}
								if (num != 0 && num2 != 0)
								{
									logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
								}
							}
							// A divided unit fails only when neither measure names a currency, so
							// a unit with a currency first measure and a shares second measure
							// passes. An undivided unit fails when its single measure names none.
							if (!unit.getDivide().Equals("") && num == 0 && num2 == 0)
							{
								ErrorModel.addErrorCode("xbrl_measure1", localErrorHash, new StringBuilder().append("id = ").append(ins.getId()).append(" Reportvalue = ").append(ins.getReportValue()).toString());
							}
							if (unit.getDivide().Equals("") && num == 0)
							{
								ErrorModel.addErrorCode("xbrl_measure1", localErrorHash, new StringBuilder().append("id = ").append(ins.getId()).append(" Reportvalue = ").append(ins.getReportValue()).toString());
							}
						}
					}
				}
				logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");
			}
			string text8 = text;
			// Shares facts: a unit that passes UnitValidator.chkMeasure must be undivided, and its
			// first measure must contain "shares". Anything else, including a divided unit,
			// records xbrl_measure3.
			if (text8.Contains("sharesItemType"))
			{
				for (int k = 0; k < inobj.getArrUnit().size(); k++)
				{
					Unit unit = (Unit)inobj.getArrUnit().@get(k);
					if (ins.getUnitRef().Equals(unit.getId()))
					{
						if (unitValidator.chkMeasure(unit) == 1)
						{
							ErrorModel.addErrorCode("xbrl_measure2", localErrorHash, new StringBuilder().append("id = ").append(ins.getId()).append(" Reportvalue = ").append(ins.getReportValue()).toString());
						}
						else
						{
							if (unit.getDivide().Equals(""))
							{
								string measureTxt4 = unit.getMeasureTxt1();
								if (measureTxt4.Contains("shares"))
								{
									logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
									// This return leaves the whole method; no check follows the
									// shares block, so nothing is skipped.
									return;
								}
							}
							ErrorModel.addErrorCode("xbrl_measure3", localErrorHash, new StringBuilder().append("id = ").append(ins.getId()).append(" Reportvalue = ").append(ins.getReportValue()).toString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same three-way scheme as chkContextRef, against the instance's units: 1 for an
		/// empty unitRef, 2 when no unit id matches, and 0 when one does.
		/// </summary>
		public virtual int chkUnitRef(InsElement ins, InstanceDocument inobj)
		{
			logger.log(Level.INFO, "Entering chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");
			int num = 0;
			if (ins.getUnitRef().Equals(""))
			{
				logger.log(Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
				return 1;
			}
			for (int i = 0; i < inobj.getArrUnit().size(); i++)
			{
				if (ins.getUnitRef().Equals(((Unit)inobj.getArrUnit().@get(i)).getId()))
				{
					num = 1;
					break;
				}
			}
			if (num == 0)
			{
				logger.log(Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");
				return 2;
			}
			logger.log(Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Returns 1 when both decimals and xsi:nil are empty. Returns 2 only when decimals is not
		/// "INF", contains both '-' and '.', and xsi:nil is non-empty, for example decimals "-1.5"
		/// with xsi:nil "true". Every other combination, including decimals "INF" or "2", returns
		/// 0.
		/// </summary>
		public virtual int chkDecimals(InsElement ins)
		{
			logger.log(Level.INFO, "Entering chkDecimals method,which takes InsElement as parameter, of InsElementValidator");
			if (ins.getDecimals().Equals("") && ins.getXsiNil().Equals(""))
			{
				logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 1");
				return 1;
			}
			if (!ins.getDecimals().Equals("INF"))
			{
				string decimals = ins.getDecimals();
				if (decimals.Contains("-"))
				{
					string decimals2 = ins.getDecimals();
					if (decimals2.Contains(".") && !ins.getXsiNil().Equals(""))
					{
						logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 2");
						return 2;
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Counts facts in inobj that match ins on local name, contextRef, decimals, unitRef,
		/// xml:lang and xsi:nil; the report value is not compared. When ins belongs to that list it
		/// counts itself, so 1 is returned only when some other fact also matches.
		/// </summary>
		public virtual int chkduplicate_item(InsElement ins, InstanceDocument inobj)
		{
			logger.log(Level.INFO, "Entering chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator");
			int num = 0;
			List arrElement = inobj.getArrElement();
			for (int i = 0; i < arrElement.size(); i++)
			{
				if (ins.getLocalName().Equals(((InsElement)arrElement.@get(i)).getLocalName()) && ins.getContextRef().Equals(((InsElement)arrElement.@get(i)).getContextRef()) && ins.getDecimals().Equals(((InsElement)arrElement.@get(i)).getDecimals()) && ins.getUnitRef().Equals(((InsElement)arrElement.@get(i)).getUnitRef()) && ins.getXmllang().Equals(((InsElement)arrElement.@get(i)).getXmllang()) && ins.getXsiNil().Equals(((InsElement)arrElement.@get(i)).getXsiNil()))
				{
					num++;
				}
			}
			if (num > 1)
			{
				logger.log(Level.INFO, "Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 1");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Dimensional check for one fact. For the context whose id equals the fact's contextRef,
		/// it finds the fact's all and notAll hypercube arcs and tests the context against each
		/// with chkHyperCube. An arc counts as found when its context element is non-empty.
		/// Results: 3 when both are found and both cubes accept; 1 when only the all arc is found
		/// and its cube rejects; 2 when only the notAll arc is found and its cube accepts; 0 in
		/// every other case.
		/// </summary>
		public virtual int chkPrimaryItem(InsElement ins, InstanceDocument inobj, HashMap localErrorHash)
		{
			logger.log(Level.INFO, "Entering chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator");
			string text = ins.getLocalName();
			// Locator hrefs carry prefix_name, so the fact name is converted before the hypercube
			// searches.
			string text2 = text.Replace(":", "_");
			for (int i = 0; i < inobj.getArrContext().size(); i++)
			{
				if (ins.getContextRef().Equals(((Context)inobj.getArrContext().@get(i)).getId()))
				{
					Arcs hyperCubeAll = findHyperCubeAll(text2);
					Arcs hyperCubenotAll = findHyperCubenotAll(text2);
					if (!hyperCubeAll.getContextElement().Equals("") && !hyperCubenotAll.getContextElement().Equals(""))
					{
						// With both arcs present, 3 needs both cubes to accept. Any other outcome
						// falls through to the remaining contexts and finally to 0.
						if (chkHyperCube(hyperCubeAll.getTo(), (Context)inobj.getArrContext().@get(i), hyperCubeAll.getClosed()) && chkHyperCube(hyperCubenotAll.getTo(), (Context)inobj.getArrContext().@get(i), hyperCubenotAll.getClosed()))
						{
							logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 3");
							return 3;
						}
					}
					else if (!hyperCubeAll.getContextElement().Equals(""))
					{
						if (chkHyperCube(hyperCubeAll.getTo(), (Context)inobj.getArrContext().@get(i), hyperCubeAll.getClosed()))
						{
							logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 0");
							return 0;
						}
						if (hyperCubeAll.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all") && !chkHyperCube(hyperCubeAll.getTo(), (Context)inobj.getArrContext().@get(i), hyperCubeAll.getClosed()))
						{
							logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 1");
							return 1;
						}
					}
					else if (!hyperCubenotAll.getContextElement().Equals(""))
					{
						if (hyperCubenotAll.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll") && chkHyperCube(hyperCubenotAll.getTo(), (Context)inobj.getArrContext().@get(i), hyperCubenotAll.getClosed()))
						{
							logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 2");
							return 2;
						}
						if (hyperCubenotAll.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll") && !chkHyperCube(hyperCubenotAll.getTo(), (Context)inobj.getArrContext().@get(i), hyperCubenotAll.getClosed()))
						{
							logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 0");
							return 0;
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator");
			return 0;
		}

		/// <summary>
		/// Entry point for the calculation check. It parses the fact's value as a double and hands
		/// it to getChildElement, which records any mismatch in localErrorHash. The return value is
		/// 0; a value that Double.parseDouble cannot read throws NumberFormatException out of this
		/// method, since nothing here catches it.
		/// </summary>
		public virtual int chkReportValue(InsElement element, HashMap localErrorHash)
		{
			logger.log(Level.INFO, "Entering chkReportValue method which takes InsElement as parameter,of InsElementValidator");
			getChildElement(localErrorHash, element.getLocalName(), element.getContextRef(), Double.parseDouble(element.getReportValue().ToString()), element);
			logger.log(Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator");
			return 0;
		}

		/// <summary>
		/// Returns 1 when a schema element has an id, not a name, equal to the fact name in
		/// prefix_name form and a type containing "domainItemType"; otherwise 0.
		/// </summary>
		public virtual int USGAAPinsElementType(InsElement element)
		{
			logger.log(Level.INFO, "Entering USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator");
			string text = element.getLocalName().Replace(':', '_');
			List arrSchemaDocument = localDAO.getArrSchemaDocument();
			for (int i = 0; i < arrSchemaDocument.size(); i++)
			{
				List arrXsdElement = ((SchemaDocument)arrSchemaDocument.@get(i)).getArrXsdElement();
				for (int j = 0; j < arrXsdElement.size(); j++)
				{
					if (text.Equals(((XsdElement)arrXsdElement.@get(j)).getId()))
					{
						string text2 = ((XsdElement)arrXsdElement.@get(j)).getType();
						if (text2.Contains("domainItemType"))
						{
							logger.log(Level.INFO, "Exiting USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator, return 1");
							return 1;
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator, return 0");
			return 0;
		}

		/// <summary>
		/// Converts prefix:name to prefix_name and defers to USGAAPchkPresentation, which gives 0
		/// if some presentation link has a locator for the element and 1 if not.
		/// </summary>
		public virtual int USGAAPchkElementinPresentation(string elementId)
		{
			logger.log(Level.INFO, "Entering USGAAPchkElementinPresentation method which takes InsElement as parameter,of InsElementValidator.");
			elementId = elementId.Replace(':', '_');
			logger.log(Level.INFO, "Exiting USGAAPchkElementinPresentation method which takes InsElement as parameter,of InsElementValidator, return USGAAPchkPresentation() method value");
			return USGAAPchkPresentation(elementId);
		}

		/// <summary>
		/// Returns 0 when any fact's local name equals element exactly, prefix included, and 1 when
		/// none does or the list is empty.
		/// </summary>
		public virtual int USGAAPchkElement(string element, List arrInsElement)
		{
			logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
			for (int i = 0; i < arrInsElement.size(); i++)
			{
				if (element.Equals(((InsElement)arrInsElement.@get(i)).getLocalName()))
				{
					return 0;
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
			return 1;
		}

		/// <summary>
		/// Looks for the first fact named element whose value is one of the listed document types,
		/// matched exactly and case-sensitively. On success it returns "0" followed by the value,
		/// for example "010-K" for "10-K", so the status sits in the first character and the value
		/// follows. Otherwise it returns "1". Values such as "10-k" or " 10-K" do not match.
		/// </summary>
		public virtual string USGAAPchkDocumentTypeElement(string element, List arrInsElement)
		{
			logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
			ArrayList arrayList = new ArrayList();
			arrayList.add("10");
			arrayList.add("10-K");
			arrayList.add("10-Q");
			arrayList.add("20-F");
			arrayList.add("40-F");
			arrayList.add("6-K");
			arrayList.add("8-K");
			arrayList.add("F-1");
			arrayList.add("F-10");
			arrayList.add("F-3");
			arrayList.add("F-4");
			arrayList.add("F-9");
			arrayList.add("S-1");
			arrayList.add("S-11");
			arrayList.add("S-3");
			arrayList.add("S-4");
			arrayList.add("10/A");
			arrayList.add("10-K/A");
			arrayList.add("10-Q/A");
			arrayList.add("20-F/A");
			arrayList.add("40-F/A");
			arrayList.add("6-K/A");
			arrayList.add("8-K/A");
			arrayList.add("F-1/A");
			arrayList.add("F-10/A");
			arrayList.add("F-3/A");
			arrayList.add("F-4/A");
			arrayList.add("F-9/A");
			arrayList.add("S-1/A");
			arrayList.add("S-11/A");
			arrayList.add("S-3/A");
			arrayList.add("S-4/A");
			arrayList.add("485BPOS");
			arrayList.add("497");
			arrayList.add("N-CSR");
			arrayList.add("N-CSRS");
			arrayList.add("N-Q");
			arrayList.add("N-CSR/A");
			arrayList.add("N-CSRS/A");
			arrayList.add("N-Q/A");
			for (int i = 0; i < arrInsElement.size(); i++)
			{
				if (element.Equals(((InsElement)arrInsElement.@get(i)).getLocalName()) && arrayList.contains(((InsElement)arrInsElement.@get(i)).getReportValue()))
				{
					return new StringBuilder().append(0).append(((InsElement)arrInsElement.@get(i)).getReportValue()).toString();
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
			return "1";
		}

		/// <summary>
		/// Reads the first fact named element: "true" gives 0, "false" gives 1, and any other value
		/// keeps the scan going. It returns 2 when the scan reaches a last fact that has another
		/// name, so a list without the element gives 2. An empty list, or one whose last fact is
		/// the element with an unrecognised value, falls through to 0.
		/// </summary>
		public virtual int USGAAPchkAmendmentFlag(string element, List arrInsElement)
		{
			logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
			for (int i = 0; i < arrInsElement.size(); i++)
			{
				if (element.Equals(((InsElement)arrInsElement.@get(i)).getLocalName()))
				{
					if (((InsElement)arrInsElement.@get(i)).getReportValue().Equals("true"))
					{
						logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 0");
						return 0;
					}
					if (((InsElement)arrInsElement.@get(i)).getReportValue().Equals("false"))
					{
						return 1;
					}
				}
				else if (i == arrInsElement.size() - 1)
				{
					return 2;
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
			return 0;
		}

		/// <summary>
		/// Returns 0 when a context with id contextRef has an entity identifier value exactly equal
		/// to value, and 1 otherwise, including when contextRef names no context.
		/// </summary>
		public virtual int USGAAPchkEntityCentralIndexKey(string value, string contextRef, List arrContext)
		{
			logger.log(Level.INFO, "Entering USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator");
			for (int i = 0; i < arrContext.size(); i++)
			{
				if (contextRef.Equals(((Context)arrContext.@get(i)).getId()) && value.Equals(((Context)arrContext.@get(i)).getEntity().getIdentifier().getValue()))
				{
					logger.log(Level.INFO, "Exiting USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator, return 0");
					return 0;
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator, return 1");
			return 1;
		}

		/// <summary>
		/// Returns "contextRef~value" for the first fact named element, for example "c1~true", or
		/// null when there is none. Only the first such fact is returned, even if others exist in
		/// other contexts.
		/// </summary>
		public virtual string getReportValue(string element, List arrInsElement)
		{
			logger.log(Level.INFO, "Entering getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator");
			for (int i = 0; i < arrInsElement.size(); i++)
			{
				if (element.Equals(((InsElement)arrInsElement.@get(i)).getLocalName()))
				{
					logger.log(Level.INFO, "Exiting getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator, return contextRef~reportValue");
					return new StringBuilder().append(((InsElement)arrInsElement.@get(i)).getContextRef()).append("~").append(((InsElement)arrInsElement.@get(i)).getReportValue()).toString();
				}
			}
			logger.log(Level.INFO, "Exiting getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator, return null");
			return null;
		}

		/// <summary>
		/// Returns 1 when orderMap has any of the keys "xs:element", "xsd:element" or "element",
		/// whatever they map to, and 0 otherwise.
		/// </summary>
		public virtual int chkInvalidElement(HashMap orderMap)
		{
			if (orderMap.containsKey("xs:element") || orderMap.containsKey("xsd:element") || orderMap.containsKey("element"))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when the attribute name contains "precision", case-sensitively, so both
		/// "precision" and "xbrli:precision" give 1; null or any other name gives 0.
		/// </summary>
		public virtual int USGAAPChkPrecision(string precisionName)
		{
			if (precisionName != null)
			{
				string text = precisionName;
				if (text.Contains("precision"))
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Flags a fact whose xml:lang does not contain "en" when it has no twin. A twin is any
		/// fact with the same context, decimals, id, name, value, unit and xsi:nil; language is not
		/// compared. The fact counts itself, so a count of exactly 1 gives 1. Example: a "de" fact
		/// with an "en-US" copy counts 2 and gives 0. An empty lang, or one containing "en"
		/// anywhere such as "en-GB", returns 0 without scanning.
		/// </summary>
		public virtual int chkUSGAAPXmllang(InsElement inselement, InstanceDocument iobj)
		{
			if (inselement.getXmllang().Length != 0)
			{
				string xmllang = inselement.getXmllang();
				if (!xmllang.Contains("en"))
				{
					int num = 0;
					for (int i = 0; i < iobj.getArrElement().size(); i++)
					{
						if (((InsElement)iobj.getArrElement().@get(i)).getContextRef().Equals(inselement.getContextRef()) && ((InsElement)iobj.getArrElement().@get(i)).getDecimals().Equals(inselement.getDecimals()) && ((InsElement)iobj.getArrElement().@get(i)).getId().Equals(inselement.getId()) && ((InsElement)iobj.getArrElement().@get(i)).getLocalName().Equals(inselement.getLocalName()) && ((InsElement)iobj.getArrElement().@get(i)).getReportValue().Equals(inselement.getReportValue()) && ((InsElement)iobj.getArrElement().@get(i)).getUnitRef().Equals(inselement.getUnitRef()) && ((InsElement)iobj.getArrElement().@get(i)).getXsiNil().Equals(inselement.getXsiNil()))
						{
							num++;
						}
					}
					if (num == 1)
					{
						return 1;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// For elements typed dateString, durationString or periodString, it checks the value of
		/// the first fact whose name equals the schema id with '_' turned into ':'. The lower-cased
		/// value is tried against SimpleDateFormat patterns in turn; the first that parses returns
		/// 0, and 1 is returned when every one fails. Other types, or no matching fact, return 0.
		/// </summary>
		public virtual int chkUSGAAPTypeDateString(XsdElement xsdelement, List arrinselement)
		{
			if (xsdelement.getType().Equals("us-types:dateString") || xsdelement.getType().Equals("us-types:durationString") || xsdelement.getType().Equals("us-types:periodString"))
			{
				string text = xsdelement.getId().Replace('_', ':');
				for (int i = 0; i < arrinselement.size(); i++)
				{
					if (((InsElement)arrinselement.@get(i)).getLocalName().Equals(text))
					{
						string s = ((InsElement)arrinselement.@get(i)).getReportValue();
						s = s.ToLower();
						SimpleDateFormat simpleDateFormat;
						try
						{
							simpleDateFormat = new SimpleDateFormat("yyyy-MM-dd");
							// parse reads from the start of the text and ignores anything after a
							// successful match. SimpleDateFormat is lenient by default, so
							// "2010-13-01" is accepted as a rolled-over date.
							simpleDateFormat.parse(s);
							return 0;
						}
						catch (Exception ex)
						{
							// Values containing "after" take a separate path: the first five
							// characters are dropped, and the rest must parse as yyyy. For
							// example, "after2010" becomes "2010" and gives 0. No other pattern is
							// tried for these values.
							if (s.Contains("after"))
							{
								simpleDateFormat = new SimpleDateFormat("yyyy");
								s = s.Substring(5);
								java.lang.System.@out.println(new StringBuilder().append("textafter ").append(s).toString());
								try
								{
									simpleDateFormat.parse(s);
									java.lang.System.@out.println(new StringBuilder().append("textafter ").append(s).toString());
									return 0;
								}
								catch (Exception ex2)
								{
									java.lang.System.@out.println(new StringBuilder().append("exceptionafter").append(ex2).toString());
									return 1;
								}
							}
							java.lang.System.@out.println(new StringBuilder().append("Exception").append(ex).toString());
							try
							{
								// A value such as "2010-05" fails the full-date pattern at the
								// missing day and is accepted here.
								simpleDateFormat = new SimpleDateFormat("yyyy-MM");
								simpleDateFormat.parse(s);
								return 0;
							}
							catch (Exception ex3)
							{
								java.lang.System.@out.println(new StringBuilder().append("Exception").append(ex3).toString());
								try
								{
									// A bare year such as "2010" fails both earlier patterns at
									// the expected '-' and is accepted here.
									simpleDateFormat = new SimpleDateFormat("yyyy");
									simpleDateFormat.parse(s);
									return 0;
								}
								catch (Exception ex4)
								{
									try
									{
										simpleDateFormat = new SimpleDateFormat("-yyyy-mm-dd");
										simpleDateFormat.parse(s);
										return 0;
									}
									catch (Exception)
									{
										java.lang.System.@out.println(new StringBuilder().append("Exception").append(ex4).toString());
										return 1;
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
		/// Checks footnote coverage for a fact id. num becomes 1 once any locator in any footnote
		/// link has an href fragment equal to id, and it stays 1 for later links. In a link with
		/// the generic link role named below, that locator must start a fact-footnote arc ending at
		/// a footnote whose label matches the arc's to, with lang exactly "en-US" and the footnote
		/// role. Finding one returns 0. Returns 1 when the id is referenced but no such footnote
		/// exists, and 0 when it is never referenced.
		/// </summary>
		public virtual int chkUSGAAPFactIdinLocator(string id, List listFootNoteLink)
		{
			int num = 0;
			for (int i = 0; i < listFootNoteLink.size(); i++)
			{
				// All three lists come from the same footnote link, so arcs and footnotes are
				// matched only within that link.
				ArrayList arrLocator = ((FootNoteLink)listFootNoteLink.@get(i)).getArrLocator();
				ArrayList arrFootNote = ((FootNoteLink)listFootNoteLink.@get(i)).getArrFootNote();
				ArrayList arrFootNoteArcs = ((FootNoteLink)listFootNoteLink.@get(i)).getArrFootNoteArcs();
				for (int j = 0; j < arrLocator.size(); j++)
				{
					string href = ((Locator)arrLocator.@get(j)).getHref();
					string text = href.Substring(href.IndexOf('#') + 1);
					if (id.Equals(text))
					{
						num = 1;
					}
				}
				if (num != 0)
				{
					for (int j = 0; j < arrLocator.size(); j++)
					{
						string href = ((Locator)arrLocator.@get(j)).getHref();
						string text = href.Substring(href.IndexOf('#') + 1);
						string label = ((Locator)arrLocator.@get(j)).getLabel();
						if (id.Equals(text) && ((FootNoteLink)listFootNoteLink.@get(i)).getRole().Equals("http://www.xbrl.org/2003/role/link"))
						{
							for (int k = 0; k < arrFootNoteArcs.size(); k++)
							{
								if (((Arcs)arrFootNoteArcs.@get(k)).getArcRole().Equals("http://www.xbrl.org/2003/arcrole/fact-footnote") && ((Arcs)arrFootNoteArcs.@get(k)).getFrom().Equals(label))
								{
									for (int l = 0; l < arrFootNote.size(); l++)
									{
										if (((FootNote)arrFootNote.@get(l)).getLang().Equals("en-US") && ((FootNote)arrFootNote.@get(l)).getRole().Equals("http://www.xbrl.org/2003/role/footnote") && ((Arcs)arrFootNoteArcs.@get(k)).getTo().Equals(((FootNote)arrFootNote.@get(l)).getLabel()))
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
			if (num != 0)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns the first listed upper-case tag found in the trimmed text, or "" when none is
		/// present. Matching is a case-sensitive substring search for the exact bracketed form, so
		/// "&lt;SPAN&gt;" and "&lt;SPAN/&gt;" are found but "&lt;span&gt;" and "&lt;SPAN
		/// class=x&gt;" are not. List order decides which tag is reported when several occur.
		/// </summary>
		public virtual string chkUSGAAPfactTextBlock(string textBlock)
		{
			ArrayList arrayList = new ArrayList();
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
			for (int i = 0; i < arrayList.size(); i++)
			{
				string text = textBlock.Trim();
				if (text.Contains((string)arrayList.@get(i)))
				{
					return (string)arrayList.@get(i);
				}
			}
			return "";
		}

		/// <summary>
		/// Lower-case counterpart of chkUSGAAPfactTextBlock with the same rule: a case-sensitive
		/// substring search for each exact bracketed form, returning the first entry found in list
		/// order or "".
		/// </summary>
		public virtual string chkUSGAAPfactTextBlockBody(string textBlock)
		{
			ArrayList arrayList = new ArrayList();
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
			for (int i = 0; i < arrayList.size(); i++)
			{
				string text = textBlock.Trim();
				if (text.Contains((string)arrayList.@get(i)))
				{
					return (string)arrayList.@get(i);
				}
			}
			return "";
		}

		/// <summary>
		/// Follows arcs from the element's locator in each labelLink to label resources. At the
		/// first resource reached whose lang does not start with "en", it returns 0 if the same
		/// link holds an "en" resource with identical role, text, title and type, and 1 if not.
		/// Returns 0 for an empty name or when no non-English label is reached. Example: a "fr"
		/// label with text X passes only if an "en" label in that link also has text X.
		/// </summary>
		public virtual int chkUSGAAPfactEnglishLabel(string xsdelement)
		{
			if (!xsdelement.Equals(""))
			{
				// These probe objects are reused across links with only href or label set, and
				// indexOf finds the first stored object their equality treats as equal.
				Locator locator = new Locator();
				Resources resources = new Resources();
				xsdelement = xsdelement.Replace(':', '_');
				List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
					{
						string text = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getLocalName();
						if (text.Contains("labelLink"))
						{
							ArrayList arrLocators = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators();
							ArrayList arrResources = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrResources();
							ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs();
							locator.setHref(xsdelement);
							int num = arrLocators.indexOf(locator);
							if (num != -1)
							{
								string label = ((Locator)arrLocators.@get(num)).getLabel();
								for (int k = 0; k < arrArcs.size(); k++)
								{
									if (label.Equals(((Arcs)arrArcs.@get(k)).getFrom()))
									{
										string text2 = ((Arcs)arrArcs.@get(k)).getTo();
										resources.setLabel(text2);
										int num2 = arrResources.indexOf(resources);
										if (num2 != -1 && !((Resources)arrResources.@get(num2)).getLang().StartsWith("en", System.StringComparison.Ordinal))
										{
											Resources labelResource = (Resources)arrResources.@get(num2);
											for (int l = 0; l < arrResources.size(); l++)
											{
												if (labelResource.getRole().Equals(((Resources)arrResources.@get(l)).getRole()) && labelResource.getTextcontent().Equals(((Resources)arrResources.@get(l)).getTextcontent()) && labelResource.getTitle().Equals(((Resources)arrResources.@get(l)).getTitle()) && labelResource.getType().Equals(((Resources)arrResources.@get(l)).getType()) && ((Resources)arrResources.@get(l)).getLang().StartsWith("en", System.StringComparison.Ordinal))
												{
													return 0;
												}
											}
											return 1;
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
		/// Returns 0 when some labelLink has a concept-label arc from the element's locator to a
		/// resource with the standard label role and lang "en-US". The lang is compared ignoring
		/// case, so "EN-us" also counts. Returns 1 for a non-empty name with no such label, and 0
		/// for an empty name.
		/// </summary>
		public virtual int chkUSGAAPexplicitmember(string xsdelement)
		{
			if (!xsdelement.Equals(""))
			{
				Resources resources = new Resources();
				Locator locator = new Locator();
				xsdelement = xsdelement.Replace(':', '_');
				List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
					{
						string text = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getLocalName();
						if (text.Contains("labelLink"))
						{
							ArrayList arrLocators = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators();
							ArrayList arrResources = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrResources();
							ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs();
							locator.setHref(xsdelement);
							int num = arrLocators.indexOf(locator);
							if (num != -1)
							{
								string label = ((Locator)arrLocators.@get(num)).getLabel();
								for (int k = 0; k < arrArcs.size(); k++)
								{
									if (label.Equals(((Arcs)arrArcs.@get(k)).getFrom()) && ((Arcs)arrArcs.@get(k)).getArcRole().Equals("http://www.xbrl.org/2003/arcrole/concept-label"))
									{
										string text2 = ((Arcs)arrArcs.@get(k)).getTo();
										resources.setLabel(text2);
										int num2 = arrResources.indexOf(resources);
										if (num2 != -1 && ((Resources)arrResources.@get(num2)).getRole().Equals("http://www.xbrl.org/2003/role/label") && string.Equals(((Resources)arrResources.@get(num2)).getLang(), "en-US", System.StringComparison.OrdinalIgnoreCase))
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
		/// Gathers every label resource reached from the element's locator across all labelLinks.
		/// Returns 1 when chkduplicateLabel finds two with the same role and lang, such as two
		/// en-US labels with the same role; otherwise, or for an empty name, returns 0.
		/// </summary>
		public virtual int chkUSGAAPfactLabel(string xsdelement)
		{
			if (!xsdelement.Equals(""))
			{
				ArrayList arrayList = new ArrayList();
				xsdelement = xsdelement.Replace(':', '_');
				List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
				Locator locator = new Locator();
				Resources resources = new Resources();
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
					{
						string text = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getLocalName();
						if (text.Contains("labelLink"))
						{
							ArrayList arrLocators = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators();
							ArrayList arrResources = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrResources();
							ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs();
							locator.setHref(xsdelement);
							int num = arrLocators.indexOf(locator);
							if (num != -1)
							{
								string label = ((Locator)arrLocators.@get(num)).getLabel();
								for (int k = 0; k < arrArcs.size(); k++)
								{
									if (label.Equals(((Arcs)arrArcs.@get(k)).getFrom()))
									{
										string text2 = ((Arcs)arrArcs.@get(k)).getTo();
										resources.setLabel(text2);
										int num2 = arrResources.indexOf(resources);
										if (num2 != -1)
										{
											// Stores the first resource equal to the probe, so the
											// list holds resource objects in the order their arcs
											// are met.
											arrayList.add(arrResources.@get(num2));
										}
									}
								}
							}
						}
					}
				}
				if (arrayList.size() <= 0 || chkduplicateLabel(arrayList) <= 1)
				{
					return 0;
				}
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when, within one presentation link, the element is the target of two arcs with
		/// the same preferredLabel value, and 0 otherwise. Example: an element placed under two
		/// parents with the same preferred label role gives 1, and with different roles gives 0.
		/// Each link is checked separately, so repeats spread across links do not count.
		/// </summary>
		public virtual int chkUSGAAPPreferredlabel(string elementid)
		{
			ArrayList arrayList = new ArrayList();
			elementid = elementid.Replace(':', '_');
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			int i = 0;
			while (i < arrLinkbaseDocument.size())
			{
				for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
				{
					// The link kind is read from the linkbase's first extended link, so every
					// extended link of a linkbase is gathered when that first link is a
					// presentation link.
					string text = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(0)).getLocalName();
					if (text.Contains("presentationLink"))
					{
						arrayList.add(((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j));
					}
				}
				i++;
			}
			i = 0;
			while (i < arrayList.size())
			{
				ArrayList arrayList2 = new ArrayList();
				ArrayList arrayList3 = new ArrayList();
				ArrayList arrLocators = ((ExtendedLink)arrayList.@get(i)).getArrLocators();
				ArrayList arrArcs = ((ExtendedLink)arrayList.@get(i)).getArrArcs();
				for (int j = 0; j < arrLocators.size(); j++)
				{
					string href = ((Locator)arrLocators.@get(j)).getHref();
					if (elementid.Equals(href.Substring(href.IndexOf('#') + 1)))
					{
						// Gathers the labels of every locator for the element, since an element
						// may have several locators in one link.
						arrayList2.add(((Locator)arrLocators.@get(j)).getLabel());
					}
				}
				for (int k = 0; k < arrArcs.size(); k++)
				{
					if (arrayList2.contains(((Arcs)arrArcs.@get(k)).getTo()))
					{
						arrayList3.add(((Arcs)arrArcs.@get(k)).getPreferedLabel());
					}
				}
				for (int l = 0; l < arrayList3.size(); l++)
				{
					// The count includes the entry itself, so num above 1 means the value is
					// repeated.
					int num = 0;
					for (int r = 0; r < arrayList3.size(); r++)
					{
						if (((string)arrayList3.@get(r)).Equals(arrayList3.@get(l)))
						{
							num++;
						}
					}
					if (num > 1)
					{
						return 1;
					}
				}
				i++;
			}
			return 0;
		}

		/// <summary>
		/// Collects the targets and use values of dimension-default arcs that start at the
		/// dimension's locator in any definitionLink. Returns 1 when there is no such arc, or when
		/// there are several and at least one has use "optional". Returns 0 for exactly one
		/// default, or for several with no optional use. Example: a single default member gives 0.
		/// </summary>
		public virtual int chkUSGAAPdimensionDefault(string dimensionName)
		{
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			for (int i = 0; i < arrLinkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink();
				for (int j = 0; j < arrExtendedLink.size(); j++)
				{
					string text = ((ExtendedLink)arrExtendedLink.@get(j)).getLocalName();
					if (text.Contains("definitionLink"))
					{
						for (int k = 0; k < ((ExtendedLink)arrExtendedLink.@get(j)).getArrLocators().size(); k++)
						{
							string href = ((Locator)((ExtendedLink)arrExtendedLink.@get(j)).getArrLocators().@get(k)).getHref();
							string text2 = href.Substring(href.IndexOf('#') + 1);
							if (text2.Equals(dimensionName.Replace(':', '_')))
							{
								string label = ((Locator)((ExtendedLink)arrExtendedLink.@get(j)).getArrLocators().@get(k)).getLabel();
								// Locators without a label are skipped.
								if (label != null)
								{
									ArrayList arrArcs = ((ExtendedLink)arrExtendedLink.@get(j)).getArrArcs();
									for (int l = 0; l < arrArcs.size(); l++)
									{
										if (label.Equals(((Arcs)arrArcs.@get(l)).getFrom()) && ((Arcs)arrArcs.@get(l)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-default"))
										{
											arrayList.add(((Arcs)arrArcs.@get(l)).getTo());
											arrayList2.add(((Arcs)arrArcs.@get(l)).getUse());
										}
									}
								}
							}
						}
					}
				}
			}
			if (arrayList.size() > 1 && arrayList2.contains("optional") && arrayList2.size() > 1)
			{
				return 1;
			}
			if (arrayList.size() == 0)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when some schema document holds an XsdElement equal to a probe built from the
		/// name in prefix_name form, and that element's deprecation text is non-empty. A found
		/// element with empty text lets the scan go on to the next document; the result is 0 when
		/// no document qualifies.
		/// </summary>
		public virtual int chkDepricated(string elementName)
		{
			List arrSchemaDocument = localDAO.getArrSchemaDocument();
			for (int i = 0; i < arrSchemaDocument.size(); i++)
			{
				List arrXsdElement = ((SchemaDocument)arrSchemaDocument.@get(i)).getArrXsdElement();
				int num = arrXsdElement.indexOf(new XsdElement(elementName.Replace(':', '_')));
				if (num != -1 && !((XsdElement)arrXsdElement.@get(num)).getDepricated().Equals(""))
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Checks that a fact's unit fits its declared type. If no unit equals a probe built from
		/// the unitRef, it returns 0 without checking. Otherwise it returns 0 on the first fit:
		/// monetary needs a currency-list first measure; shares needs "shares" or "xbrli:shares",
		/// ignoring case; per-share needs a currency numerator and a shares denominator; the listed
		/// pure-like types need "xbrli:pure" or "xbrl:pure". Any other outcome, including an
		/// undeclared element or an unlisted type, returns 1.
		/// </summary>
		public virtual int chkBestPracticeCondition11(InsElement element)
		{
			string text = element.getLocalName().Replace(':', '_');
			int num = localDAO.getInstanceDocument().getArrUnit().indexOf(new Unit(element.getUnitRef()));
			if (num != -1)
			{
				Unit unit = (Unit)localDAO.getInstanceDocument().getArrUnit().@get(num);
				for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
				{
					int num2 = ((SchemaDocument)localDAO.getArrSchemaDocument().@get(i)).getArrXsdElement().indexOf(new XsdElement(text));
					if (num2 != -1)
					{
						string type = ((XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().@get(i)).getArrXsdElement().@get(num2)).getType();
						if (type.Equals("xbrli:monetaryItemType"))
						{
							// Unlike the substring test in chkMeasure, list contains needs the
							// measure text to equal a list entry exactly.
							if (SharedDAO.getArrCurrencyCode().contains(unit.getMeasureTxt1()))
							{
								return 0;
							}
						}
						else if (type.Equals("xbrli:sharesItemType"))
						{
							if (string.Equals(unit.getMeasureTxt1(), "xbrli:shares", System.StringComparison.OrdinalIgnoreCase) || string.Equals(unit.getMeasureTxt1(), "shares", System.StringComparison.OrdinalIgnoreCase))
							{
								return 0;
							}
						}
						else if (type.Equals("us-types:perShareItemType"))
						{
							if (SharedDAO.getArrCurrencyCode().contains(unit.getMeasureTxt1()) && (string.Equals(unit.getMeasureTxt2(), "shares", System.StringComparison.OrdinalIgnoreCase) || string.Equals(unit.getMeasureTxt2(), "xbrli:shares", System.StringComparison.OrdinalIgnoreCase)))
							{
								return 0;
							}
						}
						else if (type.Equals("xbrli:pureItemType") || type.Equals("xbrli:positiveIntegerItemType") || type.Equals("xbrli:integerItemType") || type.Equals("us-types:percentItemType") || type.Equals("us-types:perUnitItemType") || type.Equals("us-types:boeItemType") || type.Equals("us-types:volumeItemType") || type.Equals("us-types:areaItemType") || type.Equals("us-types:lengthItemType") || type.Equals("us-types:massItemType") || type.Equals("us-types:energyItemType") || type.Equals("us-types:powerItemType"))
						{
							if (unit.getMeasureTxt1().Equals("xbrli:pure") || unit.getMeasureTxt1().Equals("xbrl:pure"))
							{
								return 0;
							}
						}
					}
				}
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Takes the first calculationLink that holds a locator for the element. It returns 0 if
		/// any presentationLink with the same role also holds one, and 1 if none does. An element
		/// in no calculation link returns 0, and later calculation links are not examined once the
		/// first is found.
		/// </summary>
		public virtual int USGAAPchkRelationship(string elementName)
		{
			Locator locator = new Locator(elementName.Replace(':', '_'));
			for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
			{
				for (int j = 0; j < ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().size(); j++)
				{
					string text = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().@get(j)).getLocalName();
					if (text.Contains("calculationLink"))
					{
						int num = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().@get(j)).getArrLocators().indexOf(locator);
						if (num != -1)
						{
							for (int k = 0; k < localDAO.getArrLinkbaseDocument().size(); k++)
							{
								for (int l = 0; l < ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(k)).getArrExtendedLink().size(); l++)
								{
									string text2 = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(k)).getArrExtendedLink().@get(l)).getLocalName();
									if (text2.Contains("presentationLink"))
									{
										int num2 = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(k)).getArrExtendedLink().@get(l)).getArrLocators().indexOf(locator);
										if (num2 != -1 && ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(k)).getArrExtendedLink().@get(l)).getRole().Equals(((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().@get(j)).getRole()))
										{
											return 0;
										}
									}
								}
							}
							return 1;
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Takes the first definitionLink that holds a locator for the fact's element. It returns 0
		/// if a domain-member arc ends at that locator's label, and 1 otherwise. An element absent
		/// from every definition link also returns 1.
		/// </summary>
		public virtual int chkIxbrlDimension(InsElement element)
		{
			Locator locator = new Locator(element.getLocalName().Replace(':', '_'));
			for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
			{
				for (int j = 0; j < ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().size(); j++)
				{
					string text = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().@get(j)).getLocalName();
					if (text.Contains("definitionLink"))
					{
						int num = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().@get(j)).getArrLocators().indexOf(locator);
						if (num != -1)
						{
							string label = ((Locator)((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().@get(j)).getArrLocators().@get(num)).getLabel();
							ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().@get(i)).getArrExtendedLink().@get(j)).getArrArcs();
							for (int k = 0; k < arrArcs.size(); k++)
							{
								if (label.Equals(((Arcs)arrArcs.@get(k)).getTo()) && ((Arcs)arrArcs.@get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
								{
									return 0;
								}
							}
							return 1;
						}
					}
				}
			}
			return 1;
		}
	}
}
