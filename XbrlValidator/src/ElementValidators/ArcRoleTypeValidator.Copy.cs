/*
 * Runs independent checks on an arc role type: its URI, its definition text, its usedOn list, and
 * whether its id or URI is repeated across schema documents. Each check returns 1 when its
 * condition holds and 0 otherwise. The checks share no state except the static logger, so they can
 * be called in any order. The first four checks log entry and exit at INFO level; the chkUSGAAP
 * checks do not log.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;
using com.brarozo.xbrl.validator.dao;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{

	public class ArcRoleTypeValidator : object
	{
		/// <summary>
		/// Logger for the whole class, set once in the static constructor before any instance
		/// method runs.
		/// </summary>
		private static Logger ArcRoleTypeValidatorLogger;
		[LineNumberTable(new byte[] { 159, 155, 15 })]
		static ArcRoleTypeValidator()
		{
            ArcRoleTypeValidatorLogger = Logger.getLogger(ClassLiteral<ArcRoleTypeValidator>.Value);
		}

		[LineNumberTable((ushort)11), MethodImpl(MethodImplOptions.NoInlining)]
		public ArcRoleTypeValidator()
		{
		}

		[LineNumberTable(new byte[] { 159, 160, 148, 159, 11, 116, 162, 148 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkArcRoleURI(ArcRoleType rt)
		{
            ArcRoleTypeValidatorLogger.log(Level.INFO, "Entering chkArcRoleURI, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
			// The literal text "NULL" and the empty string are both treated as a missing URI, so
			// either returns 1.
			if (String.instancehelper_equals(rt.getArcRoleURI(), "NULL") || String.instancehelper_equals(rt.getArcRoleURI(), ""))
			{
                ArcRoleTypeValidatorLogger.log(Level.INFO, "Exiting chkArcRoleURI, with an ArcRoleType parameter, from if condition of ArcRoleTypeValidator.");
				return 1;
			}
            ArcRoleTypeValidatorLogger.log(Level.INFO, "Exiting chkArcRoleURI, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
			return 0;
		}

		/// <summary>
		/// Counts role types across all schemas whose id equals this arc role's id. The arc role
		/// itself is not among the role types, so any match returns 1.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 176, 148, 98, 103, 103, 127, 18, 4, 61, 237, 70, 135, 116, 162, 148 }), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/ArcRoleType;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;)I")]
		public virtual int chkArcRoleType(ArcRoleType rt, List xsdobj)
		{
            ArcRoleTypeValidatorLogger.log(Level.INFO, "Entering chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, of ArcRoleTypeValidator.");
			// Counts matches over every role type of every schema. For example, two schemas that
			// each hold one role type with the same id give num 2, which still returns 1.
			int num = 0;
			for (int i = 0; i < xsdobj.size(); i++)
			{
				for (int j = 0; j < ((SchemaDocument)xsdobj.get(i)).getArrRoleType().size(); j++)
				{
					if (String.instancehelper_equals(rt.getId(), ((RoleType)((SchemaDocument)xsdobj.get(i)).getArrRoleType().get(j)).getId()))
					{
						num++;
					}
				}
			}
			if (num > 0)
			{
                ArcRoleTypeValidatorLogger.log(Level.INFO, "Exiting chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, from if condition of ArcRoleTypeValidator.");
				return 1;
			}
            ArcRoleTypeValidatorLogger.log(Level.INFO, "Exiting chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, of ArcRoleTypeValidator.");
			return 0;
		}

		[LineNumberTable(new byte[] { 7, 148, 98, 103, 127, 7, 4, 210, 135, 116, 162, 148 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUsedOn(ArcRoleType rt, SchemaDocument schemaDocument)
		{
            ArcRoleTypeValidatorLogger.log(Level.INFO, "Entering chkUsedOn, with an ArcRoleType and SchemaDocument as parameters, of ArcRoleTypeValidator.");
			int num = 0;
			for (int i = 0; i < schemaDocument.getArrArcRoleType().size(); i++)
			{
				// AbstractList.equals compares element by element and in order, so the lists [a,
				// b] and [b, a] do not match.
				if (((AbstractList)rt.getUsedOn()).equals(((ArcRoleType)schemaDocument.getArrArcRoleType().get(i)).getUsedOn()))
				{
					num++;
				}
			}
			// The threshold is more than one, so a single match returns 0. That single match can
			// be rt itself, when rt is one of this schema's arc role types.
			if (num > 1)
			{
                ArcRoleTypeValidatorLogger.log(Level.INFO, "Exiting chkUsedOn, with an ArcRoleType and SchemaDocument as parameters, from if condition of ArcRoleTypeValidator.");
				return 1;
			}
            ArcRoleTypeValidatorLogger.log(Level.INFO, "Exiting chkUsedOn, with an ArcRoleType and SchemaDocument as parameters, of ArcRoleTypeValidator.");
			return 0;
		}

		[LineNumberTable(new byte[]
		{
			29, 116, 103, 223, 1, 151, 127, 10, 130, 161,
			127, 13, 130, 129, 127, 14, 130, 97, 226, 42,
			245, 92, 116
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkDefinition(ArcRoleType rt)
		{
            ArcRoleTypeValidatorLogger.log(Level.INFO, "Entering chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
			// Only the first non-empty definition is examined. Every branch inside the if returns,
			// so later entries are never checked.
			for (int i = 0; i < rt.getDefinition().size(); i++)
			{
				if (!String.instancehelper_equals((string)rt.getDefinition().get(i), ""))
				{
					try
					{
						// A whole number such as "42" returns 1 here. A value such as "1.5" fails
						// this parse and falls through to the float attempt.
						Integer.parseInt((string)rt.getDefinition().get(i));
                        ArcRoleTypeValidatorLogger.log(Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, from try block of ArcRoleTypeValidator.");
						return 1;
					}
					catch (NumberFormatException)
					{
					}
					try
					{
						Float.parseFloat((string)rt.getDefinition().get(i));
						return 1;
					}
					catch (NumberFormatException)
					{
					}
					try
					{
						Double.parseDouble((string)rt.getDefinition().get(i));
						return 1;
					}
					catch (NumberFormatException)
					{
					}
					// Reached when the first non-empty definition is not numeric, which gives 0
					// without logging an exit.
					return 0;
				}
			}
            ArcRoleTypeValidatorLogger.log(Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
			return 0;
		}

		[LineNumberTable(new byte[] { 64, 96, 108, 108, 119, 112, 159, 27, 177, 162 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUSGAAParcroleURI(ArcRoleType arcroletype, SchemaDocument sobj)
		{
			ArrayList arrAttributeName = sobj.getRootObj().getArrAttributeName();
			// indexOf returns -1 when the root has no targetNamespace attribute, and the check
			// then returns 1.
			int index = arrAttributeName.indexOf("targetNamespace");
			if (index < 0)
			{
				return 1;
			}
			// The attribute name and value lists are read in parallel, so the same index picks the
			// targetNamespace value.
			string text = (string)sobj.getRootObj().getArrAttributeValue().get(index);
			// Drops the last path segment. For example, the namespace "a/b/c" becomes "a/b". A
			// namespace with no '/' makes the end index -1, and substring then throws.
			string text2 = String.instancehelper_substring(text, 0, String.instancehelper_lastIndexOf(text, '/'));
			// Appends "/arcrole/" and the last segment of the arc role URI. For example, the URI
			// "x/arcrole/foo" with the namespace above builds "a/b/arcrole/foo". A URI with no '/'
			// has its whole text appended, because lastIndexOf gives -1 and adding 1 makes 0.
			text2 = new StringBuilder().append(text2).append("/arcrole/").append(String.instancehelper_substring(arcroletype.getArcRoleURI(), String.instancehelper_lastIndexOf(arcroletype.getArcRoleURI(), '/') + 1)).toString();
			// The check returns 0 only when the URI equals the expected form built from the
			// namespace; any other URI returns 1.
			if (String.instancehelper_equals(arcroletype.getArcRoleURI(), text2))
			{
				return 0;
			}
			return 1;
		}

		[LineNumberTable(new byte[] { 81, 98, 103, 167, 127, 56, 228, 60, 61, 240, 72, 135, 162 }), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/ArcRoleType;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;)I")]
		public virtual int chkUSGAAParcRoleType(ArcRoleType rt, List xdobj)
		{
			int num = 0;
			for (int i = 0; i < xdobj.size(); i++)
			{
				for (int j = 0; j < ((SchemaDocument)xdobj.get(i)).getArrArcRoleType().size(); j++)
				{
					// Arc role types with a null URI are skipped, so a null URI on rt never counts
					// as a match.
					if (((ArcRoleType)((SchemaDocument)xdobj.get(i)).getArrArcRoleType().get(j)).getArcRoleURI() != null && String.instancehelper_equals(rt.getArcRoleURI(), ((ArcRoleType)((SchemaDocument)xdobj.get(i)).getArrArcRoleType().get(j)).getArcRoleURI()))
					{
						num++;
					}
				}
			}
			// As in chkUsedOn, more than one match is required, which allows rt's own entry to
			// appear once.
			if (num > 1)
			{
				return 1;
			}
			return 0;
		}

		[LineNumberTable(new byte[] { 99, 112, 162, 103, 127, 1, 2, 210 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUSGAAParcroletypedefinition(ArcRoleType arcroletype)
		{
			// An arc role type with no definitions at all returns 1.
			if (arcroletype.getDefinition().size() == 0)
			{
				return 1;
			}
			for (int i = 0; i < arcroletype.getDefinition().size(); i++)
			{
				// Trimming first means whitespace-only text such as "   " counts as blank and
				// returns 1.
				if (String.instancehelper_length(String.instancehelper_trim((string)arcroletype.getDefinition().get(i))) == 0)
				{
					return 1;
				}
			}
			return 0;
		}
    }
}
