using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using ikvm.@internal;
using java.lang;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	/// <summary>
	/// Validation checks for XBRL extended links. Int-returning checks give 0 for a pass and a
	/// non-zero code for a failure. The FRTA and best-practice checks also add entries to the
	/// caller's error map, with the offending item before "!!" and a line number after it.
	/// </summary>
	public class ExtendedLinkValidator : Object
	{
		private static Logger ExtendedLinkValidatorLogger;

		internal ArrayList ar_arcs;

		internal ArrayList ar_locs;

		internal ArrayList arrAddInfo;

		/// <summary>
		/// Source of the loaded schema, linkbase and instance documents that the lookup-based
		/// checks search.
		/// </summary>
		private LocalDAO localDAO;

		internal string localname;

		internal string id;

		internal string role;

		internal string type;

		static ExtendedLinkValidator()
		{
			ExtendedLinkValidatorLogger = Logger.getLogger(ClassLiteral<ExtendedLinkValidator>.Value);
		}

		/// <summary>
		/// Becomes true once the label is seen twice across locators and resources combined,
		/// because the count carries from the locator loop into the resource loop. When the label
		/// comes from one of the locators, that locator is the first match, so one more match
		/// anywhere flags it.
		/// </summary>
		public virtual bool chkLabelDuplicate(string label, List resourcesList, List locatorList)
		{
			int num = 0;
			for (int i = 0; i < locatorList.size(); i++)
			{
				if (String.instancehelper_equals(label, ((Locator)locatorList.get(i)).getLabel()))
				{
					num++;
				}
				if (num > 1)
				{
					return true;
				}
			}
			for (int j = 0; j < resourcesList.size(); j++)
			{
				if (String.instancehelper_equals(label, ((Resources)resourcesList.get(j)).getLabel()))
				{
					num++;
				}
				if (num > 1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the 'to' labels of every arc that starts at the given label, in arc order. Gives
		/// an empty list when no arc matches.
		/// </summary>
		private List getLabelList(string str, List arcsList)
		{
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (String.instancehelper_equals(str, ((Arcs)arcsList.get(i)).getFrom()))
				{
					arrayList.add(((Arcs)arcsList.get(i)).getTo());
				}
			}
			return arrayList;
		}

		public ExtendedLinkValidator(LocalDAO localDAO)
		{
			ar_arcs = new ArrayList();
			ar_locs = new ArrayList();
			arrAddInfo = new ArrayList();
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of ExtendedLinkValidator.");
			this.localDAO = localDAO;
			localname = "";
			id = "";
			role = "";
			type = "";
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting Constructor, with no parameters, of ExtendedLinkValidator.");
		}

		/// <summary>
		/// The default link role needs no declaration. Any other role passes only when some schema
		/// declares a roleType with that URI and a non-empty id; otherwise the result is 1.
		/// </summary>
		public virtual int chkId(ExtendedLink el)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
			if (!String.instancehelper_equals(el.getRole(), "http://www.xbrl.org/2003/role/link"))
			{
				List arrSchemaDocument = localDAO.getArrSchemaDocument();
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					List arrRoleType = ((SchemaDocument)arrSchemaDocument.get(i)).getArrRoleType();
					for (int j = 0; j < arrRoleType.size(); j++)
					{
						if (String.instancehelper_equals(el.getRole(), ((RoleType)arrRoleType.get(j)).getRoleURI()) && !String.instancehelper_equals(((RoleType)arrRoleType.get(j)).getId(), ""))
						{
							return 0;
						}
					}
				}
				return 1;
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when the type is empty, 2 when it is anything other than exactly "extended",
		/// and 0 otherwise.
		/// </summary>
		public virtual int chkType(ExtendedLink el)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkType, with ExtendedLink parameter, of ExtendedLinkValidator.");
			if (String.instancehelper_equals(el.getType(), ""))
			{
				ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkType, with ExtendedLink parameter, from first if of ExtendedLinkValidator.");
				return 1;
			}
			if (!String.instancehelper_equals(el.getType(), "extended"))
			{
				ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkType, with ExtendedLink parameter, from second if of ExtendedLinkValidator.");
				return 2;
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkType, with ExtendedLink parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Any role other than the standard link role returns 1, so custom roles are flagged.
		/// </summary>
		public virtual int chkRole(ExtendedLink el)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkRole, with ExtendedLink parameter, of ExtendedLinkValidator.");
			if (!String.instancehelper_equals(el.getRole(), "http://www.xbrl.org/2003/role/link"))
			{
				ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkRole, with ExtendedLink parameter, from first if of ExtendedLinkValidator.");
				return 1;
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkRole, with ExtendedLink parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Flags an extended link whose arcs mix arc roles. For definition links only the four
		/// standard definition arc roles count, and two or more distinct ones give frta_3.1.7. For
		/// other links, more than one distinct arc role gives it. Returns 1 when reported and 0
		/// otherwise, including when the link has no arcs.
		/// </summary>
		public virtual int chkFRTAArc(ExtendedLink el, string fileName, TreeMap localErrorHash)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkfrtaarc, with ExtendedLink parameter, of ExtendedLinkValidator.");
			ArrayList arcRoles = new ArrayList();
			ArrayList definitionArcRoles = new ArrayList();
			if (String.instancehelper_trim(el.getLocalName()).Contains("definitionLink"))
			{
				for (int i = 0; i < el.getArrArcs().size(); i++)
				{
					if (String.instancehelper_equals(((Arcs)el.getArrArcs().get(i)).getArcRole(), "http://www.xbrl.org/2003/arcrole/general-special") || String.instancehelper_equals(((Arcs)el.getArrArcs().get(i)).getArcRole(), "http://www.xbrl.org/2003/arcrole/essence-alias") || String.instancehelper_equals(((Arcs)el.getArrArcs().get(i)).getArcRole(), "http://www.xbrl.org/2003/arcrole/similar-tuples") || String.instancehelper_equals(((Arcs)el.getArrArcs().get(i)).getArcRole(), "http://www.xbrl.org/2003/arcrole/requires-element"))
					{
						if (!definitionArcRoles.contains(((Arcs)el.getArrArcs().get(i)).getArcRole()))
						{
							definitionArcRoles.add(((Arcs)el.getArrArcs().get(i)).getArcRole());
						}
					}
				}
			}
			// Holds the first arc's role plus every later role that differs from it. Repeats among
			// those later roles stay until the pass below removes them.
			if (el.getArrArcs().size() != 0)
			{
				arcRoles.add(((Arcs)el.getArrArcs().get(0)).getArcRole());
			}
			for (int j = 1; j < el.getArrArcs().size(); j++)
			{
				if (!String.instancehelper_equals(((Arcs)el.getArrArcs().get(0)).getArcRole(), ((Arcs)el.getArrArcs().get(j)).getArcRole()))
				{
					arcRoles.add(((Arcs)el.getArrArcs().get(j)).getArcRole());
				}
			}
			if (!String.instancehelper_trim(el.getLocalName()).Contains("definitionLink"))
			{
				for (int k = 0; k < arcRoles.size() - 1; k++)
				{
					int num = k + 1;
					while (num < arcRoles.size())
					{
						if (String.instancehelper_equals((string)arcRoles.get(k), (string)arcRoles.get(num)))
						{
							arcRoles.remove(num);
							// After a removal the next element shifts into index num, so stepping
							// back one keeps it from being skipped. Example: ["a","b","b","b"]
							// becomes ["a","b"].
							num += -1;
						}
						num++;
					}
				}
			}
			string joinedRoles;
			if (String.instancehelper_trim(el.getLocalName()).Contains("definitionLink"))
			{
				if (definitionArcRoles.size() != 0 && definitionArcRoles.size() != 1)
				{
					joinedRoles = "";
					joinedRoles = new StringBuilder().append(joinedRoles).append((string)arcRoles.get(0)).toString();
					for (int l = 1; l < arcRoles.size(); l++)
					{
						joinedRoles = new StringBuilder().append(joinedRoles).append(";").append((string)arcRoles.get(l)).toString();
					}
					// The message is "<count> - <role>,<roles joined by ;>!!<line>".
					ErrorModel.addErrorCode("frta_3.1.7", localErrorHash, new StringBuilder().append(String.valueOf(arcRoles.size())).append(" - ").append(el.getRole()).append(",").append(joinedRoles).append("!!").append(el.getLinenumber())
						.toString());
					return 1;
				}
			}
			else if (arcRoles.size() > 1 || (String.instancehelper_trim(el.getLocalName()).Contains("definitionLink") && definitionArcRoles.size() != 0 && definitionArcRoles.size() != arcRoles.size()))
			{
				joinedRoles = "";
				joinedRoles = new StringBuilder().append(joinedRoles).append((string)arcRoles.get(0)).toString();
				for (int m = 1; m < arcRoles.size(); m++)
				{
					joinedRoles = new StringBuilder().append(joinedRoles).append(";").append((string)arcRoles.get(m)).toString();
				}
				ErrorModel.addErrorCode("frta_3.1.7", localErrorHash, new StringBuilder().append(String.valueOf(arcRoles.size())).append(" - ").append(el.getRole()).append(",").append(joinedRoles).append("!!").append(el.getLinenumber())
					.toString());
				return 1;
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkfrtaarc, with ExtendedLink parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Pools arcs from every extended link in the document with the same role and checks them
		/// as one network. Self-arcs are reported as frta_3.3.6 with the arc's own line and do not
		/// stop the scan. The first pair of non-prohibited arcs with the same from and to, whatever
		/// their arc roles, gives frta_distinctArc and returns 1, so arcs after that pair are not
		/// examined.
		/// </summary>
		public virtual int chkFRTADistinctArc(ExtendedLink el, LinkbaseDocument linkbaseDocument, TreeMap localErrorHash)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkfrtaarcdistict, with ExtendedLink parameter, of ExtendedLinkValidator.");
			ArrayList arr = new ArrayList();
			for (int i = 0; i < linkbaseDocument.getArrExtendedLink().size(); i++)
			{
				if (String.instancehelper_equals(((ExtendedLink)linkbaseDocument.getArrExtendedLink().get(i)).getRole(), el.getRole()))
				{
					((List)arr).addAll(((ExtendedLink)linkbaseDocument.getArrExtendedLink().get(i)).getArrArcs());
				}
			}
			for (int j = 0; j < ((List)arr).size(); j++)
			{
				Arcs arcs = (Arcs)((List)arr).get(j);
				if (String.instancehelper_equals(arcs.getFrom(), arcs.getTo()))
				{
					ErrorModel.addErrorCode("frta_3.3.6", localErrorHash, new StringBuilder().append("From = ").append(arcs.getFrom()).append(" To = ").append(arcs.getTo())
						.append(" ExtendedLink role = ")
						.append(el.getRole())
						.append("!!")
						.append(arcs.getLinenumber())
						.toString());
				}
				// A prohibited arc is still checked for a self-arc above, but it never starts or
				// joins a duplicate pair.
				if (String.instancehelper_equals(arcs.getUse(), "prohibited"))
				{
					continue;
				}
				for (int num = j + 1; num < ((List)arr).size(); num++)
				{
					Arcs arcs2 = (Arcs)((List)arr).get(num);
					if (String.instancehelper_equals(arcs.getFrom(), arcs2.getFrom()) && String.instancehelper_equals(arcs.getTo(), arcs2.getTo()) && !String.instancehelper_equals(arcs2.getUse(), "prohibited"))
					{
						ErrorModel.addErrorCode("frta_distinctArc", localErrorHash, new StringBuilder().append("From = ").append(((Arcs)((List)arr).get(num)).getFrom()).append(" To = ")
							.append(((Arcs)((List)arr).get(num)).getTo())
							.append(" ExtendedLink role = ")
							.append(el.getRole())
							.append("!!")
							.append(el.getLinenumber())
							.toString());
						return 1;
					}
				}
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkfrtaarcdistict, with ExtendedLink parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Reference links are skipped. Arcs and locators are pooled across links that share the
		/// role. Always returns "2"; findings appear only in the error map.
		/// </summary>
		public virtual string chkFRTAOrder(ExtendedLink el, List extendedLinks, TreeMap localErrorHash)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkfrtaorder, with ExtendedLink parameter, of ExtendedLinkValidator.");
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			for (int i = 0; i < extendedLinks.size(); i++)
			{
				if (String.instancehelper_equals(((ExtendedLink)extendedLinks.get(i)).getRole(), el.getRole()))
				{
					arrayList.addAll(((ExtendedLink)extendedLinks.get(i)).getArrArcs());
					arrayList2.addAll(((ExtendedLink)extendedLinks.get(i)).getArrLocators());
				}
			}
			string text = el.getLocalName();
			if (!text.Contains("referenceLink"))
			{
				// With a single arc, a target label that matches more than one locator is reported
				// under frta_extendedlink_1.
				if (arrayList.size() == 1)
				{
					int num = 0;
					for (int j = 0; j < arrayList2.size(); j++)
					{
						if (String.instancehelper_equals(((Locator)arrayList2.get(j)).getLabel(), ((Arcs)arrayList.get(0)).getTo()))
						{
							num++;
						}
					}
					if (num > 1)
					{
						ErrorModel.addErrorCode("frta_extendedlink_1", localErrorHash, new StringBuilder().append("order = ").append(((Arcs)arrayList.get(0)).getOrder()).append(" ")
							.append(((Arcs)arrayList.get(0)).getTo())
							.append("!!")
							.append(el.getLinenumber())
							.toString());
					}
				}
				for (int k = 0; k < arrayList.size() - 1; k++)
				{
					if (String.instancehelper_equals(((Arcs)arrayList.get(k)).getUse(), "prohibited"))
					{
						continue;
					}
					// Siblings are the later non-prohibited arcs with the same 'from' and arc role
					// as arc k. Orders compare as strings, so "1" and "1.0" count as different.
					// Example: orders "1","2","1" to B, C, D give "order = 1 B;D".
					int num3 = 0;
					ArrayList arrayList3 = new ArrayList();
					ArrayList arrayList4 = new ArrayList();
					string arcRole = ((Arcs)arrayList.get(k)).getArcRole();
					arrayList3.add(((Arcs)arrayList.get(k)).getTo());
					arrayList4.add(((Arcs)arrayList.get(k)).getOrder());
					for (int l = k + 1; l < arrayList.size(); l++)
					{
						if (String.instancehelper_equals(((Arcs)arrayList.get(k)).getFrom(), ((Arcs)arrayList.get(l)).getFrom()) && !String.instancehelper_equals(((Arcs)arrayList.get(l)).getUse(), "prohibited") && String.instancehelper_equals(arcRole, ((Arcs)arrayList.get(l)).getArcRole()))
						{
							arrayList3.add(((Arcs)arrayList.get(l)).getTo());
							arrayList4.add(((Arcs)arrayList.get(l)).getOrder());
						}
					}
					if (arrayList4.size() > 0)
					{
						for (int m = 0; m < arrayList4.size() - 1; m++)
						{
							// An empty order value never starts a report, so arcs that all omit
							// order are not flagged.
							if (String.instancehelper_equals((string)arrayList4.get(m), ""))
							{
								continue;
							}
							string text2 = (string)arrayList3.get(m);
							for (int n = m + 1; n < arrayList4.size(); n++)
							{
								if (String.instancehelper_equals((string)arrayList4.get(m), (string)arrayList4.get(n)))
								{
									text2 = new StringBuilder().append(text2).append(";").append((string)arrayList3.get(n)).toString();
									num3++;
								}
							}
							if (num3 > 0)
							{
								ErrorModel.addErrorCode("frta_extendedlink_1", localErrorHash, new StringBuilder().append("order = ").append((string)arrayList4.get(m)).append(" ")
									.append(text2)
									.append("!!")
									.append(el.getLinenumber())
									.toString());
								// Reset so each order value in the group is reported on its own.
								num3 = 0;
							}
						}
					}
				}
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkFRTAOrder, with ExtendedLink parameter, of ExtendedLinkValidator.");
			arrayList.clear();
			arrayList2.clear();
			return "2";
		}

		/// <summary>
		/// Flags two arcs in this link whose from and to strings, joined together, are equal and
		/// whose preferred labels are equal. Arc role and use are not compared. Returns 1 on the
		/// first such pair.
		/// </summary>
		public virtual int chkFRTAPrefferedLabel(ExtendedLink el, string fileName, TreeMap localErrorHash)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkFRTAPrefferedLabel, with ExtendedLink parameter, of ExtendedLinkValidator.");
			for (int i = 0; i < el.getArrArcs().size() - 1; i++)
			{
				string text = new StringBuilder().append(((Arcs)el.getArrArcs().get(i)).getFrom()).append(((Arcs)el.getArrArcs().get(i)).getTo()).toString();
				for (int j = i + 1; j < el.getArrArcs().size(); j++)
				{
					string text2 = new StringBuilder().append(((Arcs)el.getArrArcs().get(j)).getFrom()).append(((Arcs)el.getArrArcs().get(j)).getTo()).toString();
					if (String.instancehelper_equals(text, text2) && String.instancehelper_equals(((Arcs)el.getArrArcs().get(i)).getPreferedLabel(), ((Arcs)el.getArrArcs().get(j)).getPreferedLabel()))
					{
						ErrorModel.addErrorCode("frta_preferredlabel", localErrorHash, new StringBuilder().append("From = ").append(((Arcs)el.getArrArcs().get(i)).getFrom()).append(" To = ")
							.append(((Arcs)el.getArrArcs().get(i)).getTo())
							.append(" ExtendedLink role = ")
							.append(el.getRole())
							.append("!!")
							.append(el.getLinenumber())
							.toString());
						return 1;
					}
				}
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkfrtaprefferedlabel, with ExtendedLink parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 for the first extended link whose name has a namespace prefix other than
		/// "link". Unprefixed names and a null list pass. Example: "link:labelLink" passes,
		/// "x:labelLink" fails.
		/// </summary>
		public virtual int chkFRTAExtendedTypeLabel(LinkbaseDocument txd)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
			if (txd.getArrExtendedLink() != null)
			{
				for (int i = 0; i < txd.getArrExtendedLink().size(); i++)
				{
					string text = ((ExtendedLink)txd.getArrExtendedLink().get(i)).getLocalName();
					if (text.Contains(":") && !String.instancehelper_equals(String.instancehelper_substring(text, 0, String.instancehelper_indexOf(text, ":")), "link"))
					{
						return 1;
					}
				}
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// An empty value or the literal text "NULL" counts as missing; the comparison is
		/// case-sensitive.
		/// </summary>
		public virtual int chkEDGAARextendedlinkrole(string role)
		{
			if (String.instancehelper_equals(role, "") || String.instancehelper_equals(role, "NULL"))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Every extended link in the document must share this link's element name. An empty
		/// document passes.
		/// </summary>
		public virtual int chkEdgarExtendedTypeLabel(ExtendedLink extendedlink, LinkbaseDocument lobj)
		{
			for (int i = 0; i < lobj.getArrExtendedLink().size(); i++)
			{
				if (!String.instancehelper_equals(extendedlink.getLocalName(), ((ExtendedLink)lobj.getArrExtendedLink().get(i)).getLocalName()))
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Uses the last schema whose flag is false, since the loop does not stop at the first. The
		/// role passes when it starts with that schema's targetNamespace cut at its last '/'.
		/// Example: namespace "a/b/c" gives "a/b", so role "a/b/role/x" passes. When no such schema
		/// exists, the result is 1.
		/// </summary>
		public virtual int chkUSGAAPExtendedLinkbase(string role)
		{
			SchemaDocument schemaDocument = null;
			for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
			{
				if (!((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).isFlag())
				{
					schemaDocument = (SchemaDocument)localDAO.getArrSchemaDocument().get(i);
				}
			}
			if (schemaDocument != null)
			{
				ArrayList arrAttributeName = schemaDocument.getRootObj().getArrAttributeName();
				// Attribute names and values are parallel lists, so the name's index selects its
				// value.
				int index = arrAttributeName.indexOf("targetNamespace");
				string text = (string)schemaDocument.getRootObj().getArrAttributeValue().get(index);
				string text3;
				try
				{
					// 47 is '/'. With no slash, lastIndexOf gives -1, substring throws, and the
					// whole namespace is used.
					text3 = String.instancehelper_substring(text, 0, String.instancehelper_lastIndexOf(text, 47));
				}
				catch (System.Exception)
				{
					text3 = text;
				}
				if (String.instancehelper_startsWith(role, text3))
				{
					return 0;
				}
			}
			return 1;
		}

		/// <summary>
		/// Only labels used by a locator are checked; labels repeated among resources alone are
		/// not.
		/// </summary>
		public virtual int chkUSGAAPDuplicatelabelinExtendedLink(ExtendedLink extendedLink)
		{
			ArrayList arrResources = extendedLink.getArrResources();
			ArrayList arrLocators = extendedLink.getArrLocators();
			for (int i = 0; i < arrLocators.size(); i++)
			{
				if (chkLabelDuplicate(((Locator)arrLocators.get(i)).getLabel(), arrResources, arrLocators))
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Counts arcs in the list with this arc's from and to, ignoring arc role and use. If the
		/// arc is itself in the list it is the first match, so one more gives 1.
		/// </summary>
		public virtual int chkUSGAAPDuplicateArcinExtendedLink(Arcs arcs, List arcsList)
		{
			int num = 0;
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (String.instancehelper_equals(arcs.getFrom(), ((Arcs)arcsList.get(i)).getFrom()) && String.instancehelper_equals(arcs.getTo(), ((Arcs)arcsList.get(i)).getTo()))
				{
					num++;
				}
				if (num > 1)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 only when two things hold. First, an arc from the same parent points to any
		/// locator for the same concept (hrefs compared case-insensitively) with a preferred label
		/// ending in "periodEndLabel". Second, the parent element is abstract. Any missing locator
		/// or element gives 1.
		/// </summary>
		public virtual int chkBestPracticeCondition2(Arcs arcs, List locatorList, List arcsList)
		{
			int num = locatorList.indexOf(new Locator(arcs.getTo()));
			if (num != -1)
			{
				string href = ((Locator)locatorList.get(num)).getHref();
				HashSet hashSet = new HashSet();
				for (int i = 0; i < locatorList.size(); i++)
				{
					if (String.instancehelper_equalsIgnoreCase(href, ((Locator)locatorList.get(i)).getHref()))
					{
						hashSet.add(((Locator)locatorList.get(i)).getLabel());
					}
				}
				for (int j = 0; j < arcsList.size(); j++)
				{
					if (hashSet.contains(((Arcs)arcsList.get(j)).getTo()) && String.instancehelper_endsWith(((Arcs)arcsList.get(j)).getPreferedLabel(), "periodEndLabel") && String.instancehelper_equalsIgnoreCase(arcs.getFrom(), ((Arcs)arcsList.get(j)).getFrom()))
					{
						num = locatorList.indexOf(new Locator(arcs.getFrom()));
						if (num != -1)
						{
							href = ((Locator)locatorList.get(num)).getHref();
							for (int k = 0; k < localDAO.getArrSchemaDocument().size(); k++)
							{
								// 35 is '#', and the fragment after it names the element. With no
								// '#', indexOf gives -1 and the whole href is used. Example:
								// "x.xsd#p_Cash" gives "p_Cash".
								num = ((SchemaDocument)localDAO.getArrSchemaDocument().get(k)).getArrXsdElement().indexOf(new XsdElement(String.instancehelper_substring(href, String.instancehelper_indexOf(href, 35) + 1)));
								if (num != -1)
								{
									// The result is decided by the first schema that holds the
									// parent element.
									if (String.instancehelper_equals(((XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().get(k)).getArrXsdElement().get(num)).getAbstrct(), "true"))
									{
										return 0;
									}
									return 1;
								}
							}
						}
					}
				}
			}
			return 1;
		}

		/// <summary>
		/// Applies to a non-abstract item concept. Returns 1 when the instance has facts for it and
		/// none uses a context with dimensions in entity or segment. Returns 0 when any such fact
		/// is dimensional, when no fact is found, or when the instance cannot be read.
		/// </summary>
		public virtual int chkBestPracticeCondition5(string href)
		{
			string strB = String.instancehelper_substring(href, String.instancehelper_indexOf(href, 35) + 1);
			int num = 0;
			for (int num2 = 0; num2 < localDAO.getArrSchemaDocument().size(); num2++)
			{
				int index = ((SchemaDocument)localDAO.getArrSchemaDocument().get(num2)).getArrXsdElement().indexOf(new XsdElement(strB));
				if (index == -1)
				{
					continue;
				}
				XsdElement xsdElement = (XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().get(num2)).getArrXsdElement().get(index);
				if ((String.instancehelper_equals(xsdElement.getAbstrct(), "") || String.instancehelper_equals(xsdElement.getAbstrct(), "false")) && String.instancehelper_equals(xsdElement.getSubstitutionGroup(), "xbrli:item"))
				{
					List arrElement;
					try
					{
						arrElement = localDAO.getInstanceDocument().getArrElement();
					}
					catch (System.Exception)
					{
						return 0;
					}
					for (int i = 0; i < arrElement.size(); i++)
					{
						// Fragment to QName: "p_Cash" becomes "p:Cash". Every underscore is
						// replaced.
						if (String.instancehelper_equals(String.instancehelper_replace(strB, '_', ':'), ((InsElement)arrElement.get(i)).getLocalName()))
						{
							num = 1;
							string contextRef = ((InsElement)arrElement.get(i)).getContextRef();
							for (int j = 0; j < localDAO.getInstanceDocument().getArrContext().size(); j++)
							{
								if (String.instancehelper_equals(((Context)localDAO.getInstanceDocument().getArrContext().get(j)).getId(), contextRef))
								{
									Context context = (Context)localDAO.getInstanceDocument().getArrContext().get(j);
									if (context.getDimensiontextContent(context.getEntity()).size() > 0 || context.getDimensiontextContent(context.getSegm(), context.getEntity()).size() > 0)
									{
										return 0;
									}
								}
							}
						}
					}
				}
				// Reached only after all matching facts for this schema were scanned and none was
				// dimensional.
				if (num != 0)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when monetary concepts in this link report more than one distinct decimals
		/// value in the instance, or when shares concepts do. Types match case-insensitively, with
		/// or without "xbrli:". No instance gives 0.
		/// </summary>
		public virtual int chkBestpracticeCondition6(ExtendedLink extendedLink)
		{
			HashSet hashSet = new HashSet();
			HashSet hashSet2 = new HashSet();
			for (int i = 0; i < extendedLink.getArrLocators().size(); i++)
			{
				string text = String.instancehelper_substring(((Locator)extendedLink.getArrLocators().get(i)).getHref(), String.instancehelper_indexOf(((Locator)extendedLink.getArrLocators().get(i)).getHref(), 35) + 1);
				for (int j = 0; j < localDAO.getArrSchemaDocument().size(); j++)
				{
					int index = ((SchemaDocument)localDAO.getArrSchemaDocument().get(j)).getArrXsdElement().indexOf(new XsdElement(text));
					if (index != -1)
					{
						XsdElement xsdElement = (XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().get(j)).getArrXsdElement().get(index);
						if (String.instancehelper_equalsIgnoreCase(xsdElement.getType(), "xbrli:monetaryItemType") || String.instancehelper_equalsIgnoreCase(xsdElement.getType(), "monetaryItemType"))
						{
							hashSet.add(xsdElement.getId());
							continue;
						}
						if (String.instancehelper_equalsIgnoreCase(xsdElement.getType(), "xbrli:sharesItemType") || String.instancehelper_equalsIgnoreCase(xsdElement.getType(), "sharesItemType"))
						{
							hashSet2.add(xsdElement.getId());
						}
					}
				}
			}
			Iterator iterator = hashSet.iterator();
			HashSet hashSet3 = new HashSet();
			if (localDAO.getInstanceDocument() != null)
			{
				while (iterator.hasNext())
				{
					// indexOf takes the first fact found for each id, so later facts of the same
					// concept are not compared.
					int index2 = localDAO.getInstanceDocument().getArrElement().indexOf(new InsElement((string)iterator.next()));
					if (index2 != -1)
					{
						hashSet3.add(((InsElement)localDAO.getInstanceDocument().getArrElement().get(index2)).getDecimals());
					}
				}
				if (hashSet3.size() > 1)
				{
					return 1;
				}
				iterator = hashSet2.iterator();
				hashSet3 = new HashSet();
				while (iterator.hasNext())
				{
					int index3 = localDAO.getInstanceDocument().getArrElement().indexOf(new InsElement((string)iterator.next()));
					if (index3 != -1)
					{
						hashSet3.add(((InsElement)localDAO.getInstanceDocument().getArrElement().get(index3)).getDecimals());
					}
				}
				if (hashSet3.size() > 1)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Checks that label resources for percent, shares and per-share concepts contain "in
		/// hundredths", "in shares" and "in dollars per share" respectively. Each miss is reported
		/// as bestPractice_10 with the href. Always returns 0.
		/// </summary>
		public virtual int chkBestPracticeCondition10(List locatorList, List arcsList, TreeMap localErrorHash, int linenumber)
		{
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			string text = null;
			for (int num = 0; num < locatorList.size(); num++)
			{
				string text2 = String.instancehelper_substring(((Locator)locatorList.get(num)).getHref(), String.instancehelper_indexOf(((Locator)locatorList.get(num)).getHref(), 35) + 1);
				int arcIndex = arcsList.indexOf(new Arcs(((Locator)locatorList.get(num)).getLabel()));
				if (arcIndex == -1 || String.instancehelper_equals(((Arcs)arcsList.get(arcIndex)).getPreferedLabel(), ""))
				{
					continue;
				}
				// Overwritten for each qualifying locator, so the last one's preferred label
				// becomes the role every label resource below must match.
				text = ((Arcs)arcsList.get(arcIndex)).getPreferedLabel();
				for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
				{
					int index = ((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().indexOf(new XsdElement(text2));
					if (index != -1)
					{
						string type = ((XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().get(index)).getType();
						// Types here compare case-sensitively. Percent and per-share accept
						// "us-types:" or no prefix.
						if (String.instancehelper_equals(type, "xbrli:sharesItemType") || String.instancehelper_equals(type, "sharesItemType"))
						{
							arrayList.add(((Locator)locatorList.get(num)).getHref());
						}
						else if (String.instancehelper_equals(type, "us-types:percentItemType") || String.instancehelper_equals(type, "percentItemType"))
						{
							arrayList2.add(((Locator)locatorList.get(num)).getHref());
						}
						else if (String.instancehelper_equals(type, "us-types:perShareItemType") || String.instancehelper_equals(type, "perShareItemType"))
						{
							arrayList3.add(((Locator)locatorList.get(num)).getHref());
						}
					}
				}
			}
			for (int num = 0; num < arrayList2.size(); num++)
			{
				for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
				{
					LinkbaseDocument linkbaseDocument = (LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i);
					for (int j = 0; j < linkbaseDocument.getArrExtendedLink().size(); j++)
					{
						ExtendedLink extendedLink = (ExtendedLink)linkbaseDocument.getArrExtendedLink().get(j);
						string localName = extendedLink.getLocalName();
						if (!localName.Contains("labelLink"))
						{
							continue;
						}
						int index2 = extendedLink.getArrLocators().indexOf(new Locator((string)arrayList2.get(num)));
						if (index2 == -1)
						{
							continue;
						}
						string label = ((Locator)extendedLink.getArrLocators().get(index2)).getLabel();
						List labelList = getLabelList(label, extendedLink.getArrArcs());
						if (labelList == null)
						{
							continue;
						}
						for (int k = 0; k < labelList.size(); k++)
						{
							int index3 = extendedLink.getArrResources().indexOf(new Resources((string)labelList.get(k)));
							if (index3 != -1 && String.instancehelper_equals(((Resources)extendedLink.getArrResources().get(index3)).getRole(), text))
							{
								string textcontent = ((Resources)extendedLink.getArrResources().get(index3)).getTextcontent();
								if (!textcontent.Contains("in hundredths"))
								{
									ErrorModel.addErrorCode("bestPractice_10", localErrorHash, new StringBuilder().append(String.valueOf((string)arrayList2.get(num))).append("!!").append(linenumber).toString());
								}
							}
						}
					}
				}
			}
			// Shares labels are checked whenever there are shares concepts.
			if (arrayList.size() > 0)
			{
				for (int num = 0; num < arrayList.size(); num++)
				{
					for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
					{
						LinkbaseDocument linkbaseDocument = (LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i);
						for (int j = 0; j < linkbaseDocument.getArrExtendedLink().size(); j++)
						{
							ExtendedLink extendedLink = (ExtendedLink)linkbaseDocument.getArrExtendedLink().get(j);
							string localName2 = extendedLink.getLocalName();
							if (!localName2.Contains("labelLink"))
							{
								continue;
							}
							int index4 = extendedLink.getArrLocators().indexOf(new Locator((string)arrayList.get(num)));
							if (index4 == -1)
							{
								continue;
							}
							string label2 = ((Locator)extendedLink.getArrLocators().get(index4)).getLabel();
							List labelList2 = getLabelList(label2, extendedLink.getArrArcs());
							if (labelList2 == null)
							{
								continue;
							}
							for (int k = 0; k < labelList2.size(); k++)
							{
								int index5 = extendedLink.getArrResources().indexOf(new Resources((string)labelList2.get(k)));
								if (index5 != -1 && String.instancehelper_equals(((Resources)extendedLink.getArrResources().get(index5)).getRole(), text))
								{
									string textcontent2 = ((Resources)extendedLink.getArrResources().get(index5)).getTextcontent();
									if (!textcontent2.Contains("in shares"))
									{
										ErrorModel.addErrorCode("bestPractice_10", localErrorHash, new StringBuilder().append(String.valueOf((string)arrayList.get(num))).append("!!").append(linenumber).toString());
									}
								}
							}
						}
					}
				}
			}
			// Per-share labels are checked whenever there are per-share concepts.
			if (arrayList3.size() > 0)
			{
				for (int num = 0; num < arrayList3.size(); num++)
				{
					for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
					{
						LinkbaseDocument linkbaseDocument = (LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i);
						for (int j = 0; j < linkbaseDocument.getArrExtendedLink().size(); j++)
						{
							ExtendedLink extendedLink = (ExtendedLink)linkbaseDocument.getArrExtendedLink().get(j);
							string localName3 = extendedLink.getLocalName();
							if (!localName3.Contains("labelLink"))
							{
								continue;
							}
							int index6 = extendedLink.getArrLocators().indexOf(new Locator((string)arrayList3.get(num)));
							if (index6 == -1)
							{
								continue;
							}
							string label3 = ((Locator)extendedLink.getArrLocators().get(index6)).getLabel();
							List labelList3 = getLabelList(label3, extendedLink.getArrArcs());
							if (labelList3 == null)
							{
								continue;
							}
							for (int k = 0; k < labelList3.size(); k++)
							{
								int index7 = extendedLink.getArrResources().indexOf(new Resources((string)labelList3.get(k)));
								if (index7 != -1 && String.instancehelper_equals(((Resources)extendedLink.getArrResources().get(index7)).getRole(), text))
								{
									string textcontent3 = ((Resources)extendedLink.getArrResources().get(index7)).getTextcontent();
									if (!textcontent3.Contains("in dollars per share"))
									{
										ErrorModel.addErrorCode("bestPractice_10", localErrorHash, new StringBuilder().append(String.valueOf((string)arrayList3.get(num))).append("!!").append(linenumber).toString());
									}
								}
							}
						}
					}
				}
			}
			return 0;
		}
	}
}
