/*
 * Runs XBRL rule checks on extended links, mostly on their locators, arcs and label resources.
 * Each check returns a status code, usually an int. Several also record findings in the TreeMap
 * passed as localErrorHash through ErrorModel.addErrorCode, with a detail string that ends in "!!"
 * followed by a line number. Cross-document checks read schema documents, linkbase documents and
 * the instance document from the LocalDAO given to the constructor. No check writes instance
 * state, so the checks can be called in any order once the validator is built.
 */
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using ikvm.@internal;
using java.lang;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class ExtendedLinkValidator : Object
	{
		/// <summary>
		/// Shared by every instance and set once in the static constructor; most checks log their
		/// entry and exit at INFO level through it.
		/// </summary>
		private static Logger ExtendedLinkValidatorLogger;

		internal ArrayList ar_arcs;

		internal ArrayList ar_locs;

		internal ArrayList arrAddInfo;

		/// <summary>
		/// Read by chkId, chkUSGAAPExtendedLinkbase and the best-practice checks to find role
		/// types, schema elements, linkbases, facts and contexts; assigned only in the constructor.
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
		/// Counts how often label occurs as a locator label and then as a resource label, returning
		/// true as soon as the running count passes 1. A label that appears once overall, or not at
		/// all, gives false.
		/// </summary>
		public virtual bool chkLabelDuplicate(string label, List resourcesList, List locatorList)
		{
			int labelCount = 0;
			for (int i = 0; i < locatorList.size(); i++)
			{
				if (String.instancehelper_equals(label, ((Locator)locatorList.get(i)).getLabel()))
				{
					labelCount++;
				}
				// The check sits inside the loop so the scan stops at the second match instead of
				// counting the whole list.
				if (labelCount > 1)
				{
					return true;
				}
			}
			// labelCount carries over from the locator loop, so one locator and one resource with
			// the same label already make a duplicate.
			for (int j = 0; j < resourcesList.size(); j++)
			{
				if (String.instancehelper_equals(label, ((Resources)resourcesList.get(j)).getLabel()))
				{
					labelCount++;
				}
				if (labelCount > 1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the to-labels of all arcs whose from equals fromLabel, in arc order with repeats
		/// kept; an empty list, never null, when nothing matches.
		/// </summary>
		private List getLabelList(string fromLabel, List arcsList)
		{
			ArrayList toLabels = new ArrayList();
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (String.instancehelper_equals(fromLabel, ((Arcs)arcsList.get(i)).getFrom()))
				{
					toLabels.add(((Arcs)arcsList.get(i)).getTo());
				}
			}
			return toLabels;
		}

		/// <summary>
		/// Starts the working lists empty and the string fields as empty strings; localDAO is
		/// stored as given and must be usable before any DAO-based check runs.
		/// </summary>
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
		/// Returns 0 for the standard link role. For any other role it returns 0 only if a roleType
		/// in a schema document declares that exact URI with a non-empty id, and 1 otherwise.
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
						// A matching roleType whose id is the empty string does not count, so the
						// search goes on.
						if (String.instancehelper_equals(el.getRole(), ((RoleType)arrRoleType.get(j)).getRoleURI()) && !String.instancehelper_equals(((RoleType)arrRoleType.get(j)).getId(), ""))
						{
							return 0;
						}
					}
				}
				// Reached when no schema document declares the role, including when the DAO holds
				// no schema documents.
				return 1;
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when the type attribute is empty, 2 when it is set to anything other than
		/// "extended", and 0 otherwise. The empty case is tested first so it never falls into code
		/// 2.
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
		/// Returns 1 for any role other than the standard link role, and 0 for that role.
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
		/// Reports frta_3.1.7 and returns 1 when one link mixes arcroles. Definition links are
		/// judged by how many of the four standard definition arcroles they use. Other links are
		/// judged by how many distinct arcroles they use. fileName is not read.
		/// </summary>
		public virtual int chkFRTAArc(ExtendedLink el, string fileName, TreeMap localErrorHash)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkfrtaarc, with ExtendedLink parameter, of ExtendedLinkValidator.");
			ArrayList arcRoles = new ArrayList();
			ArrayList definitionArcRoles = new ArrayList();
			// Builds the distinct set of standard definition arcroles found in a link whose
			// trimmed local name contains definitionLink; all other arcroles are ignored here.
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
			// An empty link leaves arcRoles empty, and every later branch then falls through to
			// return 0.
			if (el.getArrArcs().size() != 0)
			{
				arcRoles.add(((Arcs)el.getArrArcs().get(0)).getArcRole());
			}
			// Only roles that differ from the first arc's role are added, so a repeated second
			// role is still listed twice at this point.
			for (int j = 1; j < el.getArrArcs().size(); j++)
			{
				if (!String.instancehelper_equals(((Arcs)el.getArrArcs().get(0)).getArcRole(), ((Arcs)el.getArrArcs().get(j)).getArcRole()))
				{
					arcRoles.add(((Arcs)el.getArrArcs().get(j)).getArcRole());
				}
			}
			// Removes repeats for non-definition links. Example: roles A, B, B, C give [A, B, B,
			// C], which becomes [A, B, C].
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
							// Stepping back one slot cancels the num++ below, so the element that
							// shifted into the removed position is compared next.
							num += -1;
						}
						num++;
					}
				}
			}
			string joinedRoles;
			if (String.instancehelper_trim(el.getLocalName()).Contains("definitionLink"))
			{
				// A definition link fails only when two or more of the standard definition
				// arcroles appear. A single standard arcrole passes, whatever other roles it mixes
				// with.
				if (definitionArcRoles.size() != 0 && definitionArcRoles.size() != 1)
				{
					joinedRoles = "";
					// The joined list comes from arcRoles, which is not de-duplicated on the
					// definition-link path, so repeated roles can appear in the message.
					joinedRoles = new StringBuilder().append(joinedRoles).append((string)arcRoles.get(0)).toString();
					for (int l = 1; l < arcRoles.size(); l++)
					{
						joinedRoles = new StringBuilder().append(joinedRoles).append(";").append((string)arcRoles.get(l)).toString();
					}
					ErrorModel.addErrorCode("frta_3.1.7", localErrorHash, new StringBuilder().append(String.valueOf(arcRoles.size())).append(" - ").append(el.getRole()).append(",").append(joinedRoles).append("!!").append(el.getLinenumber())
						.toString());
					return 1;
				}
			}
			else if (arcRoles.size() > 1 || (String.instancehelper_trim(el.getLocalName()).Contains("definitionLink") && definitionArcRoles.size() != 0 && definitionArcRoles.size() != arcRoles.size()))
			{
				// On the non-definition path this runs when more than one distinct arcrole remains
				// after the de-duplication pass.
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
		/// Pools the arcs of every extended link in linkbaseDocument that has el's role, then
		/// checks them together, so duplicates split across same-role links are found too.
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
				// An arc from a label to itself adds frta_3.3.6 and scanning goes on; this finding
				// alone does not change the return value.
				if (String.instancehelper_equals(arcs.getFrom(), arcs.getTo()))
				{
					ErrorModel.addErrorCode("frta_3.3.6", localErrorHash, new StringBuilder().append("From = ").append(arcs.getFrom()).append(" To = ").append(arcs.getTo())
						.append(" ExtendedLink role = ")
						.append(el.getRole())
						.append("!!")
						.append(arcs.getLinenumber())
						.toString());
				}
				// A prohibited arc is never taken as the first arc of a pair, though it is still
				// checked above for pointing to itself.
				if (String.instancehelper_equals(arcs.getUse(), "prohibited"))
				{
					continue;
				}
				for (int num = j + 1; num < ((List)arr).size(); num++)
				{
					Arcs arcs2 = (Arcs)((List)arr).get(num);
					// The first later non-prohibited arc with the same from and to adds
					// frta_distinctArc and ends the check with 1, so at most one such pair is
					// reported per call.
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
		/// Pools arcs and locators from all extendedLinks that share el's role and reports
		/// frta_extendedlink_1 when sibling arcs share an order value. Reference links are skipped.
		/// It always returns "2"; findings go only into localErrorHash.
		/// </summary>
		public virtual string chkFRTAOrder(ExtendedLink el, List extendedLinks, TreeMap localErrorHash)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkfrtaorder, with ExtendedLink parameter, of ExtendedLinkValidator.");
			ArrayList roleArcs = new ArrayList();
			ArrayList roleLocators = new ArrayList();
			for (int i = 0; i < extendedLinks.size(); i++)
			{
				if (String.instancehelper_equals(((ExtendedLink)extendedLinks.get(i)).getRole(), el.getRole()))
				{
					roleArcs.addAll(((ExtendedLink)extendedLinks.get(i)).getArrArcs());
					roleLocators.addAll(((ExtendedLink)extendedLinks.get(i)).getArrLocators());
				}
			}
			string linkLocalName = el.getLocalName();
			if (!linkLocalName.Contains("referenceLink"))
			{
				// With exactly one pooled arc, a to-label carried by more than one locator is
				// reported, using that arc's order in the message.
				if (roleArcs.size() == 1)
				{
					int toLocatorCount = 0;
					for (int j = 0; j < roleLocators.size(); j++)
					{
						if (String.instancehelper_equals(((Locator)roleLocators.get(j)).getLabel(), ((Arcs)roleArcs.get(0)).getTo()))
						{
							toLocatorCount++;
						}
					}
					if (toLocatorCount > 1)
					{
						ErrorModel.addErrorCode("frta_extendedlink_1", localErrorHash, new StringBuilder().append("order = ").append(((Arcs)roleArcs.get(0)).getOrder()).append(" ")
							.append(((Arcs)roleArcs.get(0)).getTo())
							.append("!!")
							.append(el.getLinenumber())
							.toString());
					}
				}
				// Each non-prohibited arc starts a sibling group made of itself plus later
				// non-prohibited arcs with the same from and the same arcrole.
				for (int k = 0; k < roleArcs.size() - 1; k++)
				{
					if (String.instancehelper_equals(((Arcs)roleArcs.get(k)).getUse(), "prohibited"))
					{
						continue;
					}
					int sameOrderCount = 0;
					ArrayList siblingTargets = new ArrayList();
					ArrayList siblingOrders = new ArrayList();
					string arcRole = ((Arcs)roleArcs.get(k)).getArcRole();
					siblingTargets.add(((Arcs)roleArcs.get(k)).getTo());
					siblingOrders.add(((Arcs)roleArcs.get(k)).getOrder());
					for (int l = k + 1; l < roleArcs.size(); l++)
					{
						if (String.instancehelper_equals(((Arcs)roleArcs.get(k)).getFrom(), ((Arcs)roleArcs.get(l)).getFrom()) && !String.instancehelper_equals(((Arcs)roleArcs.get(l)).getUse(), "prohibited") && String.instancehelper_equals(arcRole, ((Arcs)roleArcs.get(l)).getArcRole()))
						{
							siblingTargets.add(((Arcs)roleArcs.get(l)).getTo());
							siblingOrders.add(((Arcs)roleArcs.get(l)).getOrder());
						}
					}
					if (siblingOrders.size() > 0)
					{
						for (int m = 0; m < siblingOrders.size() - 1; m++)
						{
							// An empty order is never used as the first value of a comparison, so
							// arcs without order are not reported against each other.
							if (String.instancehelper_equals((string)siblingOrders.get(m), ""))
							{
								continue;
							}
							string sameOrderTargets = (string)siblingTargets.get(m);
							for (int n = m + 1; n < siblingOrders.size(); n++)
							{
								// Example: siblings to X and Y both with order "1" give the detail
								// "order = 1 X;Y!!line".
								if (String.instancehelper_equals((string)siblingOrders.get(m), (string)siblingOrders.get(n)))
								{
									sameOrderTargets = new StringBuilder().append(sameOrderTargets).append(";").append((string)siblingTargets.get(n)).toString();
									sameOrderCount++;
								}
							}
							if (sameOrderCount > 0)
							{
								ErrorModel.addErrorCode("frta_extendedlink_1", localErrorHash, new StringBuilder().append("order = ").append((string)siblingOrders.get(m)).append(" ")
									.append(sameOrderTargets)
									.append("!!")
									.append(el.getLinenumber())
									.toString());
								// Reset after each report so the next order value in the group is
								// counted from zero.
								sameOrderCount = 0;
							}
						}
					}
				}
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chkFRTAOrder, with ExtendedLink parameter, of ExtendedLinkValidator.");
			roleArcs.clear();
			roleLocators.clear();
			return "2";
		}

		/// <summary>
		/// Returns 1 and reports frta_preferredlabel for the first pair of arcs in el with the same
		/// from/to key and the same preferred label. It returns 0 when no such pair exists.
		/// fileName is not read.
		/// </summary>
		public virtual int chkFRTAPrefferedLabel(ExtendedLink el, string fileName, TreeMap localErrorHash)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chkFRTAPrefferedLabel, with ExtendedLink parameter, of ExtendedLinkValidator.");
			for (int i = 0; i < el.getArrArcs().size() - 1; i++)
			{
				// The key is from and to joined with no separator, and pairs are compared only
				// within this one link.
				string fromTo = new StringBuilder().append(((Arcs)el.getArrArcs().get(i)).getFrom()).append(((Arcs)el.getArrArcs().get(i)).getTo()).toString();
				for (int j = i + 1; j < el.getArrArcs().size(); j++)
				{
					string otherFromTo = new StringBuilder().append(((Arcs)el.getArrArcs().get(j)).getFrom()).append(((Arcs)el.getArrArcs().get(j)).getTo()).toString();
					if (String.instancehelper_equals(fromTo, otherFromTo) && String.instancehelper_equals(((Arcs)el.getArrArcs().get(i)).getPreferedLabel(), ((Arcs)el.getArrArcs().get(j)).getPreferedLabel()))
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
		/// Returns 1 as soon as an extended link's local name has a prefix other than "link". Names
		/// without a colon are not checked, and a null link list gives 0.
		/// </summary>
		public virtual int chkFRTAExtendedTypeLabel(LinkbaseDocument txd)
		{
			ExtendedLinkValidatorLogger.log(Level.INFO, "Entering chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
			if (txd.getArrExtendedLink() != null)
			{
				for (int i = 0; i < txd.getArrExtendedLink().size(); i++)
				{
					string localName = ((ExtendedLink)txd.getArrExtendedLink().get(i)).getLocalName();
					// Example: "gen:link" has prefix "gen" and returns 1, while "link:labelLink"
					// passes.
					if (localName.Contains(":") && !String.instancehelper_equals(String.instancehelper_substring(localName, 0, String.instancehelper_indexOf(localName, ":")), "link"))
					{
						return 1;
					}
				}
			}
			ExtendedLinkValidatorLogger.log(Level.INFO, "Exiting chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when the role is empty or the literal text "NULL", and 0 for any other value.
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
		/// Returns 1 if any extended link in lobj has a local name different from extendedlink's.
		/// It returns 0 when all match or lobj has no links.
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
		/// Returns 0 when role starts with the base of the targetNamespace of a schema document
		/// whose isFlag() is false, and 1 otherwise, including when no such schema document exists.
		/// </summary>
		public virtual int chkUSGAAPExtendedLinkbase(string role)
		{
			SchemaDocument schemaDocument = null;
			// The loop keeps overwriting, so the last non-flagged schema document in DAO order is
			// the one used.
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
				int index = arrAttributeName.indexOf("targetNamespace");
				string namespaceUri = (string)schemaDocument.getRootObj().getArrAttributeValue().get(index);
				string namespaceBase;
				try
				{
					// Keeps the namespace up to the last character 47. If that character is
					// absent, lastIndexOf gives -1, substring throws, and the whole namespace is
					// used instead.
					namespaceBase = String.instancehelper_substring(namespaceUri, 0, String.instancehelper_lastIndexOf(namespaceUri, 47));
				}
				catch (System.Exception)
				{
					namespaceBase = namespaceUri;
				}
				if (String.instancehelper_startsWith(role, namespaceBase))
				{
					return 0;
				}
			}
			return 1;
		}

		/// <summary>
		/// Returns 1 when any locator label is repeated among this link's locators and resources,
		/// using chkLabelDuplicate; it returns 0 when there are no locators.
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
		/// Counts arcs in arcsList with the same from and to as arcs. If arcs is itself in the list
		/// it counts once, so 1 is returned only when another match exists.
		/// </summary>
		public virtual int chkUSGAAPDuplicateArcinExtendedLink(Arcs arcs, List arcsList)
		{
			int matchCount = 0;
			for (int i = 0; i < arcsList.size(); i++)
			{
				if (String.instancehelper_equals(arcs.getFrom(), ((Arcs)arcsList.get(i)).getFrom()) && String.instancehelper_equals(arcs.getTo(), ((Arcs)arcsList.get(i)).getTo()))
				{
					matchCount++;
				}
				if (matchCount > 1)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 only when, under the same parent, an arc with a preferred label ending in
		/// periodEndLabel points at the same concept as arcs.getTo(), and the parent's schema
		/// element has abstract "true". Every other path returns 1.
		/// </summary>
		public virtual int chkBestPracticeCondition2(Arcs arcs, List locatorList, List arcsList)
		{
			// The lookup uses indexOf with a Locator built from the to-label, so the match depends
			// on how Locator defines equality.
			int num = locatorList.indexOf(new Locator(arcs.getTo()));
			if (num != -1)
			{
				string href = ((Locator)locatorList.get(num)).getHref();
				HashSet conceptLabels = new HashSet();
				for (int i = 0; i < locatorList.size(); i++)
				{
					// Gathers the labels of all locators whose href equals this concept's href,
					// ignoring case, so arcs that reach the concept through another locator also
					// count.
					if (String.instancehelper_equalsIgnoreCase(href, ((Locator)locatorList.get(i)).getHref()))
					{
						conceptLabels.add(((Locator)locatorList.get(i)).getLabel());
					}
				}
				for (int j = 0; j < arcsList.size(); j++)
				{
					if (conceptLabels.contains(((Arcs)arcsList.get(j)).getTo()) && String.instancehelper_endsWith(((Arcs)arcsList.get(j)).getPreferedLabel(), "periodEndLabel") && String.instancehelper_equalsIgnoreCase(arcs.getFrom(), ((Arcs)arcsList.get(j)).getFrom()))
					{
						num = locatorList.indexOf(new Locator(arcs.getFrom()));
						if (num != -1)
						{
							href = ((Locator)locatorList.get(num)).getHref();
							for (int k = 0; k < localDAO.getArrSchemaDocument().size(); k++)
							{
								// The element id is the part of the href after the first character
								// 35; when that character is absent, indexOf gives -1 and the
								// whole href is used.
								num = ((SchemaDocument)localDAO.getArrSchemaDocument().get(k)).getArrXsdElement().indexOf(new XsdElement(String.instancehelper_substring(href, String.instancehelper_indexOf(href, 35) + 1)));
								if (num != -1)
								{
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
			// Also returned when the parent locator or its schema element cannot be found.
			return 1;
		}

		/// <summary>
		/// Returns 1 when a concept that is a non-abstract xbrli:item has facts and none of the
		/// contexts it checks carries dimension content. It returns 0 when such dimension content
		/// is found, when no fact exists, or when reading the instance document throws.
		/// </summary>
		public virtual int chkBestPracticeCondition5(string href)
		{
			string fragment = String.instancehelper_substring(href, String.instancehelper_indexOf(href, 35) + 1);
			int factFound = 0;
			for (int schemaIndex = 0; schemaIndex < localDAO.getArrSchemaDocument().size(); schemaIndex++)
			{
				int index = ((SchemaDocument)localDAO.getArrSchemaDocument().get(schemaIndex)).getArrXsdElement().indexOf(new XsdElement(fragment));
				if (index == -1)
				{
					continue;
				}
				XsdElement xsdElement = (XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().get(schemaIndex)).getArrXsdElement().get(index);
				// An abstract value of either "" or "false" counts as non-abstract.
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
						// Facts are matched by turning underscores into colons, so an id like
						// "abc_Sales" matches a fact named "abc:Sales".
						if (String.instancehelper_equals(String.instancehelper_replace(fragment, '_', ':'), ((InsElement)arrElement.get(i)).getLocalName()))
						{
							factFound = 1;
							string contextRef = ((InsElement)arrElement.get(i)).getContextRef();
							for (int j = 0; j < localDAO.getInstanceDocument().getArrContext().size(); j++)
							{
								if (String.instancehelper_equals(((Context)localDAO.getInstanceDocument().getArrContext().get(j)).getId(), contextRef))
								{
									Context context = (Context)localDAO.getInstanceDocument().getArrContext().get(j);
									// Checks dimension content under the entity and under the
									// segment; the first context with either returns 0 at once.
									if (context.getDimensiontextContent(context.getEntity()).size() > 0 || context.getDimensiontextContent(context.getSegm(), context.getEntity()).size() > 0)
									{
										return 0;
									}
								}
							}
						}
					}
				}
				// A fact found in any schema pass ends the search with 1 before later schema
				// documents are examined.
				if (factFound != 0)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when the facts for this link's monetary concepts, or for its shares concepts,
		/// use more than one distinct decimals value. It returns 0 otherwise or when there is no
		/// instance document.
		/// </summary>
		public virtual int chkBestpracticeCondition6(ExtendedLink extendedLink)
		{
			HashSet monetaryIds = new HashSet();
			HashSet sharesIds = new HashSet();
			for (int i = 0; i < extendedLink.getArrLocators().size(); i++)
			{
				string elementId = String.instancehelper_substring(((Locator)extendedLink.getArrLocators().get(i)).getHref(), String.instancehelper_indexOf(((Locator)extendedLink.getArrLocators().get(i)).getHref(), 35) + 1);
				for (int j = 0; j < localDAO.getArrSchemaDocument().size(); j++)
				{
					int index = ((SchemaDocument)localDAO.getArrSchemaDocument().get(j)).getArrXsdElement().indexOf(new XsdElement(elementId));
					if (index != -1)
					{
						XsdElement xsdElement = (XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().get(j)).getArrXsdElement().get(index);
						// Types are compared ignoring case, with or without the "xbrli:" prefix.
						// The continue stops a monetary element from also being tested as shares.
						if (String.instancehelper_equalsIgnoreCase(xsdElement.getType(), "xbrli:monetaryItemType") || String.instancehelper_equalsIgnoreCase(xsdElement.getType(), "monetaryItemType"))
						{
							monetaryIds.add(xsdElement.getId());
							continue;
						}
						if (String.instancehelper_equalsIgnoreCase(xsdElement.getType(), "xbrli:sharesItemType") || String.instancehelper_equalsIgnoreCase(xsdElement.getType(), "sharesItemType"))
						{
							sharesIds.add(xsdElement.getId());
						}
					}
				}
			}
			Iterator iterator = monetaryIds.iterator();
			HashSet decimalsValues = new HashSet();
			if (localDAO.getInstanceDocument() != null)
			{
				while (iterator.hasNext())
				{
					// Facts are looked up with an InsElement built from the schema element id, so
					// matching depends on InsElement equality, and only the first matching fact
					// per concept is used.
					int factIndex = localDAO.getInstanceDocument().getArrElement().indexOf(new InsElement((string)iterator.next()));
					if (factIndex != -1)
					{
						decimalsValues.add(((InsElement)localDAO.getInstanceDocument().getArrElement().get(factIndex)).getDecimals());
					}
				}
				// Example: monetary facts with decimals "-3" and "-6" make a set of two, so 1 is
				// returned before shares are checked.
				if (decimalsValues.size() > 1)
				{
					return 1;
				}
				iterator = sharesIds.iterator();
				decimalsValues = new HashSet();
				while (iterator.hasNext())
				{
					int factIndex = localDAO.getInstanceDocument().getArrElement().indexOf(new InsElement((string)iterator.next()));
					if (factIndex != -1)
					{
						decimalsValues.add(((InsElement)localDAO.getInstanceDocument().getArrElement().get(factIndex)).getDecimals());
					}
				}
				if (decimalsValues.size() > 1)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Sorts this link's concepts into shares, percent and per-share groups, then checks their
		/// label resources in every labelLink of every linkbase. Each mismatch adds bestPractice_10
		/// with the href and linenumber. It always returns 0.
		/// </summary>
		public virtual int chkBestPracticeCondition10(List locatorList, List arcsList, TreeMap localErrorHash, int linenumber)
		{
			ArrayList sharesHrefs = new ArrayList();
			ArrayList percentHrefs = new ArrayList();
			ArrayList perShareHrefs = new ArrayList();
			string preferredLabel = null;
			for (int num = 0; num < locatorList.size(); num++)
			{
				string elementId = String.instancehelper_substring(((Locator)locatorList.get(num)).getHref(), String.instancehelper_indexOf(((Locator)locatorList.get(num)).getHref(), 35) + 1);
				// Only locators found as an arc through an Arcs built from the label, with a
				// non-empty preferred label, are classified; matching depends on Arcs equality.
				int arcIndex = arcsList.indexOf(new Arcs(((Locator)locatorList.get(num)).getLabel()));
				if (arcIndex == -1 || String.instancehelper_equals(((Arcs)arcsList.get(arcIndex)).getPreferedLabel(), ""))
				{
					continue;
				}
				// Overwritten on each qualifying locator, so the label-role comparisons below all
				// use the preferred label of the last one.
				preferredLabel = ((Arcs)arcsList.get(arcIndex)).getPreferedLabel();
				for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
				{
					int index = ((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().indexOf(new XsdElement(elementId));
					if (index != -1)
					{
						string type = ((XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().get(index)).getType();
						if (String.instancehelper_equals(type, "xbrli:sharesItemType") || String.instancehelper_equals(type, "sharesItemType"))
						{
							sharesHrefs.add(((Locator)locatorList.get(num)).getHref());
						}
						else if (String.instancehelper_equals(type, "us-types:percentItemType") || String.instancehelper_equals(type, "percentItemType"))
						{
							percentHrefs.add(((Locator)locatorList.get(num)).getHref());
						}
						else if (String.instancehelper_equals(type, "us-types:perShareItemType") || String.instancehelper_equals(type, "perShareItemType"))
						{
							perShareHrefs.add(((Locator)locatorList.get(num)).getHref());
						}
					}
				}
			}
			for (int num = 0; num < percentHrefs.size(); num++)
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
						// Locators are looked up by href here, through a Locator built from the
						// href.
						int locatorIndex = extendedLink.getArrLocators().indexOf(new Locator((string)percentHrefs.get(num)));
						if (locatorIndex == -1)
						{
							continue;
						}
						string label = ((Locator)extendedLink.getArrLocators().get(locatorIndex)).getLabel();
						List labelList = getLabelList(label, extendedLink.getArrArcs());
						if (labelList == null)
						{
							continue;
						}
						for (int k = 0; k < labelList.size(); k++)
						{
							int resourceIndex = extendedLink.getArrResources().indexOf(new Resources((string)labelList.get(k)));
							// Only label resources linked from this concept's locator whose role
							// equals preferredLabel are tested.
							if (resourceIndex != -1 && String.instancehelper_equals(((Resources)extendedLink.getArrResources().get(resourceIndex)).getRole(), preferredLabel))
							{
								string textcontent = ((Resources)extendedLink.getArrResources().get(resourceIndex)).getTextcontent();
								// A percent label must contain "in hundredths"; each failing
								// resource adds its own entry.
								if (!textcontent.Contains("in hundredths"))
								{
									ErrorModel.addErrorCode("bestPractice_10", localErrorHash, new StringBuilder().append(String.valueOf((string)percentHrefs.get(num))).append("!!").append(linenumber).toString());
								}
							}
						}
					}
				}
			}
			// Shares labels are checked whenever there are shares concepts.
			if (sharesHrefs.size() > 0)
			{
				for (int num = 0; num < sharesHrefs.size(); num++)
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
							int locatorIndex = extendedLink.getArrLocators().indexOf(new Locator((string)sharesHrefs.get(num)));
							if (locatorIndex == -1)
							{
								continue;
							}
							string label = ((Locator)extendedLink.getArrLocators().get(locatorIndex)).getLabel();
							List labelList = getLabelList(label, extendedLink.getArrArcs());
							if (labelList == null)
							{
								continue;
							}
							for (int k = 0; k < labelList.size(); k++)
							{
								int resourceIndex = extendedLink.getArrResources().indexOf(new Resources((string)labelList.get(k)));
								if (resourceIndex != -1 && String.instancehelper_equals(((Resources)extendedLink.getArrResources().get(resourceIndex)).getRole(), preferredLabel))
								{
									string textcontent = ((Resources)extendedLink.getArrResources().get(resourceIndex)).getTextcontent();
									// A shares label must contain "in shares", found by a plain
									// case-sensitive substring test.
									if (!textcontent.Contains("in shares"))
									{
										ErrorModel.addErrorCode("bestPractice_10", localErrorHash, new StringBuilder().append(String.valueOf((string)sharesHrefs.get(num))).append("!!").append(linenumber).toString());
									}
								}
							}
						}
					}
				}
			}
			// Per-share labels are checked whenever there are per-share concepts.
			if (perShareHrefs.size() > 0)
			{
				for (int num = 0; num < perShareHrefs.size(); num++)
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
							int locatorIndex = extendedLink.getArrLocators().indexOf(new Locator((string)perShareHrefs.get(num)));
							if (locatorIndex == -1)
							{
								continue;
							}
							string label = ((Locator)extendedLink.getArrLocators().get(locatorIndex)).getLabel();
							List labelList = getLabelList(label, extendedLink.getArrArcs());
							if (labelList == null)
							{
								continue;
							}
							for (int k = 0; k < labelList.size(); k++)
							{
								int resourceIndex = extendedLink.getArrResources().indexOf(new Resources((string)labelList.get(k)));
								if (resourceIndex != -1 && String.instancehelper_equals(((Resources)extendedLink.getArrResources().get(resourceIndex)).getRole(), preferredLabel))
								{
									string textcontent = ((Resources)extendedLink.getArrResources().get(resourceIndex)).getTextcontent();
									// A per-share label must contain "in dollars per share".
									if (!textcontent.Contains("in dollars per share"))
									{
										ErrorModel.addErrorCode("bestPractice_10", localErrorHash, new StringBuilder().append(String.valueOf((string)perShareHrefs.get(num))).append("!!").append(linenumber).toString());
									}
								}
							}
						}
					}
				}
			}
			// The result does not depend on findings; callers must read localErrorHash for them.
			return 0;
		}
	}
}
