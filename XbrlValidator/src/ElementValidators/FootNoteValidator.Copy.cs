/*
 * Checks footnotes in an XBRL-style instance, and each check returns 0 when it passes and 1 when
 * it fails. The type, role and language checks each look at one value read from a FootNote.
 * chkFootNoteLang matches the language against the keys of a map the caller supplies, while
 * USGAAPFootNoteLang accepts only "en-US". chkUSGAAPfootNoteforFact starts from a footnote label
 * and follows it through arcs and locators to the ids of instance elements. No check reads the
 * instance fields, so the checks can be called in any order.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.brarozo.xbrl.validator.dao;
using ikvm.@internal;
using ikvm.runtime;
using java.lang;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class FootNoteValidator : Object
	{
		/// <summary>
		/// Shared by all instances and set once in the static constructor. It is used only for INFO
		/// messages on entry to and exit from methods.
		/// </summary>
		[Modifiers(Modifiers.Static)]
		[Signature("Lorg/apache/log4j/Logger;")]
		private static Logger FootNoteValidatorLogger;

		internal LocalDAO localDAO;

		/// <summary>
		/// This field and the string fields below it start as empty strings, not null, and none of
		/// the checks read them.
		/// </summary>
		internal string type;

		internal string label;

		internal string role;

		internal string lang;

		internal string localname;

		[LineNumberTable(new byte[]
		{
			159,
			163,
			15
		})]
		static FootNoteValidator()
		{
			FootNoteValidator.FootNoteValidatorLogger = Logger.getLogger(ClassLiteral<FootNoteValidator>.Value);
		}

		[LineNumberTable(new byte[]
		{
			159,
			171,
			136,
			116,
			103,
			107,
			107,
			107,
			107,
			139,
			116
		})]
		public FootNoteValidator(LocalDAO localDAO)
		{
			FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteValidator.");
			// The DAO is kept exactly as the caller passes it in.
			this.localDAO = localDAO;
			this.type = "";
			this.label = "";
			this.role = "";
			this.lang = "";
			this.localname = "";
			FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteValidator.");
		}

		[LineNumberTable(new byte[]
		{
			159,
			186,
			148,
			149,
			116,
			162,
			148
		})]
		public virtual int chkFootNoteType(FootNote f)
		{
			FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Entering chkFootNoteType, with FootNote parameter, of FootNoteValidator.");
			int result;
			// The comparison is exact and case-sensitive: only "resource" gives 0, so "Resource"
			// or any other value gives 1.
			if (!String.instancehelper_equals(f.getType(), "resource"))
			{
				FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Exiting chkFootNoteType, with FootNote parameter, from if condition of FootNoteValidator.");
				result = 1;
			}
			else
			{
				FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Exiting chkFootNoteType, with FootNote parameter, of FootNoteValidator.");
				result = 0;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			9,
			148,
			149,
			116,
			162,
			148
		})]
		public virtual int chkFootNoteRole(FootNote f)
		{
			FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Entering chkFootNoteRole, with FootNote parameter, of FootNoteValidator.");
			int result;
			// Unlike the type check, letter case is ignored here, so the footnote role URI written
			// in upper case still gives 0.
			if (!String.instancehelper_equalsIgnoreCase(f.getRole(), "http://www.xbrl.org/2003/role/footnote"))
			{
				FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Exiting chkFootNoteRole, with FootNote parameter, from if condition of FootNoteValidator.");
				result = 1;
			}
			else
			{
				FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Exiting chkFootNoteRole, with FootNote parameter, of FootNoteValidator.");
				result = 0;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			25,
			148,
			130,
			108,
			133,
			108,
			109,
			102,
			98,
			229,
			58,
			232,
			73,
			134,
			116,
			162,
			148
		})]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/FootNote;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)I")]
		public virtual int chkFootNoteLang(FootNote f, HashMap ldobj)
		{
			FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Entering chkFootNoteLang, with FootNote and LangDetail parameters, of FootNoteValidator.");
			// num is a found flag. It becomes 1 at the first map key that equals the footnote
			// language ignoring case, and the loop then stops. Only keys are compared and values
			// are never read. An empty map leaves the flag at 0, so the method returns 1. Example:
			// with language "EN" and keys {"en", "fr"}, compareToIgnoreCase gives 0 at "en" and
			// the result is 0.
			int num = 0;
			Iterator iterator = ldobj.keySet().iterator();
			while (iterator.hasNext())
			{
				string text = (string)iterator.next();
				int num2 = String.instancehelper_compareToIgnoreCase(f.getLang(), text);
				if (num2 == 0)
				{
					num = 1;
					break;
				}
			}
			int result;
			if (num == 0)
			{
				FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Exiting chkFootNoteLang, with FootNote and LangDetail parameters, from if condition of FootNoteValidator.");
				result = 1;
			}
			else
			{
				FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Exiting chkFootNoteLang, with FootNote and LangDetail parameters, of FootNoteValidator.");
				result = 0;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			50,
			116,
			149,
			116,
			130,
			116
		})]
		public virtual int USGAAPFootNoteLang(FootNote f)
		{
			FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Entering USGAAPFootNoteLang, with FootNote parameter, of FootNoteValidator.");
			int result;
			// The match is exact and case-sensitive, so "en-us" returns 1. No language map is
			// consulted here.
			if (String.instancehelper_equals(f.getLang(), "en-US"))
			{
				FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Exiting USGAAPFootNoteLang, with FootNote parameter, of FootNoteValidator, return 0");
				result = 0;
			}
			else
			{
				FootNoteValidator.FootNoteValidatorLogger.log(Level.INFO, "Exiting USGAAPFootNoteLang, with FootNote parameter, of FootNoteValidator, return 1");
				result = 1;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			61,
			103,
			103,
			103,
			124,
			114,
			104,
			125,
			127,
			21,
			104,
			126,
			2,
			240,
			61,
			243,
			61,
			240,
			79
		})]
		[Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/InsElement;>;Lcom/brarozo/xbrl/validator/dao/FootNoteLink;)I")]
		public virtual int chkUSGAAPfootNoteforFact(string label, List listInsElement, FootNoteLink footNoteLink)
		{
			// The search runs backwards from the footnote. Each arc whose "to" equals the label
			// gives a "from" label, each locator with that label gives an href, and the part of
			// the href after '#' is compared with element ids.
			ArrayList arrFootNoteArcs = footNoteLink.getArrFootNoteArcs();
			ArrayList arrLocator = footNoteLink.getArrLocator();
			for (int i = 0; i < arrFootNoteArcs.size(); i++)
			{
				if (String.instancehelper_equals(label, ((Arcs)arrFootNoteArcs.get(i)).getTo()))
				{
					string from = ((Arcs)arrFootNoteArcs.get(i)).getFrom();
					for (int j = 0; j < arrLocator.size(); j++)
					{
						if (String.instancehelper_equals(from, ((Locator)arrLocator.get(j)).getLabel()))
						{
							// indexOf returns -1 when the href has no '#', so the substring then
							// starts at 0 and keeps the whole href. Example: "doc.xml#f1" becomes
							// "f1".
							string text = String.instancehelper_substring(((Locator)arrLocator.get(j)).getHref(), String.instancehelper_indexOf(((Locator)arrLocator.get(j)).getHref(), '#') + 1);
							for (int k = 0; k < listInsElement.size(); k++)
							{
								if (String.instancehelper_equals(text, ((InsElement)listInsElement.get(k)).getId()))
								{
									// The method returns at the first linked fact it finds, so
									// further arcs to the same label do not change the result.
									return 0;
								}
							}
						}
					}
				}
			}
			// This is reached when no arc, locator and element chain links the label, and also
			// when any of the three lists is empty.
			return 1;
		}
	}
}
