/*
 * Runs rule checks over XBRL taxonomy element declarations and linkbase data, returning integer
 * codes (0 when nothing is found, other numbers for the kind of failure) or booleans. Several
 * methods walk the schema and linkbase document lists held by a LocalDAO, matching locator hrefs,
 * arc from/to labels and element names or ids. The label check is a chain: chkStandardLabelforLC3
 * finds an element's standard labels through label-link locators, arcs and resources, and passes
 * each label to chkLC3. chkLC3 compares the label's words with the camel-case pieces of the
 * element name. Methods that read localDAO need the constructor that takes it. The attribute
 * checks from chkPeriodType to chkPrefix read only their arguments and treat null attributes as
 * empty.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	
	public partial class XsdElementValidator : java.lang.Object
	{
		/// <summary>
		/// Stores the DAO that the schema and linkbase searches read, and starts every attribute
		/// field as an empty string rather than null.
		/// </summary>
		public XsdElementValidator(LocalDAO localDAO)
		{
			logger.log(Level.INFO, "Entering Constructor method of XsdELementValidator");
			this.localDAO = localDAO;
			localname = "";
			abstrct = "";
			id = "";
			name = "";
			nillable = "";
			substitutiongroup = "";
			type = "";
			balance = "";
			periodtype = "";
			form = "";
			typedDomainRef = "";
			logger.log(Level.INFO, "Exiting Constructor method of XsdELementValidator");
		}

		/// <summary>
		/// Leaves localDAO null, so only methods that take all their data as arguments can be
		/// called on an instance built this way.
		/// </summary>
		public XsdElementValidator()
		{
		}

		/// <summary>
		/// Follows substitution groups upward from a "prefix:name" element until it reaches an
		/// element in the tuple, item, hypercubeItem or dimensionItem group, and returns that
		/// element, or null. Example: A's group is "x:B" and B's group is "xbrli:item"; a call with
		/// "x:A" finds A, recurses with "x:B", and returns B.
		/// </summary>
		public virtual XsdElement getBaseSubstitutiongroup(string elementName)
		{
			// Trailing colons are dropped before the split, so the part after the first colon
			// becomes the searched name.
			string[] nameParts = elementName.TrimEnd(':').Split(':');
			XsdElement searchElement = new XsdElement();
			try
			{
				searchElement.setName(nameParts[1]);
			}
			catch (System.Exception exception)
			{
				// When there is no part after a colon, the index error is swallowed and the search
				// runs with the name unset; Java errors are still rethrown.
				if (ikvm.runtime.Util.mapException(exception) is java.lang.Error)
				{
					throw;
				}
			}
			List schemaDocuments = localDAO.getArrSchemaDocument();
			for (int i = 0; i < schemaDocuments.size(); i++)
			{
				// contains and indexOf rely on XsdElement equality with a probe that carries only
				// a name.
				if (((SchemaDocument)schemaDocuments.get(i)).getArrXsdElement().contains(searchElement))
				{
					XsdElement foundElement = (XsdElement)((SchemaDocument)schemaDocuments.get(i)).getArrXsdElement().get(((SchemaDocument)schemaDocuments.get(i)).getArrXsdElement().indexOf(searchElement));
					if (foundElement.getSubstitutionGroup().Contains("xbrli:tuple") || foundElement.getSubstitutionGroup().Contains("xbrli:item") || foundElement.getSubstitutionGroup().Contains("xbrldt:hypercubeItem") || foundElement.getSubstitutionGroup().Contains("xbrldt:dimensionItem"))
					{
						return foundElement;
					}
					// Recursion uses the found element's own group string; if that chain yields
					// nothing, the loop goes on to later schema documents.
					XsdElement baseElement = this.getBaseSubstitutiongroup(foundElement.getSubstitutionGroup());
					if (baseElement != null)
					{
						return baseElement;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Collects the label-side end of each arc that touches locatorLabel: the "to" of
		/// concept-label arcs that start there and the "from" of label-concept arcs that end there.
		/// The list can hold duplicates and is empty when no arc matches.
		/// </summary>
		public virtual ArrayList getArcLabelConcept(ExtendedLink extendedLink, string locatorLabel)
		{
			logger.log(Level.INFO, "Entering if statement getArcLabelConcept method, which takes ExtendedLink and String as parameters,of XsdELementValidator");
			ArrayList labels = new ArrayList();
			ArrayList arcs = extendedLink.getArrArcs();
			for (int i = 0; i < arcs.size(); i++)
			{
				string arcRole = ((Arcs)arcs.get(i)).getArcRole();
				if (arcRole.Equals("http://www.xbrl.org/2003/arcrole/concept-label"))
				{
					if (((Arcs)arcs.get(i)).getFrom().Equals(locatorLabel))
					{
						labels.add(((Arcs)arcs.get(i)).getTo());
					}
				}
				else if (arcRole.Equals("http://www.xbrl.org/2003/arcrole/label-concept") && ((Arcs)arcs.get(i)).getTo().Equals(locatorLabel))
				{
					labels.add(((Arcs)arcs.get(i)).getFrom());
				}
			}
			logger.log(Level.INFO, "Exiting from return statement getArcLabelConcept method, which takes XsdElement as parameter,of XsdELementValidator");
			return labels;
		}

		/// <summary>
		/// True when a presentation linkbase has an extended link whose role ends in one of the
		/// four balance-sheet or income-statement endings, and whose locators contain one equal to
		/// a locator carrying only href id.
		/// </summary>
		public virtual bool isPresentinBSorIS(string id, List linkbaseDocuments)
		{
			Locator locator = new Locator();
			locator.setHref(id);
			for (int i = 0; i < linkbaseDocuments.size(); i++)
			{
				// A linkbase counts as presentation only by its first extended link's local name;
				// linkbases with no extended links are skipped.
				if (((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink().size() > 0 && ((ExtendedLink)((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink().get(0)).getLocalName().Contains("presentationLink"))
				{
					ArrayList extendedLinks = ((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink();
					for (int j = 0; j < extendedLinks.size(); j++)
					{
						// EndsWith is ordinal, so the case of the role ending must match exactly.
						if ((((ExtendedLink)extendedLinks.get(j)).getRole().EndsWith("/BalanceSheetParenthetical", StringComparison.Ordinal) || ((ExtendedLink)extendedLinks.get(j)).getRole().EndsWith("/StatementOfIncomeParenthetical", StringComparison.Ordinal) || ((ExtendedLink)extendedLinks.get(j)).getRole().EndsWith("/BalanceSheet", StringComparison.Ordinal) || ((ExtendedLink)extendedLinks.get(j)).getRole().EndsWith("/StatementOfIncome", StringComparison.Ordinal)) && ((ExtendedLink)extendedLinks.get(j)).getArrLocators().contains(locator))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns 1 as soon as one standard label (role .../role/label) of the element fails
		/// chkLC3, else 0.
		/// </summary>
		public virtual int chkStandardLabelforLC3(string id, string name, List linkbaseDocuments)
		{
			Locator locator = new Locator();
			locator.setHref(id);
			ArrayList locatorLabels = new ArrayList();
			for (int i = 0; i < linkbaseDocuments.size(); i++)
			{
				ArrayList extendedLinks = ((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink();
				for (int j = 0; j < extendedLinks.size(); j++)
				{
					ExtendedLink extendedLink = (ExtendedLink)extendedLinks.get(j);
					if (extendedLink.getLocalName().Contains("labelLink"))
					{
						ArrayList locators = extendedLink.getArrLocators();
						for (int k = 0; k < locators.size(); k++)
						{
							// Locators are matched by href suffix, so an id matches any href that
							// ends with it, such as the part after a '#'.
							if (((Locator)locators.get(k)).getHref().EndsWith(locator.getHref(), StringComparison.Ordinal))
							{
								// locatorLabels is declared outside both loops, so labels found in
								// earlier label links are also tried against the arcs of later
								// ones.
								locatorLabels.add(((Locator)locators.get(k)).getLabel());
							}
						}
						for (int k = 0; k < locatorLabels.size(); k++)
						{
							string locatorLabel = (string)locatorLabels.get(k);
							ArrayList resources = extendedLink.getArrResources();
							ArrayList arcs = extendedLink.getArrArcs();
							for (int l = 0; l < arcs.size(); l++)
							{
								// Arcs are followed only from locator to resource; the resource
								// whose label equals the arc's "to" supplies the text checked.
								if (locatorLabel.Equals(((Arcs)arcs.get(l)).getFrom()))
								{
									for (int m = 0; m < resources.size(); m++)
									{
										if (((Resources)resources.get(m)).getRole().Equals("http://www.xbrl.org/2003/role/label") && ((Resources)resources.get(m)).getLabel().Equals(((Arcs)arcs.get(l)).getTo()) && this.chkLC3(name, ((Resources)resources.get(m)).getTextcontent()) == 1)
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
			return 0;
		}

		/// <summary>
		/// Returns 1 when the label text does not follow the element name word by word, 0 when it
		/// does. Example: "AccountsPayableCurrent" splits into Accounts, Payable, Current; the
		/// label "Accounts Payable, Current" has three space-separated tokens, starts uppercase,
		/// and contains " Payable" and " Current", so the result is 0.
		/// </summary>
		public virtual int chkLC3(string name, string label)
		{
			ArrayList nameWords = new ArrayList();
			java.lang.StringBuffer nameBuffer = new java.lang.StringBuffer();
			java.lang.StringBuffer labelBuffer = new java.lang.StringBuffer();
			labelBuffer.append(label);
			labelBuffer.trimToSize();
			nameBuffer.append(name);
			nameBuffer.trimToSize();
			// A name word whose lowercase form is in this list skips the presence checks, so the
			// label may give it in any case or spelling; duplicates in the list do not change
			// contains.
			ArrayList lowerCaseWords = new ArrayList();
			lowerCaseWords.add("across");
			lowerCaseWords.add("at");
			lowerCaseWords.add("as");
			lowerCaseWords.add("before");
			lowerCaseWords.add("by");
			lowerCaseWords.add("beside");
			lowerCaseWords.add("for");
			lowerCaseWords.add("from");
			lowerCaseWords.add("in");
			lowerCaseWords.add("into");
			lowerCaseWords.add("of");
			lowerCaseWords.add("off");
			lowerCaseWords.add("on");
			lowerCaseWords.add("onto");
			lowerCaseWords.add("out");
			lowerCaseWords.add("over");
			lowerCaseWords.add("till");
			lowerCaseWords.add("to");
			lowerCaseWords.add("be");
			lowerCaseWords.add("upon");
			lowerCaseWords.add("towards");
			lowerCaseWords.add("under");
			lowerCaseWords.add("until");
			lowerCaseWords.add("with");
			lowerCaseWords.add("or");
			lowerCaseWords.add("and");
			lowerCaseWords.add("about");
			lowerCaseWords.add("after");
			lowerCaseWords.add("an");
			lowerCaseWords.add("and");
			lowerCaseWords.add("any");
			lowerCaseWords.add("behind");
			lowerCaseWords.add("but");
			lowerCaseWords.add("has");
			lowerCaseWords.add("if");
			lowerCaseWords.add("is");
			lowerCaseWords.add("nor");
			lowerCaseWords.add("of");
			lowerCaseWords.add("off");
			lowerCaseWords.add("on");
			lowerCaseWords.add("or");
			lowerCaseWords.add("over");
			lowerCaseWords.add("so");
			lowerCaseWords.add("that");
			lowerCaseWords.add("than");
			lowerCaseWords.add("this");
			lowerCaseWords.add("to");
			lowerCaseWords.add("upon");
			lowerCaseWords.add("with");
			lowerCaseWords.add("yet");
			lowerCaseWords.add("other");
			lowerCaseWords.add("Other");
			lowerCaseWords.add("made");
			lowerCaseWords.add("less");
			// An article as any name word fails at once; the match is case-sensitive, and name
			// words begin uppercase after the split.
			ArrayList articles = new ArrayList();
			articles.add("the");
			articles.add("an");
			articles.add("a");
			articles.add("The");
			articles.add("An");
			articles.add("A");
			// A label that begins with a space fails.
			if (label[0] == ' ')
			{
				return 1;
			}
			int start = 0;
			// A new word starts at each uppercase letter after the first character and wherever a
			// digit follows a letter; "Tax2010Paid" gives Tax, 2010, Paid.
			for (int index = 0; index < nameBuffer.length(); index++)
			{
				if (java.lang.Character.isUpperCase(nameBuffer.charAt(index)))
				{
					if (index != 0)
					{
						nameWords.add(nameBuffer.substring(start, index));
						start = index;
					}
				}
				else if (java.lang.Character.isDigit(nameBuffer.charAt(index)) && java.lang.Character.isLetter(nameBuffer.charAt(index - 1)) && index != 0)
				{
					nameWords.add(nameBuffer.substring(start, index));
					start = index;
				}
			}
			// The text after the last break is always added, so a non-empty name gives at least
			// one word.
			nameWords.add(nameBuffer.substring(start));
			if (!java.lang.Character.isUpperCase(labelBuffer.charAt(0)))
			{
				return 1;
			}
			// Trailing spaces are dropped before counting, and punctuation stays attached, so
			// "Payable," still counts as one token.
			string[] labelWords = label.TrimEnd(' ').Split(' ');
			if (labelWords.Length != nameWords.size())
			{
				return 1;
			}
			for (int i = 0; i < nameWords.size(); i++)
			{
				string word = (string)nameWords.get(i);
				if (articles.contains(word))
				{
					return 1;
				}
				if (!lowerCaseWords.contains(word.ToLower()))
				{
					// The first word only needs to appear somewhere in the label; each later word
					// must follow a space, "[" or "(" or come before "]" or ")", in one of the
					// listed forms.
					if (!label.Contains(word))
					{
						return 1;
					}
					if (i != 0)
					{
						if (!label.Contains(" " + word))
						{
							if (!label.Contains(" [" + word + "]"))
							{
								if (!label.Contains(" [" + word + " "))
								{
									if (!label.Contains(" " + word + "]"))
									{
										if (!label.Contains(" (" + word + ")"))
										{
											if (!label.Contains(" (" + word + " "))
											{
												if (!label.Contains(" " + word + ")"))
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
			return 0;
		}

		/// <summary>
		/// Returns 1 when the day is above 28 in a year that is not a leap year, else 0; only day
		/// and year are read, and a parse or substring failure also gives 0. Example: "2023-02-29"
		/// gives day 29 and year 2023, which is not divisible by 4, so 1; "2000-02-29" gives 0
		/// because 2000 is divisible by 400; "1900-02-29" gives 1.
		/// </summary>
		private int chk_leapyear(string date)
		{
			try
			{
				int day;
				// Without a dash the date is read as yyyyMMdd, with the day at offset 6; with
				// dashes it is read as yyyy-MM-dd, with the day at offset 8.
				if (!date.Contains("-"))
				{
					day = java.lang.Integer.parseInt(date.Substring(6, 2));
				}
				else
				{
					day = java.lang.Integer.parseInt(date.Substring(8, 2));
				}
				int year = java.lang.Integer.parseInt(date.Substring(0, 4));
				// A leap year is divisible by 400, or by 4 and not by 100.
				if (day > 28 && year % 400 != 0 && (year % 100 == 0 || year % 4 != 0))
				{
					return 1;
				}
				return 0;
			}
			catch (System.Exception exception)
			{
				if (ikvm.runtime.Util.mapException(exception) is java.lang.Error)
				{
					throw;
				}
			}
			return 0;
		}

		/// <summary>
		/// True when any instance element has exactly this local name, compared case-sensitively.
		/// </summary>
		public virtual bool isFact(string localname, List insElementList)
		{
			for (int i = 0; i < insElementList.size(); i++)
			{
				if (localname.Equals(((InsElement)insElementList.get(i)).getLocalName()))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when the segment of some context's entity holds an explicit member whose text
		/// equals localname exactly.
		/// </summary>
		public virtual bool isExplicit(string localname, List contextList)
		{
			for (int i = 0; i < contextList.size(); i++)
			{
				List explicitMembers = ((Context)contextList.get(i)).getEntity().getSegment().getArrExplicitMember();
				for (int j = 0; j < explicitMembers.size(); j++)
				{
					if (localname.Equals(((ExplicitMember)explicitMembers.get(j)).getTextContent()))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the labels of locators whose href fragment equals elementid. Example:
		/// "a.xsd#abc_Revenue" yields "abc_Revenue"; for an href without '#', IndexOf gives -1, so
		/// the whole href is compared.
		/// </summary>
		public virtual List getLabelList(string elementid, List locatorList)
		{
			ArrayList labels = new ArrayList();
			for (int i = 0; i < locatorList.size(); i++)
			{
				string href = ((Locator)locatorList.get(i)).getHref();
				href = href.Substring(href.IndexOf('#') + 1);
				if (elementid.Equals(href))
				{
					labels.add(((Locator)locatorList.get(i)).getLabel());
				}
			}
			return labels;
		}

		/// <summary>
		/// For each label, adds the preferred label of every arc that ends at it, in label order
		/// and then arc order; repeated matches give repeated entries.
		/// </summary>
		public virtual List getpreferredList(List labelList, List arcsList)
		{
			ArrayList preferredLabels = new ArrayList();
			for (int i = 0; i < labelList.size(); i++)
			{
				for (int j = 0; j < arcsList.size(); j++)
				{
					if (((string)labelList.get(i)).Equals(((Arcs)arcsList.get(j)).getTo()))
					{
						preferredLabels.add(((Arcs)arcsList.get(j)).getPreferedLabel());
					}
				}
			}
			return preferredLabels;
		}

		/// <summary>
		/// Shared by all instances for the entry and exit INFO messages.
		/// </summary>
		private static Logger logger = Logger.getLogger(typeof(XsdElementValidator).FullName);

		private LocalDAO localDAO;

		/// <summary>
		/// These attribute fields start as empty strings under the DAO constructor and stay null
		/// under the parameterless one.
		/// </summary>
		internal string localname;

		internal string abstrct;

		internal string id;

		internal string name;

		internal string nillable;

		internal string substitutiongroup;

		internal string type;

		internal string balance;

		internal string periodtype;

		internal string form;

		internal string typedDomainRef;

		[System.Runtime.CompilerServices.SpecialName]
		public static void sm()
		{
		}

		/// <summary>
		/// 3 when a tuple declares a periodType, 1 when an item has none, 2 when the value is neither
		/// "instant" nor "duration", else 0.
		/// </summary>
		public virtual int chkPeriodType(XsdElement xe)
		{
			// Null attributes become empty strings, so the checks below need no null tests.
			string group = xe.getSubstitutionGroup() == null ? "" : xe.getSubstitutionGroup();
			string periodType = xe.getPeriodType() == null ? "" : xe.getPeriodType();
			// Tuples are checked first, so a tuple with any periodType gives 3, even when the
			// value is invalid.
			if (group.EndsWith("tuple"))
			{
				return periodType.Equals("") ? 0 : 3;
			}
			if (periodType.Equals(""))
			{
				// Ending in "item" or "Item" covers xbrli:item as well as xbrldt:hypercubeItem and
				// xbrldt:dimensionItem; an element without periodType that is neither item nor
				// tuple gives 0.
				return group.EndsWith("item") || group.EndsWith("Item") ? 1 : 0;
			}
			return periodType.Equals("instant") || periodType.Equals("duration") ? 0 : 2;
		}

		/// <summary>
		/// 2 when a balance is neither "debit" nor "credit", 1 when a balance is set on an element whose
		/// type is not monetary, else 0.
		/// </summary>
		public virtual int chkBalance(XsdElement xe)
		{
			string balance = xe.getBalance() == null ? "" : xe.getBalance();
			if (balance.Equals(""))
			{
				return 0;
			}
			// An invalid balance value gives 2 before the type is looked at.
			if (!balance.Equals("debit") && !balance.Equals("credit"))
			{
				return 2;
			}
			// A debit or credit balance passes only on a type ending in monetaryItemType, prefixed
			// names included.
			return xe.getType() != null && xe.getType().EndsWith("monetaryItemType") ? 0 : 1;
		}

		/// <summary>
		/// 1 when an item, hypercube item or dimension item declares no type, else 0.
		/// </summary>
		public virtual int chkItemType(XsdElement xe)
		{
			string group = xe.getSubstitutionGroup() == null ? "" : xe.getSubstitutionGroup();
			// A type that is null and a type that is empty both count as missing.
			if ((group.EndsWith("item") || group.EndsWith("Item")) && (xe.getType() == null || xe.getType().Equals("")))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// 1 when the element declaration carries a form attribute, else 0.
		/// </summary>
		public virtual int chkfrtaform(XsdElement xe)
		{
			return xe.getForm() != null && !xe.getForm().Equals("") ? 1 : 0;
		}

		/// <summary>
		/// 1 when a balance attribute is given to an element whose type is not monetary, else 0.
		/// </summary>
		public virtual int chkEDGARBalance(XsdElement xe)
		{
			// Unlike chkBalance, this check ignores the balance value and looks only at its
			// presence and at the type.
			return xe.getBalance() != null && !xe.getBalance().Equals("") && (xe.getType() == null || !xe.getType().EndsWith("monetaryItemType")) ? 1 : 0;
		}

		/// <summary>
		/// 1 when an item or tuple declaration does not say nillable="true", else 0.
		/// </summary>
		public static int chkNillable(XsdElement xe)
		{
			string group = xe.getSubstitutionGroup() == null ? "" : xe.getSubstitutionGroup();
			// "true" is compared exactly, so "True" or a missing value both give 1.
			if ((group.EndsWith("item") || group.EndsWith("Item") || group.EndsWith("tuple")) && !"true".Equals(xe.getNillable()))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// 1 when the schema binds no prefix to its targetNamespace, 2 when the element id is not
		/// prefix_name, else 0.
		/// </summary>
		public static int chkPrefix(RootXsd rootXsd, XsdElement xe)
		{
			string targetNamespace = null;
			// With several targetNamespace attributes the last one wins; with none,
			// targetNamespace stays null, no xmlns value equals it, and the result is 1.
			for (int i = 0; i < rootXsd.getArrAttributeName().size(); i++)
			{
				if (((string)rootXsd.getArrAttributeName().get(i)).Equals("targetNamespace"))
				{
					targetNamespace = (string)rootXsd.getArrAttributeValue().get(i);
				}
			}
			string prefix = null;
			for (int i = 0; i < rootXsd.getArrAttributeName().size(); i++)
			{
				string attributeName = (string)rootXsd.getArrAttributeName().get(i);
				// The last xmlns prefix bound to that namespace is the one used.
				if (attributeName.StartsWith("xmlns:") && ((string)rootXsd.getArrAttributeValue().get(i)).Equals(targetNamespace))
				{
					prefix = attributeName.Substring("xmlns:".Length);
				}
			}
			if (prefix == null)
			{
				return 1;
			}
			// Example: prefix "abc" and name "Revenue" require the id "abc_Revenue"; any other id
			// gives 2.
			return (prefix + "_" + xe.getName()).Equals(xe.getId()) ? 0 : 2;
		}

		/// <summary>
		/// 1 when the tuple refers to an element that xsdElements does not declare, else 0. Each
		/// reference checked is added to checkedRefs.
		/// </summary>
		public virtual int chkTupleReference(XsdElement xe, List xsdElements, XsdElement result, ArrayList checkedRefs)
		{
			// Refs are checked in sequence order and the method stops at the first unresolved one,
			// so checkedRefs holds refs only up to that one; null or empty refs are skipped and
			// not recorded.
			for (int i = 0; i < xe.getSequenceRefList().size(); i++)
			{
				string reference = ((XsdElement)xe.getSequenceRefList().get(i)).getRef();
				if (reference == null || reference.Equals(""))
				{
					continue;
				}
				checkedRefs.add(reference);
				result = getXsdElemetForRespectiveRef(reference);
				// The resolved element must also be in xsdElements, by XsdElement equality.
				if (result == null || !xsdElements.contains(result))
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// The element references in the sequence of the complex type named typeName (prefix ignored),
		/// searched in every loaded schema; an empty list when no such type is declared.
		/// </summary>
		private List getComplexTypeRefElement(string typeName, XsdElement xe)
		{
			// Everything up to the first colon is dropped; a name without a colon is used whole,
			// since IndexOf gives -1.
			string localName = typeName.Substring(typeName.IndexOf(':') + 1);
			List schemaDocuments = localDAO.getArrSchemaDocument();
			for (int i = 0; i < schemaDocuments.size(); i++)
			{
				List complexTypes = ((SchemaDocument)schemaDocuments.get(i)).getArrComplexType();
				for (int j = 0; j < complexTypes.size(); j++)
				{
					// The first complex type with that name, in schema document order, wins.
					if (localName.Equals(((ComplexType)complexTypes.get(j)).getComplexTypeName()))
					{
						return ((ComplexType)complexTypes.get(j)).getXsdElementlist();
					}
				}
			}
			return new ArrayList();
		}

		/// <summary>
		/// The global element that a ref such as "prefix:name" (or an href fragment "prefix_name")
		/// points to, searched in every loaded schema by name and by id; null when none matches.
		/// </summary>
		private XsdElement getXsdElemetForRespectiveRef(string reference)
		{
			// Example: "abc:Revenue" gives "Revenue" to compare with names, while the full
			// reference is compared with ids; "abc_Revenue" has no colon and is compared whole
			// with both.
			string localName = reference.Substring(reference.IndexOf(':') + 1);
			List schemaDocuments = localDAO.getArrSchemaDocument();
			for (int i = 0; i < schemaDocuments.size(); i++)
			{
				List elements = ((SchemaDocument)schemaDocuments.get(i)).getArrXsdElement();
				for (int j = 0; j < elements.size(); j++)
				{
					XsdElement element = (XsdElement)elements.get(j);
					// The first match in schema order, then declaration order, wins.
					if (localName.Equals(element.getName()) || reference.Equals(element.getId()))
					{
						return element;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Refills locators and arcs with those of every presentation link whose role is role.
		/// </summary>
		private void getLocatorsAndArcs(string role, ArrayList locators, ArrayList arcs)
		{
			// Both lists are cleared first, so the caller's lists hold only this role's entries
			// and repeated calls do not pile up.
			locators.clear();
			arcs.clear();
			List linkbaseDocuments = localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < linkbaseDocuments.size(); i++)
			{
				ArrayList extendedLinks = ((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink();
				for (int j = 0; j < extendedLinks.size(); j++)
				{
					ExtendedLink extendedLink = (ExtendedLink)extendedLinks.get(j);
					// The local name must end with presentationLink, and the role must match
					// exactly.
					if (extendedLink.getLocalName().EndsWith("presentationLink") && role.Equals(extendedLink.getRole()))
					{
						locators.addAll(extendedLink.getArrLocators());
						arcs.addAll(extendedLink.getArrArcs());
					}
				}
			}
		}
	}
}
