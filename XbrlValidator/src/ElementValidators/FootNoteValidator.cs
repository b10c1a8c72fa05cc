/*
 * Checks XBRL footnote data and returns 0 when a check's condition holds and 1 when it does not.
 * Some checks test one FootNote's type, role or language. Others follow a FootNoteLink from a
 * footnote label through its arcs and locators to an instance element id, or test whether a label
 * or a from/to pair is present in a list. The label, role, lang, type and localname fields start
 * as empty strings and none of the methods reads or writes them, so each check depends only on its
 * arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.brarozo.xbrl.validator;
using com.brarozo.xbrl.validator.dao;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class FootNoteValidator : global::java.lang.Object
	{
		private static global::org.apache.log4j.Logger FootNoteValidatorLogger;
		
		internal global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
		
		internal global::System.String type;
		
		internal global::System.String label;
		
		internal global::System.String role;
		
		internal global::System.String lang;
		
		internal global::System.String localname;
		
		[LineNumberTable(new byte[] { 159, 164, 15 }), MethodImpl(MethodImplOptions.NoInlining)]
		static FootNoteValidator()
		{
			FootNoteValidatorLogger = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.FootNoteValidator>.Value);
		}
		
		/// <summary>
		/// Stores the DAO and resets every string field to empty so no field starts as null.
		/// </summary>
		[LineNumberTable(new byte[]
				{ 159, 172, 136, 116, 103, 107, 107, 107, 107, 139,
					116 }), MethodImpl(MethodImplOptions.NoInlining)]
		public FootNoteValidator(com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering Constructor, with no parameters, of FootNoteValidator.");
			this.localDAO = localDAO;
			this.type = "";
			this.label = "";
			this.role = "";
			this.lang = "";
			this.localname = "";
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering Constructor, with no parameters, of FootNoteValidator.");
		}
		
		/// <summary>
		/// Exact, case-sensitive comparison: only the type "resource" returns 0, so "Resource"
		/// returns 1.
		/// </summary>
		[LineNumberTable(new byte[]
				{ 159, 187, 148, 149, 116, 162, 148 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkFootNoteType(com.brarozo.xbrl.validator.dao.FootNote f)
		{
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkFootNoteType, with FootNote parameter, of FootNoteValidator.");
			if (!global::java.lang.String.instancehelper_equals(f.getType(), "resource"))
			{
				FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFootNoteType, with FootNote parameter, from if condition of FootNoteValidator.");
				return 1;
			}
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFootNoteType, with FootNote parameter, of FootNoteValidator.");
			return 0;
		}
		
		[LineNumberTable(new byte[]
				{ 10, 148, 149, 116, 162, 148 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkFootNoteRole(com.brarozo.xbrl.validator.dao.FootNote f)
		{
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkFootNoteRole, with FootNote parameter, of FootNoteValidator.");
			if (!global::java.lang.String.instancehelper_equalsIgnoreCase(f.getRole(), "http://www.xbrl.org/2003/role/footnote"))
			{
				FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFootNoteRole, with FootNote parameter, from if condition of FootNoteValidator.");
				return 1;
			}
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFootNoteRole, with FootNote parameter, of FootNoteValidator.");
			return 0;
		}
		
		/// <summary>
		/// Only the keys of ldobj are read and its values are ignored; an empty map makes every
		/// footnote return 1.
		/// </summary>
		[LineNumberTable(new byte[]
				{
					26, 148, 130, 108, 133, 108, 109, 102, 98, 229,
					58, 232, 73, 134, 116, 162, 148
				}), Signature("(Lcom/brarozo/xbrl/validator/dao/FootNote;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)I"
			), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkFootNoteLang(com.brarozo.xbrl.validator.dao.FootNote f, global::java.util.HashMap ldobj)
		{
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkFootNoteLang, with FootNote and LangDetail parameters, of FootNoteValidator.");
			int check = 0;
			global::java.util.Iterator objIter = ldobj.keySet().iterator();
			while (objIter.hasNext())
			{
				global::System.String key = (global::System.String)objIter.next();
				// compareToIgnoreCase gives 0 for a case-insensitive match, so a footnote lang of
				// "EN-us" matches a key "en-US"; the loop stops at the first match.
				int result = global::java.lang.String.instancehelper_compareToIgnoreCase(f.getLang(), key);
				if (result == 0)
				{
					check = 1;
					break;
				}
			}
			if (check == 0)
			{
				FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFootNoteLang, with FootNote and LangDetail parameters, from if condition of FootNoteValidator.");
				return 1;
			}
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFootNoteLang, with FootNote and LangDetail parameters, of FootNoteValidator.");
			return 0;
		}
		
		/// <summary>
		/// Unlike chkFootNoteLang, this comparison is case-sensitive and uses one fixed value, so
		/// "en-us" returns 1 here.
		/// </summary>
		[LineNumberTable(new byte[] { 51, 116, 149, 116, 130, 116 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int USGAAPFootNoteLang(com.brarozo.xbrl.validator.dao.FootNote f)
		{
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering USGAAPFootNoteLang, with FootNote parameter, of FootNoteValidator.");
			if (global::java.lang.String.instancehelper_equals(f.getLang(), "en-US"))
			{
				FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPFootNoteLang, with FootNote parameter, of FootNoteValidator, return 0");
				return 0;
			}
			FootNoteValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPFootNoteLang, with FootNote parameter, of FootNoteValidator, return 1");
			return 1;
		}
		
		/// <summary>
		/// Walks the link backwards from a footnote label: each arc whose to equals label gives a
		/// from, each locator with that label gives an href, and the part of the href after the
		/// delimiter must equal some instance element id. Returns 0 at the first id match and 1
		/// when the chain never reaches an id.
		/// </summary>
		[LineNumberTable(new byte[]
				{
					62, 103, 103, 103, 124, 114, 104, 125, 127, 21,
					104, 126, 2, 240, 61, 243, 61, 240, 79
				}), Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/InsElement;>;Lcom/brarozo/xbrl/validator/dao/FootNoteLink;)I"
			), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUSGAAPfootNoteforFact(global::System.String label, global::java.util.List listInsElement, com.brarozo.xbrl.validator.dao.FootNoteLink footNoteLink)
		{
			global::java.util.ArrayList arrFootNoteArcs = footNoteLink.getArrFootNoteArcs();
			global::java.util.ArrayList arrLocator = footNoteLink.getArrLocator();
			for (int i = 0; i < arrFootNoteArcs.size(); i++)
			{
				if (global::java.lang.String.instancehelper_equals(label, ((com.brarozo.xbrl.validator.dao.Arcs)arrFootNoteArcs.@get(i)).getTo()))
				{
					global::System.String from = ((com.brarozo.xbrl.validator.dao.Arcs)arrFootNoteArcs.@get(i)).getFrom();
					for (int j = 0; j < arrLocator.size(); j++)
					{
						if (global::java.lang.String.instancehelper_equals(from, ((com.brarozo.xbrl.validator.dao.Locator)arrLocator.@get(j)).getLabel()))
						{
							// The id is the text after the first occurrence of character code 35
							// in the href, for example "doc.xml" plus that character plus "f1"
							// gives "f1"; when the character is absent indexOf returns -1, so the
							// substring starts at 0 and the whole href is compared.
							global::System.String id = global::java.lang.String.instancehelper_substring(((com.brarozo.xbrl.validator.dao.Locator)arrLocator.@get(j)).getHref(), global::java.lang.String.instancehelper_indexOf(((com.brarozo.xbrl.validator.dao.Locator)arrLocator.@get(j)).getHref(), 35) + 1);
							for (int k = 0; k < listInsElement.size(); k++)
							{
								if (global::java.lang.String.instancehelper_equals(id, ((com.brarozo.xbrl.validator.dao.InsElement)listInsElement.@get(k)).getId()))
								{
									return 0;
								}
							}
						}
					}
				}
			}
			return 1;
		}
		
		/// <summary>
		/// Builds a probe Locator that carries only the label, so the lookup relies on Locator
		/// equality matching a probe that has no other fields set.
		/// </summary>
		[LineNumberTable(new byte[] { 83, 102, 103, 108, 130 }), Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Locator;>;)I"
			), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkFootNoteFrom(global::System.String from, global::java.util.List locators)
		{
			global::com.brarozo.xbrl.validator.dao.Locator l = new global::com.brarozo.xbrl.validator.dao.Locator();
			l.setLabel(from);
			if (locators.contains(l))
			{
				return 0;
			}
			return 1;
		}
		
		/// <summary>
		/// Same lookup as chkFootNoteFrom, using a probe FootNote that carries only the label to,
		/// so FootNote equality must match a probe with only the label set.
		/// </summary>
		[LineNumberTable(new byte[] { 92, 102, 103, 108, 130 }), Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/FootNote;>;)I"
			), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkFootNoteTo(global::System.String to, global::java.util.List resources)
		{
			global::com.brarozo.xbrl.validator.dao.FootNote f = new global::com.brarozo.xbrl.validator.dao.FootNote();
			f.setLabel(to);
			if (resources.contains(f))
			{
				return 0;
			}
			return 1;
		}
		
		[LineNumberTable(new byte[]
				{
					101, 96, 98, 103, 109, 127, 13, 228, 61, 237,
					70, 103, 98
				}), Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;Lcom/brarozo/xbrl/validator/dao/Arcs;)I"
			), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkFootNoteArcDuplicate(global::java.util.List footNoteArcList, com.brarozo.xbrl.validator.dao.Arcs arcs)
		{
			// Counts entries whose from and to both equal those of arcs; the threshold is more
			// than one, so a single matching entry, as when arcs itself sits in the list, still
			// returns 0, and two or more return 1.
			int count = 0;
			for (int i = 0; i < footNoteArcList.size(); i++)
			{
				global::com.brarozo.xbrl.validator.dao.Arcs arc = (global::com.brarozo.xbrl.validator.dao.Arcs)footNoteArcList.@get(i);
				if (global::java.lang.String.instancehelper_equals(arc.getFrom(), arcs.getFrom()) && global::java.lang.String.instancehelper_equals(arc.getTo(), arcs.getTo()))
				{
					count++;
				}
			}
			if (count > 1)
			{
				return 1;
			}
			return 0;
		}
	}
}
