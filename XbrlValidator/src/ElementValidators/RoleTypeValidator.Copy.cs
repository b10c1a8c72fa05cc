/*
 * Runs XBRL roleType checks, each returning an integer code: 0 means the rule holds and other
 * values name a specific violation. Each check reads only the RoleType and schema or linkbase
 * objects passed to it. chkBestPracticeCondition8 is the exception: it also reads the linkbase
 * list and import flag from the LocalDAO supplied at construction or through setLocalDAO.
 * chkBestPractice12 returns nothing and instead records error codes into the caller's hash through
 * ErrorModel. Sort codes are the text before the first hyphen of a definition, and several checks
 * share that convention.
 */
using System;
using java.lang;
using exception = java.lang.Exception;
	using Logger = org.apache.log4j.Logger;
	using ErrorModel = com.brarozo.xbrl.validator.datamodel.ErrorModel;
	using com.brarozo.xbrl.validator.dao;

namespace com.brarozo.xbrl.validator.ElementValidators
{


	public class RoleTypeValidator
	{
		public RoleTypeValidator(LocalDAO localDAO)
		{
			// The constructor starts the instance fields as an empty list and empty strings, and
			// keeps the DAO reference so later checks read whatever linkbases it holds at call
			// time.
			usedon = new java.util.ArrayList();
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering constructor method of RoleTypeValidator");
			this.localDAO = localDAO;
			id = "";
			roleURI = "";
			definition = "";
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting constructor method of RoleTypeValidator");
		}

		/// 
		/// <param name="rt"> RoleType object </param>
		/// <returns> value,1 denotes violation of the rule </returns>
		public virtual int chkRoleURI(RoleType rt)
		{
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering chkRoleURI method,which takes RoleType as parameter, of RoleTypeValidator");
			// Only an exact empty string counts as a violation, so a URI made only of spaces
			// passes and returns 0.
			if (java.lang.String.instancehelper_equals(rt.getRoleURI(), (object)""))
			{
				logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkRoleURI method of RoleTypeValidator,return 1");
				return 1;
			}
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkRoleURI method of RoleTypeValidator,return 0");
			return 0;
		}

		/// 
		/// <param name="rt"> RoleType object </param>
		/// <param name="xdobj"> SchemaDocument ArrayList object </param>
		/// <returns> value,1 denotes violation of the rule </returns>
		public virtual int chkRoleType(RoleType rt, java.util.List xdobj)
		{
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering chkRoleType method,which takes RoleType and ArrayList as parameter, of RoleTypeValidator");
			// Counts every RoleType in every schema document that RoleType.equals considers equal
			// to rt, including rt itself if it is in a list. That is why the limit is more than
			// one: rt found once in document A and once in document B gives count 2 and returns 1.
			int count = 0;
			for (int i = 0;i < xdobj.size();i++)
			{
				// Documents without a role type list are skipped instead of failing.
				if ((object)((SchemaDocument)(object)xdobj.@get(i)).getArrRoleType() != null)
				{
					for (int j = 0;j < ((SchemaDocument)(object)xdobj.@get(i)).getArrRoleType().size();j++)
					{
						if (rt.equals((RoleType)(object)((SchemaDocument)(object)xdobj.@get(i)).getArrRoleType().@get(j)))
						{
							count++;
						}
					}
				}
			}
			if (count > 1)
			{
				logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkRoleType method of RoleTypeValidator,return 1");
				return 1;
			}
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkRoleType method of RoleTypeValidator,return 0");
			return 0;
		}

		/// 
		/// <param name="rt"> RoleType object </param>
		/// <param name="xdobj"> SchemaDocument object </param>
		/// <returns> value, 1 denotes violation of rule </returns>
		public virtual int chkUSGAAPRoleType(RoleType rt, SchemaDocument xdobj)
		{
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering chkRoleType method,which takes RoleType and ArrayList as parameter, of RoleTypeValidator");
			// Same duplicate test as chkRoleType, but limited to one document and matching on
			// roleURI text instead of RoleType.equals, so two roles with different ids but the
			// same URI still count as duplicates.
			int count = 0;
				if ((object)xdobj.getArrRoleType() != null)
				{
					for (int i = 0;i < xdobj.getArrRoleType().size();i++)
					{
						if (java.lang.String.instancehelper_equals(rt.getRoleURI(), (object)((RoleType)(object)xdobj.getArrRoleType().@get(i)).getRoleURI()))
						{
							count++;
						}
					}
				}
			if (count > 1)
			{
				logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkRoleType method of RoleTypeValidator,return 1");
				return 1;
			}
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkRoleType method of RoleTypeValidator,return 0");
			return 0;
		}

