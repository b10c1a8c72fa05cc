/*
 * Checks every fact of one instance document against the schemas held by the shared LocalDAO and
 * records each rule violation as an error code in the DAO's error tree. A caller builds the object
 * with the DAO and a list of InsElement facts, then runs it as a Runnable. run calls
 * startValidation, which hands the stored list to validateFact, and then sets the DAO's FRIS flag.
 * validateFact walks the facts once: it runs the FRIS checks when the DAO's FRIS switch is on and
 * the XBRL checks when its XBRL switch is on. Both passes strip the name prefix and search each
 * SchemaDocument's element list for the fact. Every finding is stored as the fact's name, "!!" and
 * its line number, under either the FRIS or the XBRL node for the instance file.
 */
using System;
namespace com.brarozo.xbrl.validator.process
{
	
	/// <summary>
	/// Holds one fact list. Everything else it needs comes from the LocalDAO, so the DAO must
	/// already hold the instance document, the schemas and the error tree when run is called.
	/// </summary>
	public class FactProcessor:System.Object, java.lang.Runnable
	{
		/// <summary>
		/// Set once by the static constructor, so the instance constructor already has a logger for
		/// its first log call.
		/// </summary>
		private static org.apache.log4j.Logger FactProcessorlogger;
		
		private com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
		private com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument;
		
		/// <summary>
		/// Error map for the FRIS error type, fetched from the DAO's error detail in the
		/// constructor. validateFact adds the instance file under it to get the node that FRIS
		/// findings go to.
		/// </summary>
		private java.util.HashMap localErrorDetail;
		
		/// <summary>
		/// Facts to check, supplied by the creator. startValidation passes exactly this list to
		/// validateFact, so facts outside it are never checked by this object.
		/// </summary>
		private java.util.List arrInsElement;
		
