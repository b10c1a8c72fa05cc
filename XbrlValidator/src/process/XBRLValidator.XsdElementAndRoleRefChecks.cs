/*
 * Runs three validation passes over the parsed schema and linkbase documents and records failures
 * as error codes in the shared error detail. Every pass visits a document only if its flag is
 * clear or the DAO reports import mode. It then gets that document's error map from
 * ErrorModel.addFile, keyed by the HTML-escaped file name, and adds codes whose detail is usually
 * "identifier!!line number". Each pass catches Java exceptions at its outer level and prints them,
 * so one failure stops all later documents in that pass.
 */
using System;
using IKVM.Runtime;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

using com.brarozo.xbrl.validator;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
namespace com.brarozo.xbrl.validator.process
{
	public partial class XBRLValidator
	{
		/// <summary>
		/// Checks each named element of every schema document. It maps the numeric results of the
		/// XsdElementValidator checks onto error codes, so any other result adds nothing.
		/// </summary>
		public virtual void validateXsdElement()
		{
			XBRLValidator.XbrlValidatorLogger.log(Level.INFO, "Entering validateXsdElement method of XBRLValidator...");
			XsdElementValidator xsdElementValidator = new XsdElementValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.arrSchemaDocument.size(); i++)
				{
					int num;
					// Flagged documents are skipped unless import mode is on.
					if (((SchemaDocument)this.arrSchemaDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					TreeMap serr = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)this.arrSchemaDocument.get(i)).getFileName()), this.localErrorDetail);
					if (((SchemaDocument)this.arrSchemaDocument.get(i)).isRedefineFlag())
					{
						ErrorModel.addErrorCode("xbrl_redefine", serr, "");
					}
					List arrXsdElem = ((SchemaDocument)this.arrSchemaDocument.get(i)).getArrXsdElement();
					for (int j = 0; j < arrXsdElem.size(); j++)
					{
						// Elements with an empty name get no checks at all.
						if (!((XsdElement)arrXsdElem.get(j)).getName().Equals(""))
						{
							if (((XsdElement)arrXsdElem.get(j)).isSpace())
							{
								ErrorModel.addErrorCode("xbrl_type_space", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + "!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber());
							}
							// The three period-type results are exclusive: 1, 2 and 3 each give
							// their own code, and 0 or any other value gives none.
							num = xsdElementValidator.chkPeriodType((XsdElement)arrXsdElem.get(j));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_xsd_element_1", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
							}
							else
							{
								if (num == 2)
								{
									ErrorModel.addErrorCode("xbrl_xsd_element_2", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
								}
								else
								{
									if (num == 3)
									{
										ErrorModel.addErrorCode("xbrl_tuple_invalidPeriodType", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
									}
								}
							}
							// chkBalance runs twice, once per result it tests, so an element can
							// get at most one of xbrl_xsd_element_3 and _4 for a given result.
							num = xsdElementValidator.chkBalance((XsdElement)arrXsdElem.get(j));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_xsd_element_3", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
							}
							num = xsdElementValidator.chkBalance((XsdElement)arrXsdElem.get(j));
							if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_xsd_element_4", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
							}
							string text = ((XsdElement)arrXsdElem.get(j)).getSubstitutionGroup();
							// Arc and extended-link declarations skip the item-type check, but
							// only when group and type match as a pair. For example, group
							// "xl:arc" with type "xl:arcType" is skipped, while "xl:arc" with any
							// other type falls through to the checks below.
							if (!(text.Contains("xl:arc") && ((XsdElement)arrXsdElem.get(j)).getType().Equals("xl:arcType"))
								&& !(text.Contains("xl:extended") && ((XsdElement)arrXsdElem.get(j)).getType().Equals("xl:extendedType")))
							{
								// The standard item, tuple and dimension groups, or no group, are
								// checked on the element itself. Any other group is first resolved
								// to its base group, and that result is checked instead.
								if (text.Contains("xbrli:tuple") || text.Contains("xbrli:item") || text.Contains("xbrldt:hypercubeItem") || text.Contains("xbrldt:dimensionItem") || text.Equals(""))
								{
									if (xsdElementValidator.chkItemType((XsdElement)arrXsdElem.get(j)) == 1)
									{
										ErrorModel.addErrorCode("xbrl_xsd_element_5", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
									}
								}
								else
								{
									// This inner catch keeps a failed base-group lookup from
									// ending the whole pass. The tuple checks below still run for
									// this element.
									try
									{
										if (xsdElementValidator.chkItemType(xsdElementValidator.getBaseSubstitutiongroup(text)) == 1)
										{
											ErrorModel.addErrorCode("xbrl_xsd_element_5", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
										}
									}
									catch (Exception innerEx)
									{
										java.lang.Exception innerE = ByteCodeHelper.MapException<java.lang.Exception>(innerEx, ByteCodeHelper.MapFlags.NoRemapping);
										// A null mapping means the exception is not a
										// java.lang.Exception, so it is rethrown unchanged rather
										// than printed.
										if (innerE == null)
										{
											throw;
										}
										innerE.printStackTrace();
									}
								}
							}
							// Tuple declarations get attribute checks. A set ref-attribute-id flag
							// reports xbrl_xsd_element_6 without calling chkComplexAttr.
							if (text.Contains("xbrli:tuple"))
							{
								if (((XsdElement)arrXsdElem.get(j)).isRefAttrIdFlag())
								{
									ErrorModel.addErrorCode("xbrl_xsd_element_6", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
								}
								else
								{
									if (this.chkComplexAttr((XsdElement)arrXsdElem.get(j)) == 1)
									{
										ErrorModel.addErrorCode("xbrl_xsd_element_6", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
									}
									else
									{
										// chkComplexAttr is called again here, so a result of 2 is
										// read from a second call.
										if (this.chkComplexAttr((XsdElement)arrXsdElem.get(j)) == 2)
										{
											ErrorModel.addErrorCode("xbrl_tuple_invalidMixedAttribute", serr, java.lang.String.valueOf(((XsdElement)arrXsdElem.get(j)).getId()) + ("!!" + ((XsdElement)arrXsdElem.get(j)).getLinenumber()));
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Reaching this catch abandons every remaining schema document. A rethrow also
				// skips the exit log.
				java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log(Level.INFO, "Exiting validateXsdElement method of XBRLValidator.");
		}

		/// <summary>
		/// Reports linkbase ids that appear more than once, plus documents whose parent-reference
		/// flag is set.
		/// </summary>
		public virtual void validateLinkBaseId()
		{
			XBRLValidator.XbrlValidatorLogger.log(Level.INFO, "Entering validateLinkBaseId method of XBRLValidator...");
			try
			{
				for (int i = 0; i < this.arrLinkbaseDocument.size(); i++)
				{
					if (!((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).isFlag() || this.localDAO.isIMPORT())
					{
						TreeMap serr = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).getFileName()), this.localErrorDetail);
						// Each pair is compared once, with j after i, and the error goes to
						// document i with document j's line. For example, if documents 0, 1 and 2
						// all have id "a", document 0 gets two errors and document 1 gets one.
						// Later documents are compared even when their own flag would skip them.
						for (int j = i + 1; j < this.arrLinkbaseDocument.size(); j++)
						{
							// An empty id never counts as a duplicate.
							if (!((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).getId().Equals("") && ((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).getId().Equals(((LinkbaseDocument)this.arrLinkbaseDocument.get(j)).getId()))
							{
								ErrorModel.addErrorCode("xbrl_linkbase_id", serr, "linkbase file!!" + ((LinkbaseDocument)this.arrLinkbaseDocument.get(j)).getLinenumber());
							}
						}
						if (((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).isParentReferenceFlag())
						{
							ErrorModel.addErrorCode("xbrl_reference_parent", serr, "linkbase file");
						}
					}
				}
			}
			catch (Exception ex)
			{
				java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
		}

		/// <summary>
		/// Runs the RoleRefValidator checks on every roleRef of each eligible linkbase. A result of
		/// 1 means failure.
		/// </summary>
		public virtual void validateRoleRef()
		{
			XBRLValidator.XbrlValidatorLogger.log(Level.INFO, "Entering validateRoleRef method of XBRLValidator...");
			RoleRefValidator roleRefValidator = new RoleRefValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.arrLinkbaseDocument.size(); i++)
				{
					if (!((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).isFlag() || this.localDAO.isIMPORT())
					{
						TreeMap serr = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).getFileName()), this.localErrorDetail);
						ArrayList arrRoleRef = ((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).getArrRoleref();
						for (int j = 0; j < arrRoleRef.size(); j++)
						{
							// The xbrl_roleref_1 detail uses the local name. The href and role
							// checks use the role URI, and the primary-URI checks use the href.
							if (roleRefValidator.chkType((RoleRef)arrRoleRef.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_roleref_1", serr, java.lang.String.valueOf(((RoleRef)arrRoleRef.get(j)).getLocalName()) + ("!!" + ((RoleRef)arrRoleRef.get(j)).getLinenumber()));
							}
							if (roleRefValidator.chkHref((RoleRef)arrRoleRef.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_roleref_2", serr, java.lang.String.valueOf(((RoleRef)arrRoleRef.get(j)).getRoleURI()) + ("!!" + ((RoleRef)arrRoleRef.get(j)).getLinenumber()));
							}
							// xbrl_roleref_5 is only reported when the plain href check passed, so
							// the two codes never both appear for one roleRef.
							if (roleRefValidator.chkHref((RoleRef)arrRoleRef.get(j)) != 1 && roleRefValidator.chkHrefURI((RoleRef)arrRoleRef.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_roleref_5", serr, java.lang.String.valueOf(((RoleRef)arrRoleRef.get(j)).getRoleURI()) + ("!!" + ((RoleRef)arrRoleRef.get(j)).getLinenumber()));
							}
							if (roleRefValidator.chkRole((RoleRef)arrRoleRef.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_roleref_3", serr, java.lang.String.valueOf(((RoleRef)arrRoleRef.get(j)).getRoleURI()) + ("!!" + ((RoleRef)arrRoleRef.get(j)).getLinenumber()));
							}
							if (roleRefValidator.chkRoleURIPrimary((RoleRef)arrRoleRef.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_roleref_4", serr, java.lang.String.valueOf(((RoleRef)arrRoleRef.get(j)).getHref()) + ("!!" + ((RoleRef)arrRoleRef.get(j)).getLinenumber()));
							}
							// In the same way, xbrl_roleref_6 is only reported when xbrl_roleref_4
							// was not.
							if (roleRefValidator.chkRoleURIPrimary((RoleRef)arrRoleRef.get(j)) != 1 && roleRefValidator.chkRoleURI((RoleRef)arrRoleRef.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_roleref_6", serr, java.lang.String.valueOf(((RoleRef)arrRoleRef.get(j)).getHref()) + ("!!" + ((RoleRef)arrRoleRef.get(j)).getLinenumber()));
							}
							// This check receives the raw file name, not the HTML-escaped one used
							// as the error-map key.
							if (roleRefValidator.chkXBRLroleRef((RoleRef)arrRoleRef.get(j), ((LinkbaseDocument)this.arrLinkbaseDocument.get(i)).getFileName()) == 1)
							{
								ErrorModel.addErrorCode("xbrl_roleref_invalid", serr, java.lang.String.valueOf(((RoleRef)arrRoleRef.get(j)).getRoleURI()) + ("!!" + ((RoleRef)arrRoleRef.get(j)).getLinenumber()));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception here stops role checks for all remaining linkbases.
				java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log(Level.INFO, "Exiting validateRoleRef method of XBRLValidator.");
		}
	}
}