		/// 
		/// <param name="rt"> RoleType object </param>
		/// <returns> value,2 denotes violation of the rule </returns>
		public virtual int chkDefinition(RoleType rt)
		{
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering chkDefinition method,which takes RoleType as parameter, of RoleTypeValidator");
			// The return codes differ from the other checks. An empty definition gives 2. A
			// definition that parses entirely as a float, such as "12.5", gives 1. Any other text,
			// such as "1000 - Statement", makes parseFloat throw and gives 0.
			if (java.lang.String.instancehelper_equals(rt.getDefinition(), (object)""))
			{
				return 2;
			}
			try
			{
				java.lang.Float.parseFloat(rt.getDefinition());
			}
			catch (exception)
			{
				return 0;
			}
			return 1;
		}

		/// 
		/// <param name="rt"> RoleType object </param>
		/// <returns> value,1 denotes violation of the rule </returns>
		public virtual int chkUsedOn(RoleType rt)
		{
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering chkUsedOn method,which takes RoleType as parameter, of RoleTypeValidator");
			// Compares every pair (i, j) with j after i, case-sensitively, and stops at the first
			// match. For example, presentationLink, calculationLink, presentationLink matches at
			// i=0, j=2 and returns 1. Lists with zero or one entry return 0 without looping.
			if (rt.getUsedOn().size() > 1)
			{
				for (int i = 0;i < rt.getUsedOn().size() - 1;i++)
				{
					for (int j = i + 1;j < rt.getUsedOn().size();j++)
					{
						if (java.lang.String.instancehelper_equals((string)(object)rt.getUsedOn().@get(i), (object)rt.getUsedOn().@get(j)))
						{

							logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkUsedOn method of RoleTypeValidator,return 1");
							return 1;
						}
					}
				}
			}
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkUsedOn method of RoleTypeValidator,return 0");
			return 0;
		}

		/// 
		/// <param name="rt"> RoleType object </param>
		/// <param name="schemaDocument"> SchemaDocument object </param>
		/// <returns> value,1 denotes violation of the rule </returns>
		public virtual int USGAAPchkroleURI(RoleType rt, SchemaDocument schemaDocument)
		{
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Entering USGAAPchkroleURI method,which takes RoleType  and SchemaDocument as parameter, of RoleTypeValidator");
			// Requires the schema root to carry a targetNamespace attribute, because the found
			// index is used directly to read the matching entry in the value list.
			java.util.ArrayList arrAttrName = schemaDocument.getRootObj().getArrAttributeName();
			int indexAttribute = ((java.util.List)arrAttrName).indexOf((object)"targetNamespace");
			string targetName = (string)(object)schemaDocument.getRootObj().getArrAttributeValue().@get(indexAttribute);
			// The expected URI keeps the namespace up to, but not including, its last '/' (char
			// 47), so the namespace must contain a slash.
			string expectedURI = java.lang.String.instancehelper_substring(targetName, 0, java.lang.String.instancehelper_lastIndexOf(targetName, 47));
			// Appends "/role/" and the last path segment of the role's own URI. For namespace
			// "ns/base/2010" and roleURI "x/y/BalanceSheet", the expected URI is
			// "ns/base/role/BalanceSheet", so this roleURI returns 1, while
			// "ns/base/role/BalanceSheet" itself returns 0.
			expectedURI = (new java.lang.StringBuilder()).append(expectedURI).append("/role/").append(java.lang.String.instancehelper_substring(rt.getRoleURI(), java.lang.String.instancehelper_lastIndexOf(rt.getRoleURI(), 47) + 1)).toString();
			if (java.lang.String.instancehelper_equals(rt.getRoleURI(), (object)expectedURI))
			{
				logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement USGAAPchkroleURI method of RoleTypeValidator,return 0");
				return 0;
			}
			logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, (object)"Exiting for if statement USGAAPchkroleURI method of RoleTypeValidator,return 1");
			return 1;
		}