		private java.util.HashMap localErrorDetailFRIS;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void  startValidation()
		{
			FactProcessorlogger.log(org.apache.log4j.Level.INFO, "Entering startValidation method of FactProcessor.");
			
			// Without an instance document there is no file name to key the error tree, so
			// validation is skipped and nothing is recorded.
			if (instanceDocument != null)
			{
				validateFact(arrInsElement);
			}
			
			
			FactProcessorlogger.log(org.apache.log4j.Level.INFO, "Exiting startValidation method of FRISValidator.");
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void  validateFact(java.util.List arrInsElement)
		{
			FactProcessorlogger.log(org.apache.log4j.Level.INFO, "Entering validateItem method of FactProcessor...");
			
			// One validator serves every fact in the loop. It is given the same DAO, so its checks
			// see the same schemas and settings as this method.
			com.brarozo.xbrl.validator.ElementValidators.InsElementValidator insElementValidator = new com.brarozo.xbrl.validator.ElementValidators.InsElementValidator(localDAO);
			java.util.List arrSchemaDocument;
			java.util.TreeMap local_test_line2;
			int schemaIndex;
			System.String instanceType;
			com.brarozo.xbrl.validator.dao.XsdElement tempBean;
			System.String substitution;
			System.String periodType;
			System.String abst;
			System.String nillable;
			
			
			arrSchemaDocument = localDAO.getArrSchemaDocument();
			// File node under the FRIS error type. FRIS findings land here, and so do the iXBRL
			// enumeration and share-count findings further down. The file name is HTML-escaped
			// before use as a key, so a&b.xml is stored as a&amp;b.xml.
			local_test_line2 = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
			// Declared once for the whole loop. The XBRL pass resets substitution and instanceType
			// for each fact, while periodType, abst and nillable keep the last matched element's
			// values until a new match overwrites them.
			schemaIndex = - 1;
			instanceType = null;
			
			// One probe object is reused for every lookup, with only its name set before each
			// search. contains and indexOf decide a match through XsdElement's equality.
			tempBean = new com.brarozo.xbrl.validator.dao.XsdElement();
			substitution = null;
			periodType = null;
			abst = null;
			nillable = "";
			
			// File node under the XBRL error type, keyed by the same escaped file name. Most
			// XBRL-pass findings are recorded here.
			java.util.HashMap errorDetailXBRL = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
			java.util.TreeMap local_xbrl_Element = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), errorDetailXBRL);
			java.util.HashMap errorDetailMCA = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("MCA", localDAO.getErrorDetail());
			java.util.TreeMap local_mca_Element = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), errorDetailMCA);
			// One pass over the facts in list order. The FRIS and XBRL switches are independent,
			// so a fact can get both sets of checks, one, or none.
			for (int j = 0; j < arrInsElement.size(); j++)
			{
				if (localDAO.isCHKFRIS())
				{
					System.String localName = ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName();
					// Drops everything up to the first colon: "uk-gaap:Turnover" has the colon at
					// 7, so Substring(8) gives "Turnover". A name without a colon gives IndexOf
					// -1, so Substring(0) keeps the whole name.
					tempBean.setName(localName.Substring(localName.IndexOf(":") + 1));
					// Schemas are searched in list order and the first one holding an equal
					// element wins. Schemas with no elements are skipped.
					for (int index = 0; index < arrSchemaDocument.size(); index++)
					{
						if (((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().size() > 0)
						{
							schemaIndex = - 1;
							if (((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().contains(tempBean))
							{
								schemaIndex = ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().indexOf(tempBean);
								if (schemaIndex != - 1)
								{
									instanceType = ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().get(schemaIndex)).getType();
									// Types containing xbrli are kept as written. Any other type
									// is replaced by what chkType returns for it, and that result
									// is what the numeric test below examines.
									if (instanceType.Contains("xbrli"))
									{
										break;
									}
									instanceType = com.brarozo.xbrl.validator.ElementValidators.CommonElementValidator.chkType(instanceType, localDAO);
									break;
								}
							}
						}
					}
					// The FRIS decimals rule applies only to numeric types. A chkDecimalsFRIS
					// result of 1 records fris_2.8.11a, 3 records fris_2.8.11b, and any other
					// result records nothing.
					if (XBRLValidator.isNumeric(instanceType))
					{
						int decimalsFRIS = insElementValidator.chkDecimalsFRIS(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)));
						if (decimalsFRIS == 1)
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_2.8.11a", local_test_line2, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
						if (decimalsFRIS == 3)
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_2.8.11b", local_test_line2, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
					}
					// chkxsinil receives only the fact's xsi:nil value; a result of 1 records
					// fris_2.8.10.
					if (insElementValidator.chkxsinil(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getXsiNil()) == 1)
					{
					    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_2.8.10", local_test_line2, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
					}
					// The fact arrives with this flag already set. When it is true,
					// fris_invalidAttr is recorded under the FRIS node.
					if (((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).isInvalidAttrFlag() == true)
					{
					    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_invalidAttr", local_test_line2, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
					}
				}
				if (localDAO.isCHKXBRL())
				{
					System.String localName = ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName();
					System.String elementName = localName.Substring(localName.IndexOf(':') + 1);
					// The XBRL pass starts each fact with empty strings here. A fact that matches
					// no schema element therefore carries "" rather than null into the checks
					// below.
					substitution = "";
					instanceType = "";
					
					tempBean.setName(elementName);
					for (int index = 0; index < arrSchemaDocument.size(); index++)
					{
						if (((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().size() > 0)
						{
							schemaIndex = - 1;
							if (((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().contains(tempBean))
							{
								schemaIndex = ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().indexOf(tempBean);
								// The element found by equality must also carry exactly the
								// stripped name, case included, before its attributes are copied.
								// Otherwise the search moves on to the next schema.
								if (elementName.Equals(((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().get(schemaIndex)).getName()))
								{
									substitution = ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().get(schemaIndex)).getSubstitutionGroup();
									instanceType = ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().get(schemaIndex)).getType();
									periodType = ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().get(schemaIndex)).getPeriodType();
									abst = ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().get(schemaIndex)).getAbstrct();
									nillable = ((com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(index)).getArrXsdElement().get(schemaIndex)).getNillable();
									if (instanceType.Contains("xbrli"))
									{
										break;
									}
									
									// For iXBRL input, the raw type, before chkType, is compared
									// against eight type names, each accepted with or without the
									// uk-types: prefix. If checkEnumratedValue returns 1,
									// ixbrl_fact_valueInvalid is recorded. The message joins name,
									// "Value : " and the value with no space, for example
									// p:NameValue : X!!12.
									if (localDAO.isIxbrl())
									{
										if (instanceType.Equals("entityAccountsTypeItemType") || instanceType.Equals("reportPeriodItemType") || instanceType.Equals("entityFormItemType") || instanceType.Equals("fixedItemType") || instanceType.Equals("uk-types:entityAccountsTypeItemType") || instanceType.Equals("uk-types:reportPeriodItemType") || instanceType.Equals("uk-types:entityFormItemType") || instanceType.Equals("uk-types:fixedItemType"))
										{
											if (insElementValidator.checkEnumratedValue(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue(), instanceType) == 1)
											{
											    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("ixbrl_fact_valueInvalid", local_test_line2, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("Value : ").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
											}
										}
									}
									instanceType = com.brarozo.xbrl.validator.ElementValidators.CommonElementValidator.chkType(instanceType, localDAO);
									break;
								}
							}
						}
					}
					
					
					// schemaIndex stays -1 when no schema held an equal element.
					// xbrl_fact_notdefine is then recorded, and continue skips every later check
					// for this fact.
					if (schemaIndex == - 1)
					{
					    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_notdefine", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						continue;
					}
					// An element declared abstract "true" is reported as xbrl_fact_abstract, but
					// the fact still goes through all the remaining checks.
					if (abst.Equals("true"))
					{
					    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_abstract", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
					}
					// chkContextRef receives the fact, the instance document and the element's
					// period type. Its result is read by the item and tuple branches just below,
					// and test is later reused for the unit check.
					int test = insElementValidator.chkContextRef(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)), instanceDocument, periodType);
					
					// For items, context result 1 records xbrl_fact_1 and 2 records xbrl_fact_2.
					// For tuples, result 2 or 0 records xbrl_fact_3. Any other substitution group
					// skips both branches.
					if (substitution.Equals("item") || substitution.Equals("xbrli:item"))
					{
						if (test == 1)
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_1", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
						else if (test == 2)
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_2", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
					}
					else if (substitution.Equals("tuple") || substitution.Equals("xbrli:tuple"))
					{
						if (test == 2 || test == 0)
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_3", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
					}
					// Only the exact type xbrli:QNameItemType gets this check. xbrli types bypass
					// chkType, so the raw name is still in instanceType. A false from
					// chkValuePrefix records xbrl_QNamed_FactValue.
					if (instanceType.Equals("xbrli:QNameItemType"))
					{
						if (!insElementValidator.chkValuePrefix(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)), instanceDocument))
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_QNamed_FactValue", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
					}
					
					//Check element value is MCA based factvalue
					com.brarozo.xbrl.validator.dao.InsElement objMCAInsElement = insElementValidator.chkMeasureBasedElementValue(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)), localDAO.getArrLinkbaseDocument(), instanceDocument, arrSchemaDocument);
					
					// A non-null result is a second fact that the measure check pairs with this
					// one. Their units are looked up only when the two unitRef ids differ. When
					// the ids are equal, both units stay null and no comparison is made.
					if (objMCAInsElement != null)
					{
						com.brarozo.xbrl.validator.dao.Unit objMCAUnit = null, objInsUnit = null;
						//Check facts MCA unitRef both are same or not
						if (!objMCAInsElement.getUnitRef().Equals(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getUnitRef()))
						{
							// Scans the document's units by exact id until both referenced units
							// are found. If either id has no unit, that reference stays null and
							// the comparison below is skipped.
							java.util.List arrUnit = instanceDocument.getArrUnit();
							
							//if not same then get both unit and check
							for (int unitCount = 0; unitCount < arrUnit.size(); unitCount++)
							{
								if (((com.brarozo.xbrl.validator.dao.Unit) arrUnit.get(unitCount)).getId().Equals(objMCAInsElement.getUnitRef()))
								{
									objMCAUnit = (com.brarozo.xbrl.validator.dao.Unit) arrUnit.get(unitCount);
								}
								else if (((com.brarozo.xbrl.validator.dao.Unit) arrUnit.get(unitCount)).getId().Equals(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getUnitRef()))
								{
									objInsUnit = (com.brarozo.xbrl.validator.dao.Unit) arrUnit.get(unitCount);
								}
								if (objMCAUnit != null && objInsUnit != null)
								{
									break;
								}
							}
						}
						//If facuts MCA unit are not same then check has same essence-alias or not
						if (objMCAUnit != null && objInsUnit != null && (!objMCAUnit.getMeasureTxt1().containsAll(objInsUnit.getMeasureTxt1()) || objMCAUnit.getMeasureTxt1().size() != objInsUnit.getMeasureTxt1().size() || !objMCAUnit.getMeasureTxt2().containsAll(objInsUnit.getMeasureTxt2()) || objMCAUnit.getMeasureTxt2().size() != objInsUnit.getMeasureTxt2().size()))
						{
						    // Reached when the two units' measure lists differ. For MeasureTxt1
						    // and for MeasureTxt2, the lists must be the same size and the first
						    // must contain every entry of the second. So [a, b] against [b, a]
						    // passes, while [a] against [a, b] or [a] against [c] records
						    // xbrl_measure_essence_alias.
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_measure_essence_alias", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
					}
					// From here on, test holds the unit check result instead of the context
					// result.
					test = insElementValidator.chkUnitRef(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)), instanceDocument);
					// decimalTest stays -1 unless the decimals check runs. numericItem tells the
					// rule after this block whether the numeric branch already handled the unit
					// result.
					int decimalTest = - 1;
					bool numericItem = false;
					
					if (substitution.Equals("item") || substitution.Equals("xbrli:item"))
					{
						// A numeric item is one whose non-empty type, after chkType, passes
						// isNumeric. Tuples and non-numeric items fall through to the unit rule
						// further down.
						if (instanceType != null && !instanceType.Equals("") && XBRLValidator.isNumeric(instanceType))
						{
							numericItem = true;
							
							// Records xbrl_2.1_4.6.3 in two cases. The first is when the precision
							// flag is off and a decimals attribute name is present. The second is
							// when the precision flag is on and the fact is nil.
							if (!((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).isPrecisionflag() && ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getDecimalsAttributeName() != null)
							{
							    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_2.1_4.6.3", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
							}
							else if (((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).isPrecisionflag() && ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getXsiNil().Equals("true"))
							{
							    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_2.1_4.6.3", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
							}

                            // For numeric items, unit result 1 records xbrl_fact_4 and 2 records
                            // xbrl_fact_5.
                            if (test == 1)
							{
							    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_4", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
							}
							else if (test == 2)
							{
							    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_5", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
							}
							// Nil facts skip the decimals check. Results 1, 2 and 3 record
							// xbrl_fact_6, xbrl_fact_7 and xbrl_fact_10. Results 4 and 5 record
							// xbrl_Pricision_Nil_3 and xbrl_Pricision_Nil_2. Any other result
							// records nothing.
							if (!((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getXsiNil().Equals("true"))
							{
								decimalTest = insElementValidator.chkDecimals(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)));
								if (decimalTest == 1)
								{
								    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_6", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
								}
								else if (decimalTest == 2)
								{
								    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_7", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
								}
								else if (decimalTest == 3)
								{
								    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_10", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
								}
								else if (decimalTest == 4)
								{
								    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_Pricision_Nil_3", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
								}
								else if (decimalTest == 5)
								{
								    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_Pricision_Nil_2", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
								}
							}
						}
					}
					// Every fact outside the numeric branch, tuples included, gets xbrl_fact_8
					// when the unit check returns 2 or 0.
					if (!numericItem && (test == 2 || test == 0))
					{
					    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_fact_8", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
					}
					// A value is required unless the fact is nil or its element is declared
					// nillable "true". A null or empty value records xbrl_reportvalue_blank, and
					// continue skips the type-specific value checks.
					if (!((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getXsiNil().Equals("true") && !nillable.Equals("true"))
					{
						if (((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue() == null || ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue().Equals(""))
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_reportvalue_blank", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
							continue;
						}
					}
					if (XBRLValidator.isNumeric(instanceType))
					{
						try
						{
							// Share counts may carry only zero digits after the first dot.
							// "100.00" parses "00" as 0 and passes, while "100.5" parses 5 and is
							// recorded under the FRIS node. A value without a dot is never parsed.
							if (instanceType.Equals("xbrli:sharesItemType") || instanceType.Equals("sharesItemType"))
							{
								if (((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue().Contains(".") && java.lang.Integer.parseInt(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue().Substring(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue().IndexOf(".") + 1)) > 0)
								{
								    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_reportvalue_share", local_test_line2, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
								}
							}
						}
						catch (System.Exception)
						{
						    // Any exception in the share test records the same share error. For
						    // example, "1.5x" cannot be parsed as an int, and "1.99999999999"
						    // overflows an int.
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_reportvalue_share", local_test_line2, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
					}
					// Non-nil date facts must be exactly four digits, dash, two digits, dash, two
					// digits. \z forbids anything after them, even a trailing newline.
					// Single-digit months or days and time parts fail.
					if (instanceType.EndsWith(":dateItemType") && !((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getXsiNil().Equals("true"))
					{
						if (!System.Text.RegularExpressions.Regex.IsMatch(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue(), "^[0-9]{4}-[0-9]{2}-[0-9]{2}\\z"))
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_reportvalue_date", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
					}
					else if (instanceType.EndsWith(":booleanItemType"))
					{
						// Only the exact lowercase strings true and false pass, so values such as
						// 1 or TRUE record xbrl_reportvalue_boolean.
						if (!((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue().Equals("true") && !((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getReportValue().Equals("false"))
						{
						    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_reportvalue_boolean", local_xbrl_Element, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLocalName()).append("!!").append(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(j)).getLinenumber()).toString());
						}
					}
				}
			}
			
			
			FactProcessorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateItem method of FactProcessor.");
		}
		static FactProcessor()
		{
			// Runs before any instance exists, so every log call in the constructor and methods
			// has a logger.
			FactProcessorlogger = org.apache.log4j.Logger.getLogger(typeof(com.brarozo.xbrl.validator.process.FactProcessor));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FactProcessor(com.brarozo.xbrl.validator.dao.LocalDAO localDAO, java.util.List arrInsElement):base()
		{
			this.localDAO = localDAO;
			FactProcessorlogger.log(org.apache.log4j.Level.INFO, "Entering Constructor method for FactProcessor");
			// The instance document is taken from the DAO at construction. A DAO that gets its
			// document later does not affect this object, and startValidation sees null.
			instanceDocument = localDAO.getInstanceDocument();
			// Fetches the FRIS error map from the DAO's shared error detail. validateFact adds the
			// file node under it.
			localErrorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("FRIS", localDAO.getErrorDetail());
			this.arrInsElement = arrInsElement;
			FactProcessorlogger.log(org.apache.log4j.Level.INFO, "Exiting Constructor method for FactProcessor");
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void  run()
		{
			FactProcessorlogger.log(org.apache.log4j.Level.INFO, "Entering Run method of FactProcessor.");
			// Start and end are printed as whole seconds since the epoch, because
			// currentTimeMillis is divided by 1000.
			java.lang.System.@out.println(new java.lang.StringBuilder().append("FactProcessor Validation start: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
			startValidation();
			// The DAO's FRIS flag is set only after startValidation returns. An exception thrown
			// during validation leaves it unset.
			localDAO.setFris(true);
			java.lang.System.@out.println(new java.lang.StringBuilder().append("FactProcessor Validation end: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
			FactProcessorlogger.log(org.apache.log4j.Level.INFO, "Entering Run method of FactProcessor.");
		}
	}
}
