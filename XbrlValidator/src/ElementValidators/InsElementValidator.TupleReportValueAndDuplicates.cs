/*
 * Checks a reported total inside a tuple against the weighted sum of its child facts from that
 * same tuple, and flags facts that occur more than once in the instance. validateReportValue finds
 * the tuple holding the total in localDAO's instance document. It matches each entry of the child
 * list to a tuple item with an equal context, an equal unit and a non-empty value, rounds each
 * weighted value by that item's decimals and adds them up. Before a child is counted it is passed
 * to chkduplicate_item, and a duplicate stops the whole comparison. A mismatch between the rounded
 * total and the rounded sum is written to localErrorHash under xbrl_reportvalue, and for certain
 * pairings of declared statement type and link it is also written to localErrorHashMCA under
 * mca_reportvalue.
 */
using System;
using java.util;
using java.text;
using java.math;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using Tuple = com.brarozo.xbrl.validator.dao.Tuple;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator
    {
        /// <summary>
        /// Each childElement entry is a string of the form name~weight$link#flag, for example
        /// "Assets~-1.0$SomeLink#1", read as child name, weight, link text and flag. reportValue is
        /// the total's value, while element and contextRef appear in messages. Results go only into
        /// the two error maps.
        /// </summary>
        public virtual void validateReportValue(TreeMap localErrorHash, TreeMap localErrorHashMCA, string element, string contextRef, double reportValue, ArrayList childElement, InsElement insElement, List tupleList)
        {
            logger.log(Level.INFO, "Entering validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator.");
            // The instance document from localDAO supplies the tuples, contexts and units for
            // every lookup below.
            InstanceDocument objInstanceDocument = localDAO.getInstanceDocument();
            string typeOfBalanceSheet = null;
            string typeOfIncomeStatement = null;
            string typeOfCashFlowStatement = null;
            // INF is the decimals value that means no rounding; children carrying it are summed
            // exactly.
            string parentDecimalAttribute = "INF";
            // Set to 1 when a matched child turns out to be a duplicate; it ends both loops and
            // suppresses the comparison.
            int parentFlag = 0;
            double sumOfValue = 0;
            // Set to 1 once any child has been added to the sum; an error is only reported when it
            // is set.
            int insFlag = 0;
            // Prints up to 31 fraction digits with no grouping and no trailing zeros, so messages
            // show the full values.
            DecimalFormat df = new DecimalFormat("#.###############################");
            ArrayList children = null;
            ArrayList localTupleValue = new ArrayList();

            // The first tuple whose items include insElement supplies the siblings searched below;
            // later tuples are not checked.
            for (int i = 0; i < objInstanceDocument.getTupleElement().size(); i++)
            {
                if (((Tuple)objInstanceDocument.getTupleElement().get(i)).getTupleItem().contains(insElement))
                {
                    children = ((Tuple)objInstanceDocument.getTupleElement().get(i)).getTupleItem();
                    break;
                }
            }


            // A probe with only a local name set is looked up in the tuple items, so the match
            // rests on InsElement equality. Each declared statement type stays null when absent,
            // and a null type never enables an MCA error.
            InsElement temp = new InsElement();
            temp.setLocalName("in-ca:TypeOfBalanceSheet");
            if (children.contains(temp))
            {
                typeOfBalanceSheet = ((InsElement)children.get(children.indexOf(temp))).getReportValue();
            }
            temp.setLocalName("in-ca:TypeOfIncomeStatement");
            if (children.contains(temp))
            {
                typeOfIncomeStatement = ((InsElement)children.get(children.indexOf(temp))).getReportValue();
            }
            temp.setLocalName("in-ca:TypeOfCashFlowStatement");
            if (children.contains(temp))
            {
                typeOfCashFlowStatement = ((InsElement)children.get(children.indexOf(temp))).getReportValue();
            }
            // Only NumberFormatException is caught, which comes from parsing weights, report
            // values and decimals.
            try
            {
                for (int totalChild = 0; totalChild < childElement.size(); totalChild++)
                {
                    // Each entry must hold '~', '$' and '#' in that order; the name is the text
                    // before '~'.
                    string elementName = ((string)childElement.get(totalChild)).Substring(0, ((string)childElement.get(totalChild)).IndexOf('~'));
                    // The weight is the text between '~' and '$': "Assets~-1.0$SomeLink#1" gives
                    // -1.0, which subtracts that child from the sum.
                    double wgt = java.lang.Double.parseDouble(((string)childElement.get(totalChild)).Substring(((string)childElement.get(totalChild)).IndexOf('~') + 1, ((string)childElement.get(totalChild)).IndexOf('$') - (((string)childElement.get(totalChild)).IndexOf('~') + 1)));
                    for (int i = 0; i < children.size(); i++)
                    {
                        string xName = ((InsElement)children.get(i)).getLocalName();
                        ContextValidator cV = new ContextValidator();
                        UnitValidator uv = new UnitValidator();
                        // A child matches by its full local name or by the part after ':'. A name
                        // without ':' gives IndexOf -1, so the whole name is compared again.
                        if (elementName.Equals(xName) || elementName.Equals(((InsElement)children.get(i)).getLocalName().Substring(((InsElement)children.get(i)).getLocalName().IndexOf(':') + 1)))
                        {
                            // Context and unit must be equal by the validators' own rules, and an
                            // item with an empty report value is skipped so it never reaches
                            // parseDouble.
                            if (cV.chkContextSEqual(((InsElement)children.get(i)).getContextRef(), insElement.getContextRef(), objInstanceDocument) && uv.chkUnitSEqual(((InsElement)children.get(i)).getUnitRef(), insElement.getUnitRef(), objInstanceDocument) && !((InsElement)children.get(i)).getReportValue().Equals(""))
                            {
                                // A child that occurs more than once in the instance makes the sum
                                // unreliable, so the check for this total is given up rather than
                                // reported.
                                if (chkduplicate_item(((InsElement)children.get(i)), localDAO.getInstanceDocument()) == 1)
                                {
                                    parentFlag = 1;
                                    break;
                                }
                                else
                                {
                                    // Only entries whose text after '#' is exactly "1" are summed.
                                    // For other flags the scan goes on to later children of the
                                    // same name, which can still trip the duplicate check but
                                    // never add to the sum.
                                    if (((string)childElement.get(totalChild)).Substring(((string)childElement.get(totalChild)).IndexOf('#') + 1).Equals("1"))
                                    {
                                        localTupleValue.add(java.lang.Double.valueOf(java.lang.Double.parseDouble(((InsElement)children.get(i)).getReportValue()) * wgt));

                                        // The child's own decimals choose how its weighted value
                                        // is rounded before it is added.
                                        if (!((InsElement)children.get(i)).getDecimals().Equals(parentDecimalAttribute))
                                        {
                                            // This is 10 to the power of |decimals| and is used
                                            // only for negative decimals. "-3" gives 1000, so
                                            // 12345.6 with weight 1 adds Math.round(12.3456) *
                                            // 1000 = 12000.
                                            int abs = (int)(Math.Pow(10, Math.Abs(java.lang.Integer.parseInt(((InsElement)children.get(i)).getDecimals()))));
                                            if (java.lang.Integer.parseInt(((InsElement)children.get(i)).getDecimals()) >= 0)
                                            {
                                                double v1 = (java.lang.Double.parseDouble(((InsElement)children.get(i)).getReportValue()) * wgt);
                                                // Non-negative decimals round to that many places
                                                // with HALF_DOWN, so ties move toward zero: "10.005"
                                                // with weight -1 and decimals 2 adds -10.00. Going
                                                // through Double.toString keeps the decimal digits
                                                // Java prints rather than the binary expansion.
                                                BigDecimal bd1 = new BigDecimal(java.lang.Double.toString(v1)).setScale(java.lang.Integer.parseInt(((InsElement)children.get(i)).getDecimals()), RoundingMode.HALF_DOWN);
                                                bd1 = bd1.add(new BigDecimal(sumOfValue));
                                                sumOfValue = java.lang.Double.parseDouble(bd1.toPlainString());
                                            }
                                            else if (java.lang.Integer.parseInt(((InsElement)children.get(i)).getDecimals()) < 0)
                                            {
                                                double v1 = (java.lang.Double.parseDouble(((InsElement)children.get(i)).getReportValue()) * wgt);
                                                sumOfValue = sumOfValue + java.lang.Math.round(v1 / abs) * abs;
                                            }
                                        }
                                        else
                                        {
                                            // With INF decimals the weighted value is added
                                            // unrounded, still through BigDecimal, and the running
                                            // sum is turned back into a double after each
                                            // addition.
                                            double v = java.lang.Double.parseDouble(((InsElement)children.get(i)).getReportValue()) * wgt;
                                            BigDecimal bd = new BigDecimal(java.lang.Double.toString(v));
                                            bd = bd.add(new BigDecimal(sumOfValue));
                                            sumOfValue = java.lang.Double.parseDouble(bd.toPlainString());
                                        }
                                        // The break means only the first qualifying child per
                                        // entry is added, even if more items share the name.
                                        insFlag = 1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A duplicate ends the outer loop too, leaving a partial sum that is never
                    // compared.
                    if (parentFlag != 0)
                    {
                        break;
                    }
                }

                ArrayList children1 = new ArrayList();
                // The unrounded value is kept so an error message can show what the instance
                // holds.
                double tempReportValue = reportValue;
                // The total is rounded by its own decimals with HALF_UP, so ties go away from
                // zero: 10.005 at 2 places becomes 10.01, while the same value as a child became
                // 10.00.
                if (!insElement.getDecimals().Equals("INF") && java.lang.Integer.parseInt(insElement.getDecimals()) >= 0)
                {
                    reportValue = java.lang.Double.parseDouble((new BigDecimal(java.lang.Double.toString(reportValue))).setScale(java.lang.Integer.parseInt(insElement.getDecimals()), RoundingMode.HALF_UP).toPlainString());
                }
                else if (!insElement.getDecimals().Equals("INF") && java.lang.Integer.parseInt(insElement.getDecimals()) < 0)
                {
                    // "-2" gives 100, so 1249.99 becomes Math.round(12.4999) * 100 = 1200.
                    int ab = (int)(Math.Pow(10, Math.Abs(java.lang.Integer.parseInt(insElement.getDecimals()))));
                    reportValue = java.lang.Math.round(reportValue / ab) * ab;
                }
                if (parentFlag == 0)
                {
                    // The sum is rounded HALF_UP to as many places as there are characters after
                    // the '.' in Double.toString(reportValue), which is the shown decimals:
                    // 1234.5 prints as "1234.5", and 6 - 4 - 1 gives 1 place.
                    // Values Java prints in E notation, such as 1.0E7, also count the exponent
                    // characters, so that one gives 3.
                    if (reportValue != java.lang.Double.parseDouble(new BigDecimal(sumOfValue).setScale((java.lang.Double.toString(reportValue).Length - java.lang.Double.toString(reportValue).IndexOf('.') - 1), RoundingMode.HALF_UP).toPlainString()))
                    {
                        // If no child qualified, the sum stays 0 and no error is raised, however
                        // large the total is.
                        if (insFlag != 0)
                        {
                            // The message reads its link text from the first entry, so an empty
                            // child list reports nothing.
                            if (childElement.size() > 0)
                            {
                                // Messages show the total as written, not as rounded for the
                                // comparison.
                                reportValue = tempReportValue;
                                for (int indexCntr = 0; indexCntr < childElement.size(); indexCntr++)
                                {
                                    // Names before '~' are collected so the message lists every
                                    // expected child, whether matched or not.
                                    children1.add(((string)childElement.get(indexCntr)).Substring(0, ((string)childElement.get(indexCntr)).IndexOf('~')));
                                }

                                logger.log(Level.INFO, "Exiting validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator, report error");
                                // The message gives the element name after ':', the child names,
                                // the context, the link text between '$' and '#', both values,
                                // then "!!" and the source line number.
                                ErrorModel.addErrorCode("xbrl_reportvalue", localErrorHash, "element name = " + element.Substring(element.IndexOf(':') + 1) +
                                    " child element = " + children1 + " contextRef = " + contextRef + " extendedLink = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1, ((string)childElement.get(0)).IndexOf('#') - (((string)childElement.get(0)).IndexOf('$') + 1)) +
                                    " actual value = " + df.format(sumOfValue) + " report value in instance = " + df.format(reportValue) + "!!" + insElement.getLinenumber());
                                // An MCA error is added only for the listed pairings of declared
                                // statement type and suffix, tested on the link text between '$'
                                // and '#' of the first entry. The checks form an else-if chain, so
                                // at most one is added.
                                string linkText = ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1, ((string)childElement.get(0)).IndexOf('#') - (((string)childElement.get(0)).IndexOf('$') + 1));
                                // The two quarterly link suffixes are flagged whatever statement
                                // types the tuple declares; each later branch pairs one exact
                                // declared value with one link suffix.
                                if (linkText.EndsWith("QuarterlyFormatClause41Main", StringComparison.Ordinal) ||
                                    linkText.EndsWith("QuarterlyFormatClause41Alternative", StringComparison.Ordinal))
                                {
                                    // Unlike the xbrl message, the MCA messages take all text
                                    // after '$', so the '#' flag also shows in extendedLink.
                                    ErrorModel.addErrorCode("mca_reportvalue", localErrorHashMCA, "element name = " + element.Substring(element.IndexOf(':') + 1) +
                            " child element = " + children1 + " contextRef = " + contextRef + " extendedLink = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1) +
                            " actual value = " + df.format(sumOfValue) + " report value in instance = " + df.format(reportValue) + "!!" + insElement.getLinenumber());
                                }
                                else if (typeOfBalanceSheet != null && typeOfBalanceSheet.Equals("Total assets and liabilities [Horizontal Format]") &&
                                    linkText.EndsWith("SourcesAndApplicationOfFunds", StringComparison.Ordinal))
                                {
                                    ErrorModel.addErrorCode("mca_reportvalue", localErrorHashMCA, "element name = " + element.Substring(element.IndexOf(':') + 1) +
                            " child element = " + children1 + " contextRef = " + contextRef + " extendedLink = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1) +
                            " actual value = " + df.format(sumOfValue) + " report value in instance = " + df.format(reportValue) + "!!" + insElement.getLinenumber());
                                }
                                else if (typeOfIncomeStatement != null && typeOfIncomeStatement.Equals("Main") &&
                                    linkText.EndsWith("IncomeStatementAlternative", StringComparison.Ordinal))
                                {
                                    ErrorModel.addErrorCode("mca_reportvalue", localErrorHashMCA, "element name = " + element.Substring(element.IndexOf(':') + 1) +
                            " child element = " + children1 + " contextRef = " + contextRef + " extendedLink = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1) +
                            " actual value = " + df.format(sumOfValue) + " report value in instance = " + df.format(reportValue) + "!!" + insElement.getLinenumber());
                                }
                                else if (typeOfCashFlowStatement != null && typeOfCashFlowStatement.Equals("Direct Method") &&
                                    linkText.EndsWith("StatementOfCashFlowsIndirectMethod", StringComparison.Ordinal))
                                {
                                    ErrorModel.addErrorCode("mca_reportvalue", localErrorHashMCA, "element name = " + element.Substring(element.IndexOf(':') + 1) +
                            " child element = " + children1 + " contextRef = " + contextRef + " extendedLink = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1) +
                            " actual value = " + df.format(sumOfValue) + " report value in instance = " + df.format(reportValue) + "!!" + insElement.getLinenumber());
                                }
                                else if (typeOfBalanceSheet != null && typeOfBalanceSheet.Equals("Sources and Application of Funds [Vertical Format]") &&
                                    linkText.EndsWith("TotalAssetsLiabilities", StringComparison.Ordinal))
                                {
                                    ErrorModel.addErrorCode("mca_reportvalue", localErrorHashMCA, "element name = " + element.Substring(element.IndexOf(':') + 1) +
                            " child element = " + children1 + " contextRef = " + contextRef + " extendedLink = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1) +
                            " actual value = " + df.format(sumOfValue) + " report value in instance = " + df.format(reportValue) + "!!" + insElement.getLinenumber());
                                }
                                else if (typeOfIncomeStatement != null && typeOfIncomeStatement.Equals("Alternative") &&
                                    linkText.EndsWith("IncomeStatementMain", StringComparison.Ordinal))
                                {
                                    ErrorModel.addErrorCode("mca_reportvalue", localErrorHashMCA, "element name = " + element.Substring(element.IndexOf(':') + 1) +
                            " child element = " + children1 + " contextRef = " + contextRef + " extendedLink = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1) +
                            " actual value = " + df.format(sumOfValue) + " report value in instance = " + df.format(reportValue) + "!!" + insElement.getLinenumber());
                                }
                                else if (typeOfCashFlowStatement != null && typeOfCashFlowStatement.Equals("Indirect Method") &&
                                    linkText.EndsWith("StatementOfCashFlowsDirectMethod", StringComparison.Ordinal))
                                {
                                    ErrorModel.addErrorCode("mca_reportvalue", localErrorHashMCA, "element name = " + element.Substring(element.IndexOf(':') + 1) +
                            " child element = " + children1 + " contextRef = " + contextRef + " extendedLink = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1) +
                            " actual value = " + df.format(sumOfValue) + " report value in instance = " + df.format(reportValue) + "!!" + insElement.getLinenumber());
                                }
                                // Returning here skips the closing info log, which is written only
                                // on paths that raise no error.
                                return;
                            }
                        }
                    }
                }
                logger.log(Level.INFO, "Exiting validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator.");
            }
            catch (java.lang.NumberFormatException nfe)
            {
                // One unparseable number abandons the whole check. The element then gets a general
                // error naming the text after '$' of the first entry, with no values.
                logger.log(Level.ERROR, "Error in chkReportValue method of InsElementValidator:", nfe);
                nfe.printStackTrace();
                if (childElement.size() > 0)
                {
                    logger.log(Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator,return 1");
                    ErrorModel.addErrorCode("xbrl_reportvalue", localErrorHash,
                        "element name = " + element.Substring(element.IndexOf(':') + 1) + "extendedLink role = " + ((string)childElement.get(0)).Substring(((string)childElement.get(0)).IndexOf('$') + 1) + " contextRef = " + contextRef);
                }
                logger.log(Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator,return 0");
            }
        }

        /// <summary>
        /// Returns 1 when the instance holds more than one fact that matches ins by local name,
        /// context, unit, xml:lang and xsi:nil, and 0 otherwise. ins matches itself when it is in
        /// the instance's element list, so a count of 2 then means one other copy.
        /// </summary>
        public virtual int chkduplicate_item(InsElement ins, InstanceDocument inobj)
        {
            logger.log(Level.INFO, "Entering chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator");
            // Counts matching facts; the loop never stops early.
            int duplicate_item = 0;
            // All elements of the instance are scanned, not only those of one tuple.
            List lis = inobj.getArrElement();
            for (int i = 0; i < lis.size(); i++)
            {
                if (ins.getLocalName().Equals(((InsElement)lis.get(i)).getLocalName()))
                {
                    // Contexts count as equal when they are identical or when getSequal_list holds
                    // the pair joined by " $ " in either order, such as "c1 $ c2".
                    if (((InsElement)lis.get(i)).getContextRef().Equals(ins.getContextRef()) || inobj.getSequal_list().contains(ins.getContextRef() + " $ " + ((InsElement)lis.get(i)).getContextRef()) || inobj.getSequal_list().contains(((InsElement)lis.get(i)).getContextRef() + " $ " + ins.getContextRef()))
                    {
                        // Unit references are compared as text.
                        if (ins.getUnitRef().Equals(((InsElement)lis.get(i)).getUnitRef()))
                        {
                            // xml:lang must be equal, or exactly one of the two may be empty.
                            if (ins.getXmllang().Equals(((InsElement)lis.get(i)).getXmllang()) || (ins.getXmllang().Equals("") && !((InsElement)lis.get(i)).getXmllang().Equals("") || ((InsElement)lis.get(i)).getXmllang().Equals("") && !ins.getXmllang().Equals("")))
                            {
                                // Traced case by case, these three tests count the fact for any
                                // pair of xsi:nil values drawn from "true", "false" and "". A pair
                                // is left out only when the values differ and one of them lies
                                // outside those three.
                                if (ins.getXsiNil().Equals(((InsElement)lis.get(i)).getXsiNil()))
                                {
                                    duplicate_item++;
                                    continue;
                                }
                                else if (ins.getXsiNil().Equals("false") || ins.getXsiNil().Equals(""))
                                {
                                    if (((InsElement)lis.get(i)).getXsiNil().Equals("true") || ((InsElement)lis.get(i)).getXsiNil().Equals(""))
                                    {
                                        duplicate_item++;
                                        continue;
                                    }

                                }
                                if (ins.getXsiNil().Equals("true") || ins.getXsiNil().Equals(""))
                                {
                                    if (((InsElement)lis.get(i)).getXsiNil().Equals("false") || ((InsElement)lis.get(i)).getXsiNil().Equals(""))
                                    {
                                        duplicate_item++;
                                        continue;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // More than one match, which includes ins itself when it is listed, marks a duplicate.
            if (duplicate_item > 1)
            {

                logger.log(Level.INFO, "Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 1");

                return 1;
            }

            logger.log(Level.INFO, "Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 0");

            return 0;
        }

    }
}