		/// 
		/// <param name="rt"> RoleType object </param>
		/// <returns> value,1 denotes violation of the rule </returns>
		public virtual int USGAAPchkUsedon(RoleType rt)
		{
			// Each flag records, case-insensitively, whether one of the three standard link kinds
			// appears. Any other usedOn entries are ignored.
			int calculation = 0, presentation = 0, definitionLink = 0;
			for (int i = 0;i < rt.getUsedOn().size();i++)
			{
				string usedOn = (string)(object)rt.getUsedOn().@get(i);
				if (java.lang.String.instancehelper_equalsIgnoreCase(usedOn, "link:calculationLink"))
				{
					calculation = 1;
				}
				else if (java.lang.String.instancehelper_equalsIgnoreCase(usedOn, "link:presentationLink"))
				{
					presentation = 1;
				}
				else if (java.lang.String.instancehelper_equalsIgnoreCase(usedOn, "link:definitionLink"))
				{
					definitionLink = 1;
				}
			}
			// The rule passes when all three link kinds are present or none is. A partial set
			// fails: presentation and calculation without definition returns 1.
			if (definitionLink != 0 && calculation != 0 && presentation != 0)
			{
				return 0;
			}
			else if (definitionLink == 0 && calculation == 0 && presentation == 0)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}

