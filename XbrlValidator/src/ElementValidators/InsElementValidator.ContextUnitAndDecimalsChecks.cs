/*
 * Checks single XBRL facts against their instance document: whether the context period fits the
 * period type, whether the unit reference resolves and suits the concept's item type, and whether
 * the decimals or precision value is well formed. The int-returning checks give 0 on success and a
 * small positive code for each kind of failure. chkMeasure returns nothing and instead records
 * error codes in the TreeMap it is given, through ErrorModel.addErrorCode. All of them log through
 * the shared logger, and chkMeasure also reads the schema list and the CHKXBRL flag from localDAO
 * and the currency-code list from SharedDAO.
 */
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.dao;
using IKVM.Attributes;
using ikvm.@internal;
using System;
using System.Runtime.CompilerServices;
using java.util;
using org.apache.log4j;
namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : java.lang.Object
	{
		/// <summary>
		/// Returns 1 when the fact has no contextRef, 2 when the context period does not fit
		/// periodType (compared case-insensitively), and 0 otherwise. A duration with no start date
		/// but an end date gives 2. An instant with a start date gives 2. Any period with no end
		/// date also gives 2, whatever periodType is. An instant whose end date is "forever" gives
		/// 2 as well.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			50,
			101,
			101,
			106,
			96,
			117,
			101,
			101,
			106,
			226,
			70,
			98,
			112,
			107,
			37,
			101,
			107,
			116,
			107,
			37,
			101,
			107,
			127,
			55,
			98,
			112,
			107,
			37,
			101,
			107,
			116,
			107,
			37,
			101,
			107,
			127,
			50,
			162,
			112,
			107,
			127,
			55,
			130,
			129,
			194,
			102,
			101,
			101,
			106,
			162,
			101,
			101,
			106
		})]
		public virtual int chkContextRef(InsElement ins, InstanceDocument inobj, string periodType)
		{
			logger.log(Level.INFO, "Entering chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");
			if (ins.getContextRef().Equals(""))
			{
				logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
				return 1;
			}
			// Any exception while walking context and period, for example a missing context, is
			// also reported as code 2. The early return-2 paths write no exit log line.
			try
			{
				if (periodType.Equals("duration", StringComparison.OrdinalIgnoreCase) && (ins.getContext().getPeriod().getStartDate() == null || ins.getContext().getPeriod().getStartDate().Equals("")) && (ins.getContext().getPeriod().getEndDate() != null && !ins.getContext().getPeriod().getEndDate().Equals("")))
				{
					return 2;
				}
				// The && binds tighter than ||, so the test after || runs for every period type. A
				// null or empty end date returns 2 here even for "duration".
				if (periodType.Equals("instant", StringComparison.OrdinalIgnoreCase) && ins.getContext().getPeriod().getStartDate() != null && !ins.getContext().getPeriod().getStartDate().Equals("") || (ins.getContext().getPeriod().getEndDate() == null || ins.getContext().getPeriod().getEndDate().Equals("")))
				{
					return 2;
				}
				// The end date is known to be non-null at this point, because the test above
				// already returned on a null or empty end date.
				if (periodType.Equals("instant", StringComparison.OrdinalIgnoreCase) && ins.getContext().getPeriod().getEndDate().Equals("forever", StringComparison.OrdinalIgnoreCase))
				{
					return 2;
				}
			}
			catch (Exception)
			{
				return 2;
			}
			logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
			return 0;
		}
		
		/// <summary>
		/// Finds the fact's schema type, then checks the unit referenced by unitRef against that
		/// type. It writes error codes into localErrorHash and returns nothing. It matches the unit
		/// by id on its own, so an unresolved unitRef just produces no measure error here.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			108,
			106,
			106,
			108,
			107,
			96,
			102,
			103,
			103,
			127,
			3,
			183,
			99,
			105,
			96,
			104,
			123,
			104,
			127,
			5,
			229,
			60,
			240,
			72,
			127,
			3,
			237,
			78,
			127,
			1,
			104,
			116,
			119,
			110,
			101,
			101,
			106,
			127,
			6,
			63,
			6,
			234,
			70,
			99,
			99,
			118,
			168,
			127,
			23,
			115,
			131,
			101,
			101,
			234,
			55,
			249,
			80,
			118,
			104,
			127,
			23,
			127,
			17,
			99,
			127,
			23,
			127,
			17,
			227,
			58,
			247,
			73,
			110,
			101,
			101,
			234,
			70,
			127,
			5,
			127,
			28,
			63,
			6,
			197,
			125,
			127,
			28,
			63,
			6,
			229,
			7,
			248,
			160,
			66,
			101,
			101,
			138,
			127,
			1,
			104,
			116,
			119,
			110,
			127,
			6,
			63,
			6,
			202,
			110,
			127,
			6,
			63,
			6,
			229,
			55,
			253,
			84,
			112,
			104,
			116,
			119,
			126,
			127,
			6,
			63,
			6,
			202,
			126,
			127,
			6,
			63,
			6,
			197,
			110,
			255,
			24,
			50,
			253,
			87,
			127,
			1,
			104,
			116,
			151,
			159,
			52,
			112,
			127,
			6,
			63,
			6,
			229,
			57,
			253,
			84,
			127,
			1,
			96,
			104,
			116,
			151,
			127,
			20,
			191,
			29,
			116,
			159,
			3,
			112,
			127,
			6,
			63,
			6,
			229,
			52,
			253,
			87,
			112,
			96,
			104,
			116,
			151,
			127,
			20,
			191,
			29,
			116,
			145,
			112,
			127,
			6,
			63,
			6,
			229,
			69,
			114,
			127,
			20,
			191,
			29,
			116,
			145,
			112,
			127,
			6,
			63,
			6,
			229,
			38,
			248,
			103
		})]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/InsElement;Lcom/brarozo/xbrl/validator/dao/InstanceDocument;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void chkMeasure(InsElement ins, InstanceDocument inobj, TreeMap localErrorHash, TreeMap localErrorHashUSGAAP)
		{
			logger.log(Level.INFO, "Entering chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");
			List arrSchemaDocument = localDAO.getArrSchemaDocument();
			UnitValidator.ts();
			UnitValidator unitValidator = new UnitValidator();
			string elementType = "";
			// Drops the namespace prefix at the first colon before the schema lookup, so
			// "us-gaap:Revenues" is looked up as "Revenues".
			string value = ins.getLocalName();
			XsdElement xsdElement = new XsdElement();
			string elementName;
			if (value.Contains(":"))
			{
				elementName = value.Substring(value.IndexOf(':') + 1);
			}
			else
			{
				elementName = value;
			}
			xsdElement.setName(elementName);
			// Uses the element type from the first schema document whose element list contains the
			// name probe. If no schema has the element, elementType stays "".
			for (int i = 0; i < arrSchemaDocument.size(); i++)
			{
				int elementIndex = ((SchemaDocument)arrSchemaDocument.@get(i)).getArrXsdElement().indexOf(xsdElement);
				if (elementIndex != -1)
				{
					elementType = ((XsdElement)((SchemaDocument)arrSchemaDocument.@get(i)).getArrXsdElement().@get(elementIndex)).getType();
					break;
				}
			}
			// Types outside the xbrli namespace, including the empty string, are handed to
			// CommonElementValidator.chkType. The checks below match only on the suffix, so the
			// prefix of the result does not matter.
			if (!elementType.Contains("xbrli:"))
			{
				elementType = CommonElementValidator.chkType(elementType, localDAO);
			}
			// This monetary check is a separate if and runs only when the CHKXBRL flag is set. The
			// shares, perShare, percent/pure and integer checks below form one else-if chain.
			if (elementType.EndsWith(":monetaryItemType", StringComparison.Ordinal) && localDAO.isCHKXBRL())
			{
				for (int i = 0; i < inobj.getArrUnit().size(); i++)
				{
					Unit unit = (Unit)inobj.getArrUnit().@get(i);
					if (ins.getUnitRef().Equals(unit.getId()))
					{
						// A result of 1 from UnitValidator.chkMeasure is reported as xbrl_measure.
						// Each message puts the fact details before "!!" and the source line
						// number after it.
						if (unitValidator.chkMeasure(unit) == 1)
						{
							logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
							ErrorModel.addErrorCode("xbrl_measure", localErrorHash, string.Concat(new object[]
							{
								"id = ",
								ins.getId(),
								" Reportvalue = ",
								ins.getReportValue(),
								"!!",
								ins.getLinenumber()
							}));
						}
						else
						{
							int numeratorMatched = 0;
							int denominatorMatched = 0;
							// A single-measure unit passes when any numerator entry equals
							// "iso4217:" plus a listed currency code, or when chkCustomeMeasureTag
							// accepts the numerator. For example, with "USD" in the list, an entry
							// "iso4217:USD" matches. denominatorMatched stays 0 on this path.
							if (unit.getDivide().Equals(""))
							{
								for (int j = 0; j < SharedDAO.getArrCurrencyCode().size(); j++)
								{
									if (unit.getMeasureTxt1().contains("iso4217:" + (string)SharedDAO.getArrCurrencyCode().@get(j)) || this.chkCustomeMeasureTag(unit.getMeasureTxt1(), inobj))
									{
										numeratorMatched = 1;
										logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
									}
								}
							}
							else if (!unit.getDivide().Equals(""))
							{
								for (int j = 0; j < SharedDAO.getArrCurrencyCode().size(); j++)
								{
									// A divided unit also accepts the bare code without the
									// iso4217 prefix, and it tests numerator and denominator
									// separately for every currency code.
									if (unit.getMeasureTxt1().contains("iso4217:" + (string)SharedDAO.getArrCurrencyCode().@get(j)) || unit.getMeasureTxt1().contains((string)SharedDAO.getArrCurrencyCode().@get(j)) || this.chkCustomeMeasureTag(unit.getMeasureTxt1(), inobj))
									{
										numeratorMatched = 1;
									}
									if (unit.getMeasureTxt2().contains("iso4217:" + (string)SharedDAO.getArrCurrencyCode().@get(j)) || unit.getMeasureTxt2().contains((string)SharedDAO.getArrCurrencyCode().@get(j)) || this.chkCustomeMeasureTag(unit.getMeasureTxt2(), inobj))
									{
										denominatorMatched = 1;
									}
								}
							}
							if (numeratorMatched != 0 && denominatorMatched != 0)
							{
								logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
							}
							// A divided unit is reported only when neither side matched. If only
							// one side matched, no error is added.
							if (!unit.getDivide().Equals("") && numeratorMatched == 0 && denominatorMatched == 0)
							{
								ErrorModel.addErrorCode("xbrl_measure1", localErrorHash, string.Concat(new object[]
								{
									"unit = ",
									unit.getId(),
									" fact = ",
									ins.getLocalName(),
									" Reportvalue = ",
									ins.getReportValue(),
									"!!",
									ins.getLinenumber()
								}));
							}
							if (unit.getDivide().Equals("") && numeratorMatched == 0)
							{
								ErrorModel.addErrorCode("xbrl_measure1", localErrorHash, string.Concat(new object[]
								{
									"unit = ",
									unit.getId(),
									" fact = ",
									ins.getLocalName(),
									" Reportvalue = ",
									ins.getReportValue(),
									"!!",
									ins.getLinenumber()
								}));
							}
						}
					}
				}
				logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");
			}
			// For shares, a measure failure gives xbrl_measure2. Only when that check passes is
			// chkMeasureType consulted, and a failure there gives xbrl_measure3.
			if (elementType.EndsWith(":sharesItemType", StringComparison.Ordinal) && localDAO.isCHKXBRL())
			{
				for (int i = 0; i < inobj.getArrUnit().size(); i++)
				{
					Unit unit2 = (Unit)inobj.getArrUnit().@get(i);
					if (ins.getUnitRef().Equals(unit2.getId()))
					{
						if (unitValidator.chkMeasure(unit2) == 1)
						{
							ErrorModel.addErrorCode("xbrl_measure2", localErrorHash, string.Concat(new object[]
							{
								"id = ",
								ins.getId(),
								" Reportvalue = ",
								ins.getReportValue(),
								"!!",
								ins.getLinenumber()
							}));
						}
						else if (unitValidator.chkMeasureType(unit2) == 1)
						{
							ErrorModel.addErrorCode("xbrl_measure3", localErrorHash, string.Concat(new object[]
							{
								"id = ",
								ins.getId(),
								" Reportvalue = ",
								ins.getReportValue(),
								"!!",
								ins.getLinenumber()
							}));
						}
					}
				}
			}
			else if (elementType.EndsWith(":perShareItemType", StringComparison.Ordinal))
			{
				for (int i = 0; i < inobj.getArrUnit().size(); i++)
				{
					Unit unit3 = (Unit)inobj.getArrUnit().@get(i);
					if (ins.getUnitRef().Equals(unit3.getId()))
					{
						// Here the CHKXBRL flag is tested per error rather than for the whole
						// branch. The ISO check further down therefore runs and reports
						// xbrl_unit_iso even when the flag is off.
						if (unitValidator.chkMeasure(unit3) == 1 && localDAO.isCHKXBRL())
						{
							ErrorModel.addErrorCode("xbrl_measure2", localErrorHash, string.Concat(new object[]
							{
								"id = ",
								ins.getId(),
								" Reportvalue = ",
								ins.getReportValue(),
								"!!",
								ins.getLinenumber()
							}));
						}
						else if (unitValidator.chkMeasureType(unit3) == 1 && localDAO.isCHKXBRL())
						{
							ErrorModel.addErrorCode("xbrl_measure4", localErrorHash, string.Concat(new object[]
							{
								"id = ",
								ins.getId(),
								" Reportvalue = ",
								ins.getReportValue(),
								"!!",
								ins.getLinenumber()
							}));
						}
						if (unitValidator.chkMeasureISO(unit3) == 1)
						{
							// This message carries the unit's id and the unit's own line number,
							// not the fact's.
							ErrorModel.addErrorCode("xbrl_unit_iso", localErrorHash, unit3.getId() + "!!" + unit3.getLinenumber());
						}
					}
				}
			}
			else if (elementType.EndsWith(":percentItemType", StringComparison.Ordinal) || elementType.EndsWith(":pureItemType", StringComparison.Ordinal))
			{
				for (int i = 0; i < inobj.getArrUnit().size(); i++)
				{
					Unit unit4 = (Unit)inobj.getArrUnit().@get(i);
					if (ins.getUnitRef().Equals(unit4.getId()))
					{
						// The unit is accepted only when its first numerator measure is
						// "xbrli:pure" or "pure" and it has no denominator. get(0) on an empty
						// numerator list throws.
						if ((!((string)unit4.getMeasureTxt1().@get(0)).Equals("xbrli:pure") && !((string)unit4.getMeasureTxt1().@get(0)).Equals("pure")) || unit4.getMeasureTxt2().size() != 0)
						{
							if (localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_measure_pure", localErrorHash, string.Concat(new object[]
								{
									"fact = ",
									ins.getLocalName(),
									" Reportvalue = ",
									ins.getReportValue(),
									"!!",
									ins.getLinenumber()
								}));
							}
						}
					}
				}
			}
			else if (elementType.EndsWith(":integerItemType", StringComparison.Ordinal))
			{
				for (int i = 0; i < inobj.getArrUnit().size(); i++)
				{
					Unit unit6 = (Unit)inobj.getArrUnit().@get(i);
					if (ins.getUnitRef().Equals(unit6.getId()))
					{
						string numeratorMeasure;
						// Strips the prefix of the first numerator measure, so "iso4217:EUR"
						// becomes "EUR". The result is then matched exactly against the
						// currency-code list, and a match means an integer fact uses a currency
						// unit (xbrl_fact_8).
						if (((string)unit6.getMeasureTxt1().@get(0)).Contains(":"))
						{
							numeratorMeasure = ((string)unit6.getMeasureTxt1().@get(0)).Substring(((string)unit6.getMeasureTxt1().@get(0)).IndexOf(':') + 1);
						}
						else
						{
							numeratorMeasure = (string)unit6.getMeasureTxt1().@get(0);
						}
						if (SharedDAO.getArrCurrencyCode().contains(numeratorMeasure) && localDAO.isCHKXBRL())
						{
							ErrorModel.addErrorCode("xbrl_fact_8", localErrorHash, string.Concat(new object[]
							{
								"fact = ",
								ins.getLocalName(),
								" Reportvalue = ",
								ins.getReportValue(),
								"!!",
								ins.getLinenumber()
							}));
						}
						// The denominator is checked the same way, but only when it has at least
						// one measure.
						if (unit6.getMeasureTxt2().size() > 0)
						{
							string denominatorMeasure;
							if (((string)unit6.getMeasureTxt2().@get(0)).Contains(":"))
							{
								denominatorMeasure = ((string)unit6.getMeasureTxt2().@get(0)).Substring(((string)unit6.getMeasureTxt2().@get(0)).IndexOf(':') + 1);
							}
							else
							{
								denominatorMeasure = (string)unit6.getMeasureTxt2().@get(0);
							}
							if (SharedDAO.getArrCurrencyCode().contains(denominatorMeasure) && localDAO.isCHKXBRL())
							{
								ErrorModel.addErrorCode("xbrl_fact_8", localErrorHash, string.Concat(new object[]
								{
									"fact = ",
									ins.getLocalName(),
									" Reportvalue = ",
									ins.getReportValue(),
									"!!",
									ins.getLinenumber()
								}));
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns 1 for an empty unitRef, 2 when no unit in the instance has that id, and 0 on the
		/// first match.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161,
			32,
			106,
			106,
			98,
			117,
			101,
			101,
			106,
			162,
			135,
			127,
			7,
			98,
			229,
			60,
			242,
			72,
			102,
			101,
			101,
			106,
			130,
			101,
			101,
			106
		})]
		public virtual int chkUnitRef(InsElement ins, InstanceDocument inobj)
		{
			logger.log(Level.INFO, "Entering chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");
			int num = 0;
			if (ins.getUnitRef().Equals(""))
			{
				logger.log(Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
				return 1;
			}
			for (int i = 0; i < inobj.getArrUnit().size(); i++)
			{
				if (ins.getUnitRef().Equals(((Unit)inobj.getArrUnit().@get(i)).getId()))
				{
					num = 1;
					break;
				}
			}
			if (num == 0)
			{
				logger.log(Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");
				return 2;
			}
			logger.log(Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
			return 0;
		}
		
		/// <summary>
		/// Returns the first code that applies, in this order: 1 for empty decimals; 2 for a
		/// precision value, other than INF, containing "-" or "."; 3 for a decimals value, other
		/// than INF, containing "."; 4 or 5 when a decimal or precision attribute comes with
		/// xsi:nil; 0 otherwise. The attribute name is matched by substring, so "decimals" contains
		/// "decimal".
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161,
			63,
			116,
			117,
			106,
			106,
			130,
			127,
			27,
			127,
			43,
			106,
			106,
			130,
			127,
			64,
			130,
			127,
			80,
			98,
			127,
			80,
			98,
			116
		})]
		public virtual int chkDecimals(InsElement ins)
		{
			logger.log(Level.INFO, "Entering chkDecimals method,which takes InsElement as parameter, of InsElementValidator");
			if (ins.getDecimals().Equals(""))
			{
				logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 1");
				return 1;
			}
			if (ins.getDecimalsAttributeName().Contains("precision") && !ins.getDecimals().Equals("INF"))
			{
				if (ins.getDecimals().Contains("-") || ins.getDecimals().Contains("."))
				{
					logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 2");
					return 2;
				}
			}
			if (ins.getDecimalsAttributeName().Contains("decimal") && !ins.getDecimals().Equals("INF"))
			{
				string decimals = ins.getDecimals();
				if (decimals.Contains("."))
				{
					return 3;
				}
			}
			// Decimals is already known to be non-empty, so the middle test always passes. The
			// last test reduces to xsi:nil being non-empty, so any nil value, including "false",
			// returns 4.
			if (ins.getDecimalsAttributeName().Contains("decimal") && (!ins.getDecimals().Equals("") || ins.getDecimals() != null) && (ins.getXsiNil().Equals("true") || !ins.getXsiNil().Equals("")))
			{
				return 4;
			}
			// This is reached only when the name has no "decimal" part, because a name containing
			// "decimal" returned 4 above on the same nil condition.
			if (ins.getDecimalsAttributeName().Contains("precision") && (!ins.getDecimals().Equals("") || ins.getDecimals() != null) && (ins.getXsiNil().Equals("true") || !ins.getXsiNil().Equals("")))
			{
				return 5;
			}
			logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 0");
			return 0;
		}
		
		/// <summary>
		/// A variant check that returns 0 at once when xsi:nil is exactly "true". Otherwise it
		/// returns 1 unless a non-empty value comes from an attribute whose name contains
		/// "precision". Its log lines reuse the chkDecimals wording.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161,
			87,
			116,
			117,
			98,
			127,
			27,
			106,
			106,
			162,
			127,
			64,
			130,
			116
		})]
		public virtual int chkDecimalsFRIS(InsElement ins)
		{
			logger.log(Level.INFO, "Entering chkDecimals method,which takes InsElement as parameter, of InsElementValidator");
			if (ins.getXsiNil().Equals("true"))
			{
				return 0;
			}
			if (ins.getDecimals().Equals("") || !ins.getDecimalsAttributeName().Contains("precision"))
			{
				logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 1");
				return 1;
			}
			// This is reached only with a name containing "precision", so the check applies only
			// if the name contains "decimal" as well. In that case a non-INF value with "."
			// returns 3.
			if (ins.getDecimalsAttributeName().Contains("decimal") && !ins.getDecimals().Equals("INF"))
			{
				string decimals = ins.getDecimals();
				if (decimals.Contains("."))
				{
					return 3;
				}
			}
			logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 0");
			return 0;
		}
	}
}
