/*
 * Validates XBRL roleType entries from schema documents by string tests on their roleURI,
 * definition, id and usedOn values. Most checks return a small integer code for the caller to act
 * on, with 0 when nothing was found. Most methods use only their arguments: a RoleType, plus one
 * SchemaDocument or a list of them for duplicate and namespace lookups. The LocalDAO given to the
 * constructor, or later through setLocalDAO, is read only by chkBestPracticeCondition8, which
 * scans its linkbase documents. USGAAPchkroleURI and chkBestPractice12 also record error codes
 * into a caller-owned TreeMap through ErrorModel.addErrorCode.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using System;

	using Level = org.apache.log4j.Level;
	using Logger = org.apache.log4j.Logger;
	using Priority = org.apache.log4j.Priority;
	using ErrorModel = com.brarozo.xbrl.validator.datamodel.ErrorModel;
	using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;
	using LinkbaseDocument = com.brarozo.xbrl.validator.dao.LinkbaseDocument;
	using LocalDAO = com.brarozo.xbrl.validator.dao.LocalDAO;
	using RoleType = com.brarozo.xbrl.validator.dao.RoleType;
	using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;
	using IKVM.Attributes;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// This RoleTypeValidator is used to validate various Roletype Element 
	/// </summary> 
	public class RoleTypeValidator : java.lang.Object
	{
		/// <summary>
		/// One logger shared by every instance, assigned once in the static constructor and used
		/// only for INFO-level entry and exit messages.
		/// </summary>
		private static Logger logger;
		internal string id;
		[Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
		internal java.util.ArrayList usedon;
		internal string roleURI;
		internal string definition;
		/// <summary>
		/// Source of linkbase documents and the import setting; chkBestPracticeCondition8 reads it
		/// without a null check, so it must be set before that method is called.
		/// </summary>
		private LocalDAO localDAO;

		[LineNumberTable(new byte[] { 159, 169, 239, 58 })]
		static RoleTypeValidator()
		{
			logger = Logger.getLogger(ikvm.@internal.ClassLiteral<RoleTypeValidator>.Value);
		}

		[LineNumberTable(new byte[] { 159, 170, 232, 61, 235, 69, 116, 103, 107, 107, 107, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RoleTypeValidator(LocalDAO localDAO)
		{
			usedon = new java.util.ArrayList();
			logger.log(Level.INFO, "Entering constructor method of RoleTypeValidator");
			this.localDAO = localDAO;
			// These start as empty strings, not null.
			id = "";
			roleURI = "";
			definition = "";
			logger.log(Level.INFO, "Exiting constructor method of RoleTypeValidator");
		}

		/// <summary> 
		/// This method is used to check whether the roleUri is empty or not
		/// </summary>
		/// <param name="string">roleURI
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 159, 182, 116, 117, 116, 130, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkRoleURI(RoleType rt)
		{
			logger.log(Level.INFO, "Entering chkRoleURI method,which takes RoleType as parameter, of RoleTypeValidator");
			// Returns 1 only for an exactly empty roleURI; a roleURI made only of spaces is not
			// trimmed and returns 0.
			if (java.lang.String.instancehelper_equals(rt.getRoleURI(), ""))
			{
				logger.log(Level.INFO, "Exiting for if statement chkRoleURI method of RoleTypeValidator,return 1");
				return 1;
			}
			logger.log(Level.INFO, "Exiting for if statement chkRoleURI method of RoleTypeValidator,return 0");
			return 0;
		}

		/// <summary> 
		/// This method is used to check whether there are duplicate roletypes in the linkbase
		/// </summary>
		/// <param name="ArrayList"> list of roletypes
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 0, 116, 98, 135, 150, 135, 127, 77, 228, 61, 255, 1, 60, 240, 75, 103, 116, 130, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/RoleType;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;)I")]
		public virtual int chkRoleType(RoleType rt, java.util.List xdobj)
		{
			logger.log(Level.INFO, "Entering chkRoleType method,which takes RoleType and ArrayList as parameter, of RoleTypeValidator");
			// Counts matching role types across every schema document in the list, skipping
			// documents whose role type list is null. If rt is itself in one of the lists, it
			// counts once, so only a count above 1 means a second copy exists. For example, rt in
			// document A plus an identical entry in document B gives 2, so the method returns 1.
			int sameRoleTypeCount = 0;
			for (int index1 = 0; index1 < xdobj.size(); ++index1)
			{
				if (((SchemaDocument) xdobj.get(index1)).getArrRoleType() != null)
				{
					for (int index2 = 0; index2 < ((SchemaDocument) xdobj.get(index1)).getArrRoleType().size(); ++index2)
					{
						// roleURI must match exactly, while the definitions match after trimming,
						// so "Balance " and "Balance" count as the same.
						if (java.lang.String.instancehelper_equals(rt.getRoleURI(), ((RoleType) ((SchemaDocument) xdobj.get(index1)).getArrRoleType().get(index2)).getRoleURI()) && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(rt.getDefinition()), java.lang.String.instancehelper_trim(((RoleType) ((SchemaDocument) xdobj.get(index1)).getArrRoleType().get(index2)).getDefinition())))
							++sameRoleTypeCount;
					}
				}
			}
			if (sameRoleTypeCount > 1)
			{
				logger.log(Level.INFO, "Exiting for if statement chkRoleType method of RoleTypeValidator,return 1");
				return 1;
			}
			logger.log(Level.INFO, "Exiting for if statement chkRoleType method of RoleTypeValidator,return 0");
			return 0;
		}

		/// <summary>
		/// This method is used to check for usgaap taxonomies
		/// </summary>
		/// <param name="Roletype">
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 23, 116, 130, 139, 135, 127, 7, 228, 61, 242, 71, 103, 116, 130, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUSGAAPRoleType(RoleType rt, SchemaDocument xdobj)
		{
			logger.log(Level.INFO, "Entering chkRoleType method,which takes RoleType and ArrayList as parameter, of RoleTypeValidator");
			// Same counting rule as chkRoleType, but within one document and on roleURI alone, so
			// two entries with the same URI and different definitions still count as a duplicate.
			int sameRoleUriCount = 0;
			if (xdobj.getArrRoleType() != null)
			{
				for (int index = 0; index < xdobj.getArrRoleType().size(); ++index)
				{
					if (java.lang.String.instancehelper_equals(rt.getRoleURI(), ((RoleType) xdobj.getArrRoleType().get(index)).getRoleURI()))
						++sameRoleUriCount;
				}
			}
			if (sameRoleUriCount > 1)
			{
				logger.log(Level.INFO, "Exiting for if statement chkRoleType method of RoleTypeValidator,return 1");
				return 1;
			}
			logger.log(Level.INFO, "Exiting for if statement chkRoleType method of RoleTypeValidator,return 0");
			return 0;
		}

		/// <summary> 
		/// This method is used to check whether the definition attribute is empty or not or
		/// whether the definition is a valid string
		/// </summary>
		/// <param name="Roletype rt">
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 46, 116, 96, 117, 194, 127, 32, 162, 161 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkDefinition(RoleType rt)
		{
			logger.log(Level.INFO, "Entering chkDefinition method,which takes RoleType as parameter, of RoleTypeValidator");
			// Returns 2 for an empty definition. Otherwise it returns 1 when the whole definition
			// parses as a Java float, such as "12.5", and 0 when parsing throws, such as for "100
			// - Statement - Balance".
			if (java.lang.String.instancehelper_equals(rt.getDefinition(), ""))
				return 2;
			try
			{
				java.lang.Float.parseFloat(rt.getDefinition());
			}
			catch (System.Exception ex)
			{
				// Only exceptions that map to a Java exception, such as the NumberFormatException
				// from parseFloat, become result 0; anything else is rethrown.
				if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
					throw;
				return 0;
			}
			return 1;
		}

		/// <summary> 
		/// This method is used to check whether the usedOn is valid,that is,
		/// all the usedOn attributes(like  link:definitionLink) are unique
		/// </summary>
		/// <param name="RoleType type">
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 72, 148, 113, 103, 233, 70, 156, 132, 101, 157, 102, 102, 127, 2, 142, 144, 127, 8, 116, 194, 136, 105, 127, 25, 159, 25, 127, 15, 127, 16, 121, 121, 110, 116, 226, 54, 29, byte.MaxValue, 3, 92, 116, 226, 9, 53, 252, 125, 127, 19, 130, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUsedOn(RoleType rt, SchemaDocument sd)
		{
			logger.log(Level.INFO, "Entering chkUsedOn method,which takes RoleType as parameter, of RoleTypeValidator");
			// With two or more entries, every pair (index1 < index2) is compared, and the first
			// pair that decides returns. One entry is handled in the else branch below, and an
			// empty list falls through to 0.
			if (rt.getUsedOn().size() > 1)
			{
				for (int index1 = 0; index1 < rt.getUsedOn().size() - 1; ++index1)
				{
					for (int index2 = index1 + 1; index2 < rt.getUsedOn().size(); ++index2)
					{
						// Part [1] is read after splitting on ':', so each usedOn entry is
						// expected in prefix:localName form.
						string[] firstUsedOnParts = java.lang.String.instancehelper_split((string) rt.getUsedOn().get(index1), ":");
						string firstPrefix = firstUsedOnParts[0];
						string firstLocalName = firstUsedOnParts[1];
						string[] secondUsedOnParts = java.lang.String.instancehelper_split((string) rt.getUsedOn().get(index2), ":");
						string secondPrefix = secondUsedOnParts[0];
						string secondLocalName = secondUsedOnParts[1];
						// A pair whose two prefixes are both "xlink" returns 2 at once. If either
						// prefix differs, the pair moves on to the local name test.
						if (!java.lang.String.instancehelper_equals(firstPrefix, "xlink") || !java.lang.String.instancehelper_equals(secondPrefix, "xlink"))
						{
							// A shared local name under different prefixes is reported (1) only
							// when both prefixes resolve to the same namespace URI.
							if (java.lang.String.instancehelper_equals(firstLocalName, secondLocalName))
							{
								// When the RoleType has a namespace list, it is read by the same
								// index as usedOn, so entry i of that list is the namespace of
								// usedOn entry i.
								if (rt.getUsedOnNamespaceList().size() != 0)
								{
									if (java.lang.String.instancehelper_equals((string) rt.getUsedOnNamespaceList().get(index1), rt.getUsedOnNamespaceList().get(index2)))
									{
										logger.log(Level.INFO, "Exiting for if statement chkUsedOn method of RoleTypeValidator,return 1");
										return 1;
									}
								}
								else
								{
									// With no namespace list, prefixes are resolved from the root
									// element's attributes. An attribute such as "xmlns:link" is
									// split on ':' to give "link", which is matched to the usedOn
									// prefix. The value at the same index in the attribute value
									// list is then taken as that prefix's namespace URI.
									for (int index3 = 0; index3 < sd.getRootObj().getArrAttributeName().size(); ++index3)
									{
										for (int index4 = index3; index4 < sd.getRootObj().getArrAttributeName().size(); ++index4)
										{
											string firstAttributeName = (string) sd.getRootObj().getArrAttributeName().get(index3);
											if (java.lang.String.instancehelper_contains(firstAttributeName, java.lang.CharSequence.Cast(":")))
											{
												string secondAttributeName = (string) sd.getRootObj().getArrAttributeName().get(index4);
												if (java.lang.String.instancehelper_contains(secondAttributeName, java.lang.CharSequence.Cast(":")) && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_split((string) sd.getRootObj().getArrAttributeName().get(index3), ":")[1], firstPrefix) && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_split((string) sd.getRootObj().getArrAttributeName().get(index4), ":")[1], secondPrefix))
												{
													string firstNamespaceUri = (string) sd.getRootObj().getArrAttributeValue().get(index3);
													string secondNamespaceUri = (string) sd.getRootObj().getArrAttributeValue().get(index4);
													if (java.lang.String.instancehelper_equals(firstNamespaceUri, secondNamespaceUri))
													{
														logger.log(Level.INFO, "Exiting for if statement chkUsedOn method of RoleTypeValidator,return 1");
														return 1;
													}
												}
											}
										}
									}
								}
							}
						}
						else
						{
							logger.log(Level.INFO, "Exiting for if statement chkUsedOn method of RoleTypeValidator,return 2");
							return 2;
						}
					}
				}
			}
			else if (rt.getUsedOn().size() == 1)
			{
				// A single entry returns 2 if it contains "xlink" anywhere, not only as its
				// prefix.
				string usedOn = (string) rt.getUsedOn().get(0);
				if (java.lang.String.instancehelper_contains(usedOn, java.lang.CharSequence.Cast("xlink")))
					return 2;
			}
			logger.log(Level.INFO, "Exiting for if statement chkUsedOn method of RoleTypeValidator,return 0");
			return 0;
		}

		/// <summary> 
		/// This method is used to check whether the roleURI of a roletype matches the
		/// target namespace of the schema for USGAAP
		/// </summary>
		/// <param name="RoleType type">
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 159, 93, 67, 116, 96, 108, 108, 119, 128, 127, 44, 129, 131, 124, 105, 232, 73, 113, 116, 159, 23, 124, 116, 255, 18, 49, 244, 83, 96, 103, 127, 4, 110, 191, 14, 100, 159, 5, 146, 116, 130, 148, 178, 116, 130, 102, 159, 22 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/RoleType;Lcom/brarozo/xbrl/validator/dao/SchemaDocument;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;Z)I")]
		public virtual int USGAAPchkroleURI(RoleType rt, SchemaDocument schemaDocument, java.util.TreeMap localErrorHash, bool flag)
		{
			// The flag controls only whether errors are written to localErrorHash. The returned 0
			// or 1 is worked out the same way either way.
			int reportErrors = flag ? 1 : 0;
			logger.log(Level.INFO, "Entering USGAAPchkroleURI method,which takes RoleType  and SchemaDocument as parameter, of RoleTypeValidator");
			java.util.ArrayList arrAttributeName = schemaDocument.getRootObj().getArrAttributeName();
			// indexOf gives -1 when the root has no targetNamespace attribute, and get(-1) would
			// then throw, so the schema root must carry targetNamespace.
			int index = arrAttributeName.indexOf("targetNamespace");
			string targetNamespace = (string) schemaDocument.getRootObj().getArrAttributeValue().get(index);
			string str2;
			try
			{
				// Cuts the namespace at its last '/', so "aa/bb/cc" becomes "aa/bb". With no '/',
				// lastIndexOf returns -1, substring throws, and the catch keeps the whole
				// namespace.
				str2 = java.lang.String.instancehelper_substring(targetNamespace, 0, java.lang.String.instancehelper_lastIndexOf(targetNamespace, 47));
			}
			catch (System.Exception ex)
			{
				if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
					throw;
				str2 = targetNamespace;
			}
			// roleName is the text after the last '/' of the roleURI, so "aa/bb/role/Cash" gives
			// "Cash". A roleURI with no '/' is used whole.
			string roleName = java.lang.String.instancehelper_substring(rt.getRoleURI(), java.lang.String.instancehelper_lastIndexOf(rt.getRoleURI(), 47) + 1);
			char[] charArray = java.lang.String.instancehelper_toCharArray(roleName);
			// Each pass tests only the first character of roleName. When reporting is on, error
			// 60709a is added for a leading '_' or any first character outside 'A' to 'Z'. An
			// empty roleName runs no passes, so charArray[0] is never read.
			for (int index1 = 0; index1 < java.lang.String.instancehelper_length(roleName); ++index1)
			{
				if (reportErrors != 0 && charArray[0] == '_')
				{
					logger.log(Level.INFO, "Exiting if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator,return 2");
					ErrorModel.addErrorCode("60709a", localErrorHash, new java.lang.StringBuilder().append(roleName).append("!!").append(rt.getLinenumber()).toString());
				}
				else if (reportErrors != 0)
				{
					if (charArray[0] < 'A' || charArray[0] > 'Z')
					{
						logger.log(Level.INFO, "Exiting if statement checkEleNameId method, which takes XsdElement as parameter,of XsdELementValidator,return 3");
						ErrorModel.addErrorCode("60709a", localErrorHash, new java.lang.StringBuilder().append(roleName).append("!!").append(rt.getLinenumber()).toString());
					}
				}
			}
			string str4 = str2;
			string roleUriPrefix;
			// For a namespace containing "urn:", only its first two colon-separated parts are
			// kept, so "urn:aa:bb" gives "urn:aa". Any other namespace keeps the value cut at the
			// last '/'.
			if (java.lang.String.instancehelper_contains(str4, java.lang.CharSequence.Cast("urn:")))
			{
				string[] urnParts = java.lang.String.instancehelper_split(str2, ":");
				roleUriPrefix = new java.lang.StringBuilder().append(urnParts[0]).append(":").append(urnParts[1]).toString();
			}
			else
			{
				roleUriPrefix = str2;
			}
			// The expected URI is the cut namespace plus "/role/" plus roleName. With namespace
			// "aa/bb/cc" and roleURI "aa/bb/role/Cash", the expected value is "aa/bb/role/Cash",
			// so the method returns 0.
			str2 = new java.lang.StringBuilder().append(str2).append("/role/").append(roleName).toString();
			if (java.lang.String.instancehelper_equals(rt.getRoleURI(), str2))
			{
				logger.log(Level.INFO, "Exiting for if statement USGAAPchkroleURI method of RoleTypeValidator,return 0");
				return 0;
			}
			logger.log(Level.INFO, "Exiting for if statement USGAAPchkroleURI method of RoleTypeValidator,return 1");
			// A roleURI that differs from the expected value still passes if it starts with the
			// prefix. For non-URN namespaces that prefix is the cut namespace itself.
			if (java.lang.String.instancehelper_startsWith(rt.getRoleURI(), roleUriPrefix))
			{
				logger.log(Level.INFO, "Exiting for if statement USGAAPchkroleURI method of RoleTypeValidator,return 0");
				return 0;
			}
			// Error 60709 is keyed by the role type's id and its line number, joined by "!!". The
			// method returns 1 whether or not the error was recorded.
			if (reportErrors != 0)
				ErrorModel.addErrorCode("60709", localErrorHash, new java.lang.StringBuilder().append(rt.getId()).append("!!").append(rt.getLinenumber()).toString());
			return 1;
		}

		/// <summary> 
		/// This method is used to check whether for USGAAP taxonomies ,if the RoleType contains
		/// all the 3 usedOn nodes,that is,definitionLink,calculationLink, or preseentationLink
		/// </summary>
		/// <param name="RoleType">
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 160, 144, 98, 98, 98, 103, 115, 113, 103, 113, 103, 113, 226, 57, 242, 73, 114, 98, 114, 130 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int USGAAPchkUsedon(RoleType rt)
		{
			// Each flag is set by a case-insensitive exact match; any other usedOn value is
			// ignored.
			int hasCalculationLink = 0;
			int hasPresentationLink = 0;
			int hasDefinitionLink = 0;
			for (int index = 0; index < rt.getUsedOn().size(); ++index)
			{
				string strC = (string) rt.getUsedOn().get(index);
				if (java.lang.String.instancehelper_equalsIgnoreCase(strC, "link:calculationLink"))
					hasCalculationLink = 1;
				else if (java.lang.String.instancehelper_equalsIgnoreCase(strC, "link:presentationLink"))
					hasPresentationLink = 1;
				else if (java.lang.String.instancehelper_equalsIgnoreCase(strC, "link:definitionLink"))
					hasDefinitionLink = 1;
			}
			// Returns 0 when all three link kinds are present or none is, and 1 for a partial set.
			// For example, calculationLink plus presentationLink without definitionLink returns 1.
			if (hasDefinitionLink != 0 && hasCalculationLink != 0 && hasPresentationLink != 0)
				return 0;
			if (hasDefinitionLink == 0 && hasCalculationLink == 0 && hasPresentationLink == 0)
				return 0;
			return 1;
		}

		/// <summary> 
		/// This method is used to check whether for USGAAP taxonomies ,if the definition
		/// of the RoleType is appropriate
		/// </summary>
		/// <param name="String">defintion
		/// </param>
		/// <returns> int 
		/// </returns>
		[LineNumberTable(new byte[] { 160, 166, 127, 2, 127, 2, 106, 127, 15, 98, 117, 98, 104, 109, 145, 159, 40, 97, 130, 118, 98, 127, 39, 127, 39, 130, 130 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUSGAAPsortCodeforDefinition(string definition)
		{
			// Both matchers search for a tab or newline anywhere in the definition.
			java.util.regex.Pattern tabPattern = java.util.regex.Pattern.compile("\\t");
			java.util.regex.Matcher tabMatcher = tabPattern.matcher(java.lang.CharSequence.Cast(definition));
			java.util.regex.Pattern newlinePattern = java.util.regex.Pattern.compile("\\n");
			java.util.regex.Matcher newlineMatcher = newlinePattern.matcher(java.lang.CharSequence.Cast(definition));
			int dashIndex = java.lang.String.instancehelper_indexOf(definition, 45);
			// charAt(0) requires a non-empty definition. A leading space or any double space
			// returns 2.
			if (java.lang.String.instancehelper_charAt(definition, 0) == ' ' || java.lang.String.instancehelper_contains(definition, java.lang.CharSequence.Cast("  ")))
				return 2;
			if (java.lang.String.instancehelper_charAt(definition, java.lang.String.instancehelper_length(definition) - 1) == ' ')
				return 2;
			// A definition with no '-' returns 2.
			if (dashIndex != -1)
			{
				string[] definitionParts = java.lang.String.instancehelper_split(definition, "-");
				// The sort code is the text before the first '-', trimmed and parsed as an
				// integer. For "1001 - Statement - Balance Sheet" that is "1001 ", which parses;
				// text that does not parse returns 1.
				string sortCode = java.lang.String.instancehelper_substring(definition, 0, java.lang.String.instancehelper_indexOf(definition, 45));
				try
				{
					java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(sortCode));
				}
				catch (System.Exception ex)
				{
					if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
						throw;
					return 1;
				}
				if (tabMatcher.find() || newlineMatcher.find())
					return 1;
				// split drops trailing empty strings, so a definition with nothing after its only
				// '-' has a single part and returns 2.
				if (definitionParts.Length < 2)
					return 2;
				// The category is the text between the first and second '-'. It passes (0) if it
				// contains one of the four words, matched case-sensitively, such as " Statement ".
				string category = definitionParts[1];
				if (java.lang.String.instancehelper_contains(category, java.lang.CharSequence.Cast("Document"))
					|| java.lang.String.instancehelper_contains(category, java.lang.CharSequence.Cast("Statement"))
					|| java.lang.String.instancehelper_contains(category, java.lang.CharSequence.Cast("Disclosure"))
					|| java.lang.String.instancehelper_contains(category, java.lang.CharSequence.Cast("Schedule")))
					return 0;
				return 2;
			}
			return 2;
		}

		/// <summary> 
		/// This method is used to check the Best Spractise Condition for sort codes
		/// </summary>
		/// <param name="RoleType">roleType
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 160, 194, 103, 105, 96, 127, 11, 98, 103, 112, 140, 159, 39, 97, 130, 127, 49, 130, 127, 49, 130, 127, 80, 127, 21, 130, 127, 6, 130, 127, 6, 130, 127, 6, 162 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkBestPracticeCondition9and12(RoleType roleType)
		{
			// The checks run in order and the first failing rule decides the code.
			string definition = roleType.getDefinition();
			int dashIndex = java.lang.String.instancehelper_indexOf(definition, 45);
			// An id equal to DocumentAndEntityInformation, ignoring case, must have a definition
			// starting "9999 - Document", or the method returns 1. This applies even when the
			// definition has no dash.
			if (java.lang.String.instancehelper_equalsIgnoreCase(roleType.getId(), "DocumentAndEntityInformation") && !java.lang.String.instancehelper_startsWith(roleType.getDefinition(), "9999 - Document"))
				return 1;
			if (dashIndex != -1)
			{
				// length is taken from the trimmed sort code, and a sort code that does not parse
				// as an integer returns 5.
				string sortCode = java.lang.String.instancehelper_substring(definition, 0, java.lang.String.instancehelper_indexOf(definition, 45));
				int length = java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(sortCode));
				try
				{
					java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(sortCode));
				}
				catch (System.Exception ex)
				{
					if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
						throw;
					return 5;
				}
				// An id starting "Disclosure" needs a four-character code followed by " -
				// Disclosure - ", or the method returns 2. The Statement rule below follows the
				// same pattern and returns 3.
				if (java.lang.String.instancehelper_startsWith(roleType.getId(), "Disclosure") && (!java.lang.String.instancehelper_startsWith(definition, java.lang.String.instancehelper_trim(sortCode) + " - " + "Disclosure - ") || length != 4))
					return 2;
				if (java.lang.String.instancehelper_startsWith(roleType.getId(), "Statement") && (!java.lang.String.instancehelper_startsWith(definition, java.lang.String.instancehelper_trim(sortCode) + " - " + "Statement - ") || length != 4))
					return 3;
				// Every other definition also needs a four-character code and one of the three
				// category forms, or the method returns 4. For example, "100 - Document - Cover"
				// fails on length.
				if (length != 4 || !java.lang.String.instancehelper_startsWith(definition, java.lang.String.instancehelper_trim(sortCode) + " - " + "Disclosure - ") && !java.lang.String.instancehelper_startsWith(definition, java.lang.String.instancehelper_trim(sortCode) + " - " + "Statement - ") && !java.lang.String.instancehelper_startsWith(definition, java.lang.String.instancehelper_trim(sortCode) + " - " + "Document - "))
					return 4;
				// Ids ending "Details" need a code starting with 4 (else 6), "Tables" with 3 (else
				// 7), and "Policies" with 2 (else 8). For example, id "DebtDetails" with "4010 -
				// Disclosure - Debt" returns 0.
				if (java.lang.String.instancehelper_endsWith(roleType.getId(), "Details") && !java.lang.String.instancehelper_startsWith(sortCode, "4"))
					return 6;
				if (java.lang.String.instancehelper_endsWith(roleType.getId(), "Tables") && !java.lang.String.instancehelper_startsWith(sortCode, "3"))
					return 7;
				if (java.lang.String.instancehelper_endsWith(roleType.getId(), "Policies") && !java.lang.String.instancehelper_startsWith(sortCode, "2"))
					return 8;
			}
			return 0;
		}

		[LineNumberTable(new byte[] { 160, 232, 96, 103, 105, 96, 103, 112, 140, 127, 39, 97, 130, 104, 127, 2, 112, 133, 119, 117, 127, 2, 102, 101, 108, 133, 43, 229, 60, 226, 70, 104, 119, 226, 48, 253, 88 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkBestPracticeCondition8(RoleType roleType)
		{
			// A definition with no dash returns 0, and a sort code that does not parse as an
			// integer returns 5.
			string definition = roleType.getDefinition();
			int dashIndex = java.lang.String.instancehelper_indexOf(definition, 45);
			if (dashIndex != -1)
			{
				string sortCode = java.lang.String.instancehelper_substring(definition, 0, java.lang.String.instancehelper_indexOf(definition, 45));
				int length = java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(sortCode));
				try
				{
					java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(sortCode));
				}
				catch (System.Exception ex)
				{
					if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
						throw;
					return 5;
				}
				// Linkbase documents with their flag set are skipped unless the LocalDAO is in
				// import mode.
				for (int index = 0; index < this.localDAO.getArrLinkbaseDocument().size(); ++index)
				{
					if (((LinkbaseDocument) this.localDAO.getArrLinkbaseDocument().get(index)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					else
					{
						// A linkbase's kind is judged only from the local name of its first
						// extended link, so each scanned linkbase needs at least one.
						string extendedLinkName = ((ExtendedLink) ((LinkbaseDocument) this.localDAO.getArrLinkbaseDocument().get(index)).getArrExtendedLink().get(0)).getLocalName();
						if (java.lang.String.instancehelper_contains(extendedLinkName, java.lang.CharSequence.Cast("presentationLink")))
						{
							// The lookup builds a probe ExtendedLink from the roleURI and depends
							// on how ExtendedLink defines equality. The method returns 1 when some
							// presentation linkbase lacks the role and the code is neither four
							// characters long nor starts with 8.
							int roleLinkIndex = ((LinkbaseDocument) this.localDAO.getArrLinkbaseDocument().get(index)).getArrExtendedLink().indexOf(new ExtendedLink(roleType.getRoleURI()));
							if (roleLinkIndex == -1 && length != 4 && !java.lang.String.instancehelper_startsWith(sortCode, "8"))
								return 1;
						}
					}
				}
			}
			return 0;
		}

		[LineNumberTable(new byte[] { 161, 16, 96, 103, 127, 1, 98, 102, 105, 127, 1, 159, 17, 159, 39, 97, byte.MaxValue, 44, 57, 240, 60, 240, 86 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/RoleType;>;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void chkBestPractice12(java.util.List roleTypeList, java.util.TreeMap localErrorHash)
		{
			// For each role type whose id ends "Policies", the inner loop visits only that same
			// index. Its sort code, the text before the first '-', must parse as an integer.
			for (int index1 = 0; index1 < roleTypeList.size(); ++index1)
			{
				if (java.lang.String.instancehelper_endsWith(((RoleType) roleTypeList.get(index1)).getId(), "Policies"))
				{
					for (int index2 = index1; index2 <= index1; ++index2)
					{
						if (java.lang.String.instancehelper_endsWith(((RoleType) roleTypeList.get(index2)).getId(), "Policies"))
						{
							try
							{
								// With no '-' in the definition, indexOf gives -1 and substring
								// throws. That exception is caught like a parse failure, so error
								// bestPractice_905 is recorded for the id and line.
								string sortCode = java.lang.String.instancehelper_substring(((RoleType) roleTypeList.get(index2)).getDefinition(), 0, java.lang.String.instancehelper_indexOf(((RoleType) roleTypeList.get(index2)).getDefinition(), 45));
								java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(sortCode));
							}
							catch (System.Exception ex)
							{
								if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
									throw;
								ErrorModel.addErrorCode("bestPractice_905", localErrorHash, new java.lang.StringBuilder().append(((RoleType) roleTypeList.get(index2)).getId()).append("!!").append(((RoleType) roleTypeList.get(index2)).getLinenumber()).toString());
							}
						}
					}
				}
			}
		}

		/// <summary> 
		/// @design 
		/// This method is used to get the LocalDAO
		/// </summary>
		/// <returns> LocalDAO
		/// </returns>
		public virtual LocalDAO getLocalDAO()
		{
			return this.localDAO;
		}

		/// <summary>
		/// This method is used to set the LocalDAO
		/// </summary>
		/// <param name="localDAO">
		/// void
		/// </param>
		public virtual void setLocalDAO(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		/// <summary> 
		/// @design 
		/// This method is used for xbrl taxonomies ,to check whether the roletypes used are unique
		/// return
		/// </summary>
		/// <param name="SchemaDocument">xdobj
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 161, 50, 130, 167, 127, 34, 228, 60, 242, 71, 135, 162 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkXBRLRoleType(RoleType rt, SchemaDocument xdobj)
		{
			// Counts role types in one document whose roleURI equals rt's, skipping entries with a
			// null roleURI. rt counts itself if present, so 2 or more returns 1. The document's
			// role type list must be non-null.
			int sameRoleUriCount = 0;
			for (int index = 0; index < xdobj.getArrRoleType().size(); ++index)
			{
				if (((RoleType) xdobj.getArrRoleType().get(index)).getRoleURI() != null && java.lang.String.instancehelper_equals(rt.getRoleURI(), ((RoleType) xdobj.getArrRoleType().get(index)).getRoleURI()))
					++sameRoleUriCount;
			}
			if (sameRoleUriCount > 1)
				return 1;
			return 0;
		}

		/// <summary> 
		/// @design 
		/// This method is used to check whether there are two equal usedOn attributes in 
		/// a roleType
		/// </summary>
		/// <param name="">RoleType
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 161, 69, 103, 103, 105, 125, 2, 45, 239, 71 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUsedOnSEquals(RoleType roleType)
		{
			// Exact, case-sensitive pairwise comparison. Fewer than two entries return 0, and
			// "link:calculationLink" listed twice returns 1.
			java.util.List usedOn = roleType.getUsedOn();
			for (int index1 = 0; index1 < usedOn.size() - 1; ++index1)
			{
				for (int index2 = index1 + 1; index2 < usedOn.size(); ++index2)
				{
					if (java.lang.String.instancehelper_equals((string) usedOn.get(index1), usedOn.get(index2)))
						return 1;
				}
			}
			return 0;
		}

		/// <summary> 
		/// @design 
		/// This method is used to check whether RoleTypeID and RoleType Value is equal 
		/// return
		/// </summary>
		/// <param name="">String roleType
		/// </param>
		/// <returns> int
		/// </returns>
		[LineNumberTable(new byte[] { 161, 83, 127, 7, 130 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkRoleTypeIDWithRoleURI(RoleType roletype)
		{
			// Returns 1 when the id does not appear anywhere in the roleURI. Id "BalanceSheet" in
			// roleURI "aa/role/BalanceSheetParenthetical" gives 0, and an empty id always gives 0.
			string roleUri = roletype.getRoleURI();
			if (!java.lang.String.instancehelper_contains(roleUri, java.lang.CharSequence.Cast(roletype.getId())))
				return 1;
			return 0;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void ve()
		{
		}
	}
}