		public virtual int chkUSGAAPsortCodeforDefinition(string definition)
		{
			// The tab and newline matchers are prepared here but only searched after a hyphen and
			// a numeric sort code are found.
			global::java.util.regex.Pattern pattern = global::java.util.regex.Pattern.compile("\\t");
			global::java.util.regex.Matcher matcher = pattern.matcher((global::java.lang.CharSequence)definition);
			global::java.util.regex.Pattern pattern1 = global::java.util.regex.Pattern.compile("\\n");
			global::java.util.regex.Matcher matcher1 = pattern1.matcher((global::java.lang.CharSequence)definition);
			// 45 is the '-' character. The sort code is everything before the first hyphen.
			int index = java.lang.String.instancehelper_indexOf(definition, 45);
			// Whitespace is checked before anything else. A leading space or any double space
			// returns 2. charAt(0) means the definition must not be empty.
			if ((32 == java.lang.String.instancehelper_charAt(definition, 0)) || java.lang.String.instancehelper_contains(definition, (global::java.lang.CharSequence)"  "))
			{
				return 2;
			}
			if (32 == java.lang.String.instancehelper_charAt(definition, java.lang.String.instancehelper_length(definition) - 1))
			{
				return 2;
			}
			// Without a hyphen there is no sort code, and the final return gives 2.
			if (-1 != index)
			{
				// Splitting on "-" makes strArr[1] the text between the first and second hyphen,
				// so the category word must appear in that segment.
				string[] strArr = java.lang.String.instancehelper_split(definition, "-");
				string sortCode = java.lang.String.instancehelper_substring(definition, 0, java.lang.String.instancehelper_indexOf(definition, 45));
				try
				{
					// Trimming lets "1000 " from "1000 - ..." parse. A non-numeric code such as
					// "A100" returns 1.
					java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(sortCode));
				}
				catch (exception)
				{
					return 1;
				}
				// A tab or newline anywhere in the definition returns 1. This test runs only after
				// the sort code has parsed.
				if ((matcher.find()) || (matcher1.find()))
				{
					return 1;
				}
				// For example, "1000 - Statement - Balance Sheet" has segment " Statement " and
				// returns 0, while "1000 - Balance - Statement" has segment " Balance " and
				// returns 2.
				if (strArr.Length < 2 || (!java.lang.String.instancehelper_contains(strArr[1], (global::java.lang.CharSequence)"Document") && !java.lang.String.instancehelper_contains(strArr[1], (global::java.lang.CharSequence)"Statement") && !java.lang.String.instancehelper_contains(strArr[1], (global::java.lang.CharSequence)"Disclosure") && !java.lang.String.instancehelper_contains(strArr[1], (global::java.lang.CharSequence)"Schedule")))
				{
					return 2;
				}
				else
				{
					return 0;
				}
			}
			return 2;
		}

		/// 
		/// <param name="roleType"> roleType object </param>
		/// <returns> value, 1-8 which denotes violation of rules 9,10,11,12 </returns>	
		public virtual int chkBestPracticeCondition9and12(RoleType roleType)
		{
			// The checks run in a fixed order and the first failure decides the code. Codes 1 to 8
			// each mark one rule, so reordering the checks changes which code a definition with
			// several faults gets.
			string definition = roleType.getDefinition();
			int index = java.lang.String.instancehelper_indexOf(definition, 45);
			// The DocumentAndEntityInformation check, matched case-insensitively, runs before the
			// hyphen test, so it applies even when the definition has no hyphen.
			if (java.lang.String.instancehelper_equalsIgnoreCase(roleType.getId(), "DocumentAndEntityInformation") && !java.lang.String.instancehelper_startsWith(roleType.getDefinition(), "9999 - Document"))
			{
				return 1;
			}
			else
			{
				// A definition without a hyphen skips all the sort-code rules and returns 0.
				if (index != -1)
				{
					// The untrimmed code keeps the space before the hyphen. The trimmed form is
					// used for length, parsing and prefix building, and the raw form is used for
					// the digit tests further down.
					string sortcode = java.lang.String.instancehelper_substring(definition, 0, java.lang.String.instancehelper_indexOf(definition, 45));
					int sortcodeLength = java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(sortcode));
					try
					{
						java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(sortcode));
					}
					catch (exception)
					{
						return 5;
					}
					// For an id starting with "Disclosure", the definition must begin with the
					// trimmed code, " - Disclosure", and a four-digit code. Otherwise the method
					// returns 2. The Statement branch below does the same and returns 3.
					if (java.lang.String.instancehelper_startsWith(roleType.getId(), "Disclosure"))
					{
						if (java.lang.String.instancehelper_startsWith(definition, new java.lang.StringBuilder().append(java.lang.String.instancehelper_trim(sortcode)).append(" - ").append("Disclosure").toString()) && sortcodeLength == 4)
						{
							;
						}
						else
						{
							return 2;
						}
					}
					if (java.lang.String.instancehelper_startsWith(roleType.getId(), "Statement"))
					{
						if (java.lang.String.instancehelper_startsWith(definition, new java.lang.StringBuilder().append(java.lang.String.instancehelper_trim(sortcode)).append(" - ").append("Statement").toString()) && sortcodeLength == 4)
						{
							;
						}
						else
						{
							return 3;
						}
					}

					// Every hyphenated definition, whatever its id, must have a four-character
					// code and begin with code + " - " + Disclosure, Statement or Document.
					// Otherwise the method returns 4. A leading space in the definition defeats
					// the prefix match.
					if (sortcodeLength != 4 || (!java.lang.String.instancehelper_startsWith(definition, new java.lang.StringBuilder().append(java.lang.String.instancehelper_trim(sortcode)).append(" - ").append("Disclosure").toString()) && !java.lang.String.instancehelper_startsWith(definition, new java.lang.StringBuilder().append(java.lang.String.instancehelper_trim(sortcode)).append(" - ").append("Statement").toString()) && !java.lang.String.instancehelper_startsWith(definition, new java.lang.StringBuilder().append(java.lang.String.instancehelper_trim(sortcode)).append(" - ").append("Document").toString())))
					{
						return 4;
					}

					// The suffix rules map Details to 4, Tables to 3 and Policies to 2. For
					// example, id "RevenueDetails" with "2100 - Disclosure - Revenue" passes every
					// earlier check, then returns 6 because "2100 " does not start with "4".
					if (java.lang.String.instancehelper_endsWith(roleType.getId(), "Details") && !java.lang.String.instancehelper_startsWith(sortcode, "4"))
					{
						return 6;
					}
					if (java.lang.String.instancehelper_endsWith(roleType.getId(), "Tables") && !java.lang.String.instancehelper_startsWith(sortcode, "3"))
					{
						return 7;
					}
					if (java.lang.String.instancehelper_endsWith(roleType.getId(), "Policies") && !java.lang.String.instancehelper_startsWith(sortcode, "2"))
					{
						return 8;
					}
				}
			}

			return 0;
		}

		/// 
		/// <param name="roleType"> roleType object </param>
		/// <returns> value, 1 or 5 which denotes violation of the rule </returns>
		public virtual int chkBestPracticeCondition8(RoleType roleType)
		{
			string definition = roleType.getDefinition();
			int index = java.lang.String.instancehelper_indexOf(definition, 45);
			// A definition without a hyphen returns 0. A hyphen followed by a non-integer code
			// returns 5.
			if (index != -1)
			{
				string sortcode = java.lang.String.instancehelper_substring(definition, 0, java.lang.String.instancehelper_indexOf(definition, 45));
				int sortcodeLength = java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(sortcode));
				try
				{
					java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(sortcode));
				}
				catch (exception)
				{
					return 5;
				}
				// Reads the DAO's current linkbase list on every call. Unflagged linkbases are
				// scanned, and every linkbase is scanned when the DAO's import flag is set.
				java.util.ArrayList arrayListLinkbase = this.localDAO.getArrLinkbaseDocument();
				int index1;
				for (int i = 0; i < arrayListLinkbase.size(); i++)
				{
					if (!((LinkbaseDocument)(object)arrayListLinkbase.@get(i)).isFlag() || this.localDAO.isIMPORT())
					{
						// The linkbase kind is taken from the local name of its first extended
						// link, so each scanned linkbase needs at least one extended link.
						string type = ((ExtendedLink)(object)((LinkbaseDocument)(object)arrayListLinkbase.@get(i)).getArrExtendedLink().@get(0)).getLocalName();
						if (java.lang.String.instancehelper_contains(type, (global::java.lang.CharSequence)"presentationLink"))
						{
							// indexOf relies on ExtendedLink equality against a link built from
							// this role's URI, which finds whether the presentation linkbase has a
							// link for the role.
							index1 = ((LinkbaseDocument)(object)arrayListLinkbase.@get(i)).getArrExtendedLink().indexOf((object)(new ExtendedLink(roleType.getRoleURI())));
							if (-1 == index1)
							{
								// Only a role missing from a presentation linkbase, with a code
								// not four characters long and not starting with "8", is reported.
								// For example, "123" returns 1, while "81000" and "1234" pass.
								if (sortcodeLength != 4)
								{
									if (!java.lang.String.instancehelper_startsWith(sortcode, "8"))
									{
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

		/// 
		/// <param name="roleTypeList"> roleType list </param>
		public virtual void chkBestPractice12(java.util.List roleTypeList, java.util.HashMap localErrorHash)
		{
			// Each role whose id ends in "Policies" is examined. The inner loop visits only index
			// i.
			for (int i = 0; i < roleTypeList.size(); i++)
			{
				if (java.lang.String.instancehelper_endsWith(((RoleType)(object)roleTypeList.@get(i)).getId(), "Policies"))
				{
					for (int j = i; j <= i; j++)
					{
						if (java.lang.String.instancehelper_endsWith(((RoleType)(object)roleTypeList.@get(j)).getId(), "Policies"))
						{
							// A definition without a hyphen is taken whole as the sort code.
							string policiesDefinition = ((RoleType)(object)roleTypeList.@get(j)).getDefinition();
							int hyphenIndex = java.lang.String.instancehelper_indexOf(policiesDefinition, 45);
							string sortCode = java.lang.String.instancehelper_substring(policiesDefinition, 0, hyphenIndex == -1 ? java.lang.String.instancehelper_length(policiesDefinition) : hyphenIndex);
							try
							{
								// A code that does not parse records bestPractice_905. The method
								// continues, so the same role can also receive bestPractice_1203.
								java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(sortCode));
							}
							catch (exception)
							{
								// The error detail is the role id, "!!", and the role's line
								// number, which is the format both codes here share.
								ErrorModel.addErrorCode("bestPractice_905", localErrorHash, (new java.lang.StringBuilder()).append(((RoleType)(object)roleTypeList.@get(j)).getId()).append("!!").append(((RoleType)(object)roleTypeList.@get(j)).getLinenumber()).toString());
							}
							// The prefix test uses the untrimmed code. For example, "Accounting
							// Policies" has no hyphen, so the whole text is the code, and it gets
							// both 905 and 1203.
							if (!java.lang.String.instancehelper_startsWith(sortCode, "2"))
							{
								ErrorModel.addErrorCode("bestPractice_1203", localErrorHash, (new java.lang.StringBuilder()).append(((RoleType)(object)roleTypeList.@get(j)).getId()).append("!!").append(((RoleType)(object)roleTypeList.@get(j)).getLinenumber()).toString());
							}
						}
					}
				}
			}
		}

		public virtual LocalDAO getLocalDAO()
		{
			return localDAO;
		}

		/// <summary>
		/// Replacing the DAO changes which linkbases and import flag chkBestPracticeCondition8
		/// reads on its next call.
		/// </summary>
		public virtual void setLocalDAO(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		/// 
		/// <summary>
		/// fields </summary>

		private static Logger logger;
		/// <summary>
		/// The logger is created once for the type and shared by all instances.
		/// </summary>
		static RoleTypeValidator()
		{
			logger = org.apache.log4j.Logger.getLogger(typeof(RoleTypeValidator));
		}


		internal java.util.ArrayList usedon;
		/// <summary>
		/// This is the source of the linkbase documents and import flag used by
		/// chkBestPracticeCondition8.
		/// </summary>
		private LocalDAO localDAO;
		internal string id;
		internal string roleURI;
		internal string definition;


	}

}
