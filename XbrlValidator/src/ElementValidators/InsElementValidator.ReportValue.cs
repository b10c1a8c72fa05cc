/*
 * Checks one XBRL calculation total by summing the weighted values of its child facts found in the
 * instance document and comparing that sum with the parent's reported value, each rounded by its
 * decimals. Each child row is a string of the form name~weight$extendedLink#flag, and its parts
 * are cut out by the positions of those marks. A mismatch is recorded in the first error map, and
 * also in the second map for certain extended links chosen by the document's balance sheet, income
 * statement and cash flow type facts. A duplicate child fact ends the check with no error, and a
 * number that fails to parse is reported from the catch block.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using System;
	using java.math;
	using java.text;
	using java.util;
	using dao;
	using datamodel;
	using org.apache.log4j;
	
	
	public partial class InsElementValidator : java.lang.Object
	{
		/// <summary>
		/// The result goes only into the two error maps. reportValue is the parent's value, and
		/// insElement supplies its context, unit, decimals and line number.
		/// </summary>
		public virtual void validateReportValue(TreeMap localErrorHash, TreeMap localErrorHashMCA, string element, string contextRef, double reportValue, ArrayList childElement, InsElement insElement)
		{
			logger.log(Level.INFO, "Entering validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator.");
			InstanceDocument instanceDoc = localDAO.getInstanceDocument();
			UnitValidator unitValidate = new UnitValidator();
			int duplicateFlag = 0;
			string typeOfBalanceSheet = null;
			string typeOfIncomeStatement = null;
			string typeOfCashFlowStatement = null;
			string roundingLevel = "INF";
			double calculatedValue = 0;
			int calculationFlag = 0;
			ContextValidator localContextValidator = new ContextValidator();
			// Formats the totals in messages with no grouping and up to 31 fraction digits,
			// dropping trailing zeros.
			DecimalFormat decFormatter = new DecimalFormat("#.###############################");
			ArrayList arrElements = new ArrayList();
			ArrayList arrayDoubleVal = new ArrayList();
			arrElements.addAll(instanceDoc.getArrElement());
			// One probe element is reused for all three lookups. contains and indexOf return
			// whichever element InsElement's equality treats as equal to a probe carrying only
			// this local name, and the first such match supplies the value.
			InsElement element_TypeOfBalanceSheet = new InsElement();
			element_TypeOfBalanceSheet.setLocalName("in-ca:TypeOfBalanceSheet");
			if (arrElements.contains(element_TypeOfBalanceSheet))
			{
				typeOfBalanceSheet = ((InsElement) arrElements.get(arrElements.indexOf(element_TypeOfBalanceSheet))).getReportValue();
			}
			element_TypeOfBalanceSheet.setLocalName("in-ca:TypeOfIncomeStatement");
			if (arrElements.contains(element_TypeOfBalanceSheet))
			{
				typeOfIncomeStatement = ((InsElement) arrElements.get(arrElements.indexOf(element_TypeOfBalanceSheet))).getReportValue();
			}
			element_TypeOfBalanceSheet.setLocalName("in-ca:TypeOfCashFlowStatement");
			if (arrElements.contains(element_TypeOfBalanceSheet))
			{
				typeOfCashFlowStatement = ((InsElement) arrElements.get(arrElements.indexOf(element_TypeOfBalanceSheet))).getReportValue();
			}
			try
			{
				for (int index = 0; index < childElement.size(); index++)
				{
					string childRow = (string) childElement.get(index);
					// For the row "Revenue~-1$SomeLink#1", the name is "Revenue" and the weight is
					// the text between '~' and '$', which parses to -1.
					string childName = childRow.Substring(0, childRow.IndexOf('~'));
					double weight = java.lang.Double.parseDouble(childRow.Substring(childRow.IndexOf('~') + 1, childRow.IndexOf('$') - childRow.IndexOf('~') - 1));
					for (int j = 0; j < arrElements.size(); j++)
					{
						InsElement current = (InsElement) arrElements.get(j);
						string localName = current.getLocalName();
						// A child matches on its full name or on the local name after the prefix.
						if (childName.Equals(localName) || childName.Equals(localName.Substring(localName.IndexOf(':') + 1)))
						{
							// A candidate counts only if its context and unit equal the parent's
							// and its value is not empty.
							if (localContextValidator.chkContextSEqual(current.getContextRef(), insElement.getContextRef(), instanceDoc) && unitValidate.chkUnitSEqual(current.getUnitRef(), insElement.getUnitRef(), instanceDoc) && !current.getReportValue().Equals(""))
							{
								// A duplicate child fact stops the whole scan, and duplicateFlag
								// then skips the comparison below, so no error is raised for this
								// parent.
								if (chkduplicate_item(current, localDAO.getInstanceDocument()) == 1)
								{
									duplicateFlag = 1;
									break;
								}
								// Only rows whose text after '#' is "1" are summed. Other rows are
								// passed over, and the inner loop goes on to check later elements.
								if (childRow.Substring(childRow.IndexOf('#') + 1).Equals("1"))
								{
									arrayDoubleVal.add(java.lang.Double.valueOf(java.lang.Double.parseDouble(current.getReportValue()) * weight));
									if (!current.getDecimals().Equals("INF"))
									{
										// For decimals -3 the factor is 10^3 = 1000. It is used
										// only by the negative-decimals branch.
										int roundingFactor = (int) java.lang.Math.pow(10d, java.lang.Math.abs(java.lang.Integer.parseInt(current.getDecimals())));
										if (!current.getDecimals().Equals("INF") && java.lang.Integer.parseInt(current.getDecimals()) >= 0)
										{
											double childValue = java.lang.Double.parseDouble(current.getReportValue()) * weight;
											// The child value is rounded half-down at its own
											// decimals, so 10.125 with decimals 2 gives 10.12, and
											// is then added to the running total through
											// BigDecimal.
											BigDecimal roundedValue = new BigDecimal(java.lang.Double.toString(childValue)).setScale(java.lang.Integer.parseInt(current.getDecimals()), RoundingMode.HALF_DOWN);
											roundedValue = roundedValue.add(new BigDecimal(calculatedValue));
											calculatedValue = java.lang.Double.parseDouble(roundedValue.toPlainString());
										}
										else if (!current.getDecimals().Equals("INF") && java.lang.Integer.parseInt(current.getDecimals()) < 0)
										{
											double childValue = java.lang.Double.parseDouble(current.getReportValue()) * weight;
											// Rounds to the nearest multiple of the factor, so
											// 12345.6 with decimals -3 gives round(12.3456) * 1000
											// = 12000.
											calculatedValue = calculatedValue + java.lang.Math.round(childValue / roundingFactor) * roundingFactor;
										}
									}
									else
									{
										double childValue = java.lang.Double.parseDouble(current.getReportValue()) * weight;
										BigDecimal exactValue = new BigDecimal(java.lang.Double.toString(childValue));
										exactValue = exactValue.add(new BigDecimal(calculatedValue));
										calculatedValue = java.lang.Double.parseDouble(exactValue.toPlainString());
									}
									// At least one summed child is needed before a mismatch can be
									// reported. Only the first qualifying element per row is
									// summed.
									calculationFlag = 1;
									break;
								}
							}
						}
					}
					if (duplicateFlag != 0)
					{
						break;
					}
				}
				ArrayList childElementNames = new ArrayList();
				if (!insElement.getDecimals().Equals("INF", StringComparison.OrdinalIgnoreCase) && !insElement.getDecimals().Equals("", StringComparison.OrdinalIgnoreCase))
				{
					if (roundingLevel.Equals("INF"))
					{
						roundingLevel = insElement.getDecimals();
					}
					else if (java.lang.Integer.parseInt(roundingLevel) > java.lang.Integer.parseInt(insElement.getDecimals()))
					{
						roundingLevel = insElement.getDecimals();
					}
				}
				// The unrounded value is kept so that the error message can show the value as
				// given in the instance.
				double originalReportValue = reportValue;
				// An empty or non-numeric decimals value makes parseInt throw
				// NumberFormatException, which the catch block below handles.
				if (!insElement.getDecimals().Equals("INF") && java.lang.Integer.parseInt(insElement.getDecimals()) >= 0)
				{
					// The parent rounds half-up, unlike the children, so 10.125 with decimals 2
					// gives 10.13.
					reportValue = java.lang.Double.parseDouble(new BigDecimal(java.lang.Double.toString(reportValue)).setScale(java.lang.Integer.parseInt(insElement.getDecimals()), RoundingMode.HALF_UP).toPlainString());
				}
				else if (!insElement.getDecimals().Equals("INF") && java.lang.Integer.parseInt(insElement.getDecimals()) < 0)
				{
					int roundingFactor = (int) java.lang.Math.pow(10d, java.lang.Math.abs(java.lang.Integer.parseInt(insElement.getDecimals())));
					reportValue = java.lang.Math.round(reportValue / roundingFactor) * roundingFactor;
				}
				if (duplicateFlag == 0)
				{
					string reportValueText = java.lang.Double.toString(reportValue);
					// The sum is rounded to a scale equal to the number of characters after the '.'
					// to the end of the rounded total's text, not counting the '.' itself. For
					// example, 1234.5 gives "1234.5", so the scale is 6 - 4 - 1 = 1.
					double roundedCalculatedValue = java.lang.Double.parseDouble(new BigDecimal(calculatedValue).setScale(reportValueText.Length - reportValueText.IndexOf('.') - 1, RoundingMode.HALF_UP).toPlainString());
					// The doubles are compared exactly. If no child was summed or there are no
					// child rows, nothing is reported.
					if (reportValue != roundedCalculatedValue && calculationFlag != 0 && childElement.size() > 0)
					{
						reportValue = originalReportValue;
						for (int k = 0; k < childElement.size(); k++)
						{
							string childRow = (string) childElement.get(k);
							childElementNames.add(childRow.Substring(0, childRow.IndexOf('~')));
						}
						string firstChild = (string) childElement.get(0);
						// The extended link is the text between '$' and '#' of the first child
						// row.
						string extendedLink = firstChild.Substring(firstChild.IndexOf('$') + 1, firstChild.IndexOf('#') - firstChild.IndexOf('$') - 1);
						logger.log(Level.INFO, "Exiting validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator, report error");
						// The message lists the parent's local name, the child names, the context,
						// the link, the computed sum and the instance value, and ends with "!!"
						// and the parent's line number.
						ErrorModel.addErrorCode("xbrl_reportvalue", localErrorHash, new java.lang.StringBuilder().append("element name = ").append(element.Substring(element.IndexOf(':') + 1)).append(" child element = ").append(childElementNames).append(" contextRef = ").append(contextRef).append(" extendedLink = ").append(firstChild.Substring(firstChild.IndexOf('$') + 1, firstChild.IndexOf('#') - firstChild.IndexOf('$') - 1)).append(" actual value = ").append(decFormatter.format(calculatedValue)).append(" report value in instance = ").append(decFormatter.format(reportValue)).append("!!").append(insElement.getLinenumber()).toString());
						// The mismatch also goes to the second map if the link is one of the two
						// quarterly clause 41 links, or if a statement type fact selects one
						// format and the link ends with the name of the opposite format.
						bool reportToMca =
							extendedLink.EndsWith("QuarterlyFormatClause41Main", StringComparison.Ordinal)
							|| extendedLink.EndsWith("QuarterlyFormatClause41Alternative", StringComparison.Ordinal)
							|| (typeOfBalanceSheet != null && typeOfBalanceSheet.Equals("Total assets and liabilities [Horizontal Format]") && extendedLink.EndsWith("SourcesAndApplicationOfFunds", StringComparison.Ordinal))
							|| (typeOfIncomeStatement != null && typeOfIncomeStatement.Equals("Main") && extendedLink.EndsWith("IncomeStatementAlternative", StringComparison.Ordinal))
							|| (typeOfCashFlowStatement != null && typeOfCashFlowStatement.Equals("Direct Method") && extendedLink.EndsWith("StatementOfCashFlowsIndirectMethod", StringComparison.Ordinal))
							|| (typeOfBalanceSheet != null && typeOfBalanceSheet.Equals("Sources and Application of Funds [Vertical Format]") && extendedLink.EndsWith("TotalAssetsLiabilities", StringComparison.Ordinal))
							|| (typeOfIncomeStatement != null && typeOfIncomeStatement.Equals("Alternative") && extendedLink.EndsWith("IncomeStatementMain", StringComparison.Ordinal))
							|| (typeOfCashFlowStatement != null && typeOfCashFlowStatement.Equals("Indirect Method") && extendedLink.EndsWith("StatementOfCashFlowsDirectMethod", StringComparison.Ordinal));
						if (reportToMca)
						{
							ErrorModel.addErrorCode("mca_reportvalue", localErrorHashMCA, new java.lang.StringBuilder().append("element name = ").append(element.Substring(element.IndexOf(':') + 1)).append(" child element = ").append(childElementNames).append(" contextRef = ").append(contextRef).append(" extendedLink = ").append(extendedLink).append(" actual value = ").append(decFormatter.format(calculatedValue)).append(" report value in instance = ").append(decFormatter.format(reportValue)).append("!!").append(insElement.getLinenumber()).toString());
						}
						// Returns after reporting, so the exit log below is written only when no
						// mismatch was found.
						return;
					}
				}
				logger.log(Level.INFO, "Exiting validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator.");
			}
			catch (java.lang.NumberFormatException localNumberFormatException)
			{
				logger.log(Level.ERROR, "Error in chkReportValue method of InsElementValidator:", localNumberFormatException);
				localNumberFormatException.printStackTrace();
				// Only NumberFormatException is caught here. If there are child rows, an error
				// naming the text after '$' in the first row is added. That text includes the '#'
				// part.
				if (childElement.size() > 0)
				{
					string firstChild = (string) childElement.get(0);
					logger.log(Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator,return 1");
					ErrorModel.addErrorCode("xbrl_reportvalue", localErrorHash, new java.lang.StringBuilder().append("element name = ").append(element.Substring(element.IndexOf(':') + 1)).append("extendedLink role = ").append(firstChild.Substring(firstChild.IndexOf('$') + 1)).append(" contextRef = ").append(contextRef).toString());
				}
				logger.log(Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator,return 0");
			}
		}
	}
}
