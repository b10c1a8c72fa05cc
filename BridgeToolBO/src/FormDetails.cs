/*
 * Reads per-form settings from XML files, each loaded from a path that FolderPath.getPath returns,
 * by matching a Form element on its Name or Id attribute. It returns the form's attribute values,
 * its template rows, a unit's text, or a linkbase path found in the form's taxonomy schema. Every
 * method reloads its file on each call, so calls share no state and can run in any order. Most
 * methods log any exception with ErrorLog.Save and return "", null or a partial list.
 * GetSchemaFileName and GetMultiplier let exceptions reach the caller. GetPeriodStartDate and
 * ValidateSelectedDate both branch on the string that GetPeriodType returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BO;
namespace BridgeTool.BO
{
    /// <summary>
    /// Has no fields; each method creates its own FolderPath and ErrorLog, so an instance carries
    /// nothing between calls.
    /// </summary>
    public class FormDetails
    {
        /// <summary>
        /// Pairs each matching Form with each of its Template descendants, giving one FormDetailsBO
        /// per pair: one matching Form with three Templates yields three items that share FormId
        /// and FormName. No match gives an empty list. Any exception gives null, because the
        /// variable is assigned only after ToList completes.
        /// </summary>
        public List<FormDetailsBO> ReadFormDetails(string formName)
        {
            List<FormDetailsBO> lstFormDetailsBO = null;
            try
            {
                FolderPath fol = new FolderPath();
                XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", formName));
                // Any Form without a Name attribute, or a non-integer Id, throws here and leads to
                // the null result. CanChange is true only when the ToRun text is exactly "1":
                // ToRun="01" sets ToRun to 1 but CanChange to false.
                lstFormDetailsBO = xdoc.Descendants("Form").Where(xele =>    xele.Attribute("Name").Value == formName).SelectMany(xele => xele.Descendants("Template"),
                                                   (xele, xele1) => new FormDetailsBO()
                                                   {
                                                       FormId = Convert.ToInt32(xele.Attribute("Id").Value),
                                                       FormName = xele.Attribute("Name").Value,
                                                       TemplateId = Convert.ToInt32(xele1.Attribute("Id").Value),
                                                       TemplateName = xele1.Attribute("Name").Value,
                                                       ToRun = Convert.ToInt32(xele1.Attribute("ToRun").Value),
                                                       CanChange = xele1.Attribute("ToRun").Value == "1" ? true : false
                                                   }
                                                    ).ToList();
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
            }
            return lstFormDetailsBO;
        }
        
        /// <summary>
        /// Works like the name overload but compares Id as text, so formId 5 matches Id="5" and not
        /// Id="05". It also passes an empty form name to getPath.
        /// </summary>
        public List<FormDetailsBO> ReadFormDetails(int formId)
        {
            List<FormDetailsBO> lstFormDetailsBO =null;
            try
            {
                FolderPath fol = new FolderPath();
                XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", ""));
                lstFormDetailsBO = xdoc.Descendants("Form").Where(xele => xele.Attribute("Id").Value == formId.ToString()).SelectMany(xele => xele.Descendants("Template"),
                                                    (xele, xele1) => new FormDetailsBO()
                                                    {
                                                        FormId = Convert.ToInt32(xele.Attribute("Id").Value),
                                                        FormName = xele.Attribute("Name").Value,
                                                        TemplateId = Convert.ToInt32(xele1.Attribute("Id").Value),
                                                        TemplateName = xele1.Attribute("Name").Value,
                                                        ToRun = Convert.ToInt32(xele1.Attribute("ToRun").Value),
                                                        CanChange = xele1.Attribute("ToRun").Value == "1" ? true : false
                                                    }
                                                    ).ToList();
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
            }
            return lstFormDetailsBO;
        }


        /// <summary>
        /// Has no try block. If no Form matches, indexing the empty list throws
        /// ArgumentOutOfRangeException, and a missing SchemaFileLoc throws NullReferenceException.
        /// If several Forms share the name, the first in document order wins.
        /// </summary>
        public string GetSchemaFileName(string formName)
        {
            FolderPath fol = new FolderPath();
            XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", formName));
            var qrySchemaFileName = (from xele in xdoc.Descendants("Form")
                                     where xele.Attribute("Name").Value == formName
                                     select xele.Attribute("SchemaFileLoc").Value).ToList();
            return qrySchemaFileName[0];
       }

        public string GetDefLinkBaseName(string formName)
        {
            string SchemaFname;
            string linkbase;
            try
            {
               // Exceptions from GetSchemaFileName are caught below, so a missing form yields "".
               SchemaFname = GetSchemaFileName(formName);
               FolderPath fol = new FolderPath();
               // The taxonomy folder and the schema location are joined by plain concatenation,
               // with no separator added.
               XDocument doc = XDocument.Load(fol.getPath("Taxonomy", formName) + SchemaFname);
               List<string> q;
                  // Walks the root's direct annotation children, then their appinfo children, then
                  // linkbaseRef children, comparing local names so any namespace prefix matches.
                  // It keeps the href of refs whose role is the definition-linkbase role. A
                  // linkbaseRef with no role attribute makes FirstOrDefault return null, so .Value
                  // throws and the method returns "".
                  q  =  (from a in
                     from xele in doc.Root.Elements()
                     where xele.Name.LocalName == "annotation"
                     from xele1 in xele.Elements()
                     select new { xele, xele1 }
                       where a.xele1.Name.LocalName == "appinfo"
                       from xele2 in a.xele1.Elements()
                     select new { a, xele2 } into a
                       where a.xele2.Name.LocalName == "linkbaseRef" && (a.xele2.Attributes().FirstOrDefault(i => i.Name.LocalName == "role").Value == "http://www.xbrl.org/2003/role/definitionLinkbaseRef")
                       select (a.xele2.Attributes().FirstOrDefault(i => i.Name.LocalName == "href").Value)
                       ).ToList();
               // Keeps only the part of the schema location before its first backslash and appends
               // the first matching href. For example, "ext\\sub\\f.xsd" with href "f-def.xml"
               // gives "ext\\f-def.xml", and "f.xsd" with no backslash gives "f.xsd\\f-def.xml".
               // No matching ref makes q[0] throw, and the method returns "".
               linkbase = SchemaFname.Split('\\')[0] + "\\" + q[0];

            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                linkbase = "";
            }
            return linkbase;
        }
                
        /// <summary>
        /// Returns "" both when no Form matches and when the TaxonomyPrefix attribute is missing,
        /// so callers cannot tell those cases from an empty attribute.
        /// </summary>
        public string GetTaxonomyPrefix(string formName)
        {
            string strTaxonomyPrefix;
            try
            {
                FolderPath fol = new FolderPath();
                XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", formName));
                List<string> prefix;
                prefix = (from xele in xdoc.Descendants("Form")
                          where xele.Attribute("Name").Value == formName
                          select xele.Attribute("TaxonomyPrefix").Value).ToList();
                strTaxonomyPrefix = prefix[0];
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                strTaxonomyPrefix = "";
            }
            return strTaxonomyPrefix;
        }

        /// <summary>
        /// Same lookup pattern as GetTaxonomyPrefix, applied to the SegmentType attribute.
        /// </summary>
        public string GetsegmentType(string formName)
        {
            string strSegmentType;
            try
            {
                 FolderPath fol = new FolderPath();
                 XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", formName));
                 List<string> segmenttype;
                 segmenttype = (from xele in xdoc.Descendants("Form")
                                where xele.Attribute("Name").Value == formName
                                select xele.Attribute("SegmentType").Value).ToList();
                 strSegmentType = segmenttype[0];
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                strSegmentType = "";
            }
            return strSegmentType;
        }

        /// <summary>
        /// Has no try block, so a missing form or attribute throws to the caller. Convert.ToDecimal
        /// parses with the current culture, so whether "1.5" or "1,5" is read as one and a half
        /// depends on the machine's settings.
        /// </summary>
        public decimal GetMultiplier(string formName)
        {
            FolderPath fol = new FolderPath();
            XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", formName));
            var qryGetMultiplier = (from xele in xdoc.Descendants("Form")
                                     where xele.Attribute("Name").Value == formName
                                     select xele.Attribute("Multiplier").Value).ToList();
            return Convert.ToDecimal(qryGetMultiplier[0]);
        }

        /// <summary>
        /// Any failure returns "", which GetPeriodStartDate and ValidateSelectedDate treat the same
        /// as "NA".
        /// </summary>
        public string GetPeriodType(string formName)
        {
            string strPeriodType;
            try
            {
                FolderPath fol = new FolderPath();
                XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", formName));
                List<string> qryGetperiodType;
                qryGetperiodType = (from xele in xdoc.Descendants("Form")
                                    where xele.Attribute("Name").Value == formName
                                    select xele.Attribute("PeriodType").Value).ToList();
                strPeriodType = qryGetperiodType[0];
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                strPeriodType = "";
            }
            return strPeriodType;
        }
        /// <summary>
        /// Reads a different file from the one behind the "FormDetails" key. It adds the Name of
        /// every Element under every matching Form, so two matching Forms contribute both sets,
        /// duplicates included. It never returns null; after an exception it returns whatever was
        /// collected before the failure.
        /// </summary>
        public List<string> GetStringPrimaryElements(string formName)
        {
            List<string> lstStringEls = new List<string>();
            try
            {
                FolderPath fol = new FolderPath();
                XDocument xdoc = XDocument.Load(fol.getPath("StringPEl", formName));
                foreach (XElement xele in xdoc.Root.Descendants("Form"))
                {
                    if (xele.Attribute("Name").Value == formName)
                    {
                        foreach (XElement xele1 in xele.Descendants("Element"))
                            lstStringEls.Add(xele1.Attribute("Name").Value);
                    }
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
            }
            return lstStringEls;
        }

        /// <summary>
        /// Returns the start date as yyyy-MM-dd, or an empty string when the period type matches no
        /// branch. Every branch keeps only the date part of the "u" format, which has the shape
        /// "yyyy-MM-dd HH:mm:ssZ", by splitting on the space.
        /// </summary>
        public string GetPeriodStartDate(DateTime todate, string formName)
        {
            string STDate = string.Empty;
            string perType = GetPeriodType(formName);

            if (perType == "Quarterly")
            {
                // The start is the day after the closing date, taken back three months. For
                // example, 31 Mar 2024 gives 1 Apr 2024 minus three months, which is "2024-01-01".
                // The AddMonths call clamps the day when the target month is shorter.
                DateTime dtm = Convert.ToDateTime(todate).AddDays(1);
                dtm = dtm.AddMonths(-3);
                STDate = string.Format("{0:u}", dtm).Split(' ')[0];
            }
            else if (perType == "Yearly")
            {
                // Goes back twelve months from the day after the closing date: 31 Mar 2024 becomes
                // 1 Apr 2024, then "2023-04-01".
                DateTime dtm = Convert.ToDateTime(todate).AddDays(1);
                dtm = dtm.AddMonths(-12);
                STDate = string.Format("{0:u}", dtm).Split(' ')[0];
            }
            else if (perType == "HalfYearly")
            {
                // Same rule over six months: 30 Sep 2024 becomes 1 Oct 2024, then "2024-04-01".
                DateTime dtm = Convert.ToDateTime(todate).AddDays(1);
                dtm = dtm.AddMonths(-6);
                STDate = string.Format("{0:u}", dtm).Split(' ')[0];
            }
            else if (perType == "Fortnightly")
            {
                // Fourteen days back, then one forward, so the closing date is the fourteenth day
                // of the range: Friday 15 Mar 2024 gives "2024-03-02".
                DateTime dtm = Convert.ToDateTime(todate).AddDays(-14);
                dtm = dtm.AddDays(1);
                STDate = string.Format("{0:u}", dtm).Split(' ')[0];
            }
            else if (perType == "Daily")
            {
                // The minus one day and plus one day cancel, so the start date equals the closing
                // date.
                DateTime dtm = Convert.ToDateTime(todate).AddDays(-1);
                dtm = dtm.AddDays(1);
                STDate = string.Format("{0:u}", dtm).Split(' ')[0];
            }
            else if (perType == "Monthly")
            {
                // Steps back one month, then adds days chosen by the closing day to land on the
                // first of the month. 31 Mar 2024 becomes 29 Feb after clamping, plus 1, giving 1
                // Mar. 30 Apr becomes 30 Mar plus 2, giving 1 Apr. 28 Feb 2023 becomes 28 Jan plus
                // 4, giving 1 Feb. Days below 28 get no adjustment: 15 Mar 2024 gives
                // "2024-02-15".
                DateTime dtm = Convert.ToDateTime(todate).AddMonths(-1);
                if (todate.Day.ToString() == "31")
                {
                    dtm = dtm.AddDays(1);
                }
                else if (todate.Day.ToString() == "30")
                {
                    dtm = dtm.AddDays(2);
                }
                else if (todate.Day.ToString() == "29")
                {
                    dtm = dtm.AddDays(3);
                }
                else if (todate.Day.ToString() == "28")
                {
                    dtm = dtm.AddDays(4);
                }

                STDate = string.Format("{0:u}", dtm).Split(' ')[0];
            }
            else if (perType == "" || perType == "NA")
            {
                // As in the Daily branch, the start date equals the closing date when the period
                // type is empty or "NA".
                DateTime dtm = Convert.ToDateTime(todate).AddDays(-1);
                dtm = dtm.AddDays(1);
                STDate = string.Format("{0:u}", dtm).Split(' ')[0];
            }
            return STDate;
        }

        /// <summary>
        /// "" or "NA" accepts any date. A period type not handled below falls through and returns
        /// false.
        /// </summary>
        public bool ValidateSelectedDate(DateTime dateTime, string formName)
        {
            string perType = GetPeriodType(formName);
            if (perType == "" || perType == "NA")
                return true;
            if (perType == "Quarterly")
            {
                // Needs a quarter-end month (3, 6, 9 or 12) and that month's last day: 30 Jun
                // passes, and 31 May fails.
                if (dateTime.Month % 3 == 0)
                {
                    if (DateTime.DaysInMonth(dateTime.Year, dateTime.Month) == dateTime.Day)
                    {
                        return true;
                    }
                }
            }
            else if (perType == "Yearly")
            {
                // Accepts the last day of any month, for example 30 Apr.
                if (DateTime.DaysInMonth(dateTime.Year, dateTime.Month) == dateTime.Day)
                {
                    return true;
                }
            }
            else if (perType == "Fortnightly")
            {
                // Accepts any Friday; it does not check which week of a two-week cycle the date
                // falls in.
                if (dateTime.DayOfWeek == DayOfWeek.Friday)
                {
                    return true;
                }
            }
            else if (perType == "Daily")
            {
                // Accepts Monday to Friday.
                if (dateTime.DayOfWeek != DayOfWeek.Saturday && dateTime.DayOfWeek != DayOfWeek.Sunday)
                {
                    return true;
                }
            }
            else if (perType == "Monthly")
            {
                // Finds the last day as the first of the next month minus one day: February 2024
                // gives 29.
                DateTime dt = new DateTime(dateTime.Year, dateTime.Month, 1);
                DateTime dtLast = dt.AddMonths(1).AddDays(-1);
                if (dtLast.Day == dateTime.Day)
                {
                    return true;
                }
            }
            else if (perType == "HalfYearly")
            {
                DateTime dt = new DateTime(dateTime.Year, dateTime.Month, 1);
                // Only March or September can pass. For March, six months on minus a day is 31
                // Aug, so day 31 matches 31 Mar. For September the same sum lands at the end of
                // February, which is why 30 Sep needs the separate check below.
                if (dt.Month == 3 || dt.Month == 9)
                {
                    DateTime dtLast = dt.AddMonths(6).AddDays(-1);
                    if (dtLast.Day == dateTime.Day)
                    {
                        return true;
                    }
                    if (dt.Month == 9 && dateTime.Day == 30)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public string GetFormRoot(string formName)
        {
            string strFormRoot;
            try
            {
                FolderPath fol = new FolderPath();
                XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", formName));
                List<string> qryGetFormRoot;
                qryGetFormRoot = (from xele in xdoc.Descendants("Form")
                                  where xele.Attribute("Name").Value == formName
                                  select xele.Attribute("FormRoot").Value).ToList();
                // Unlike the other lookups, no matching Form gives the fixed value "HYR_Portfolio"
                // rather than "". A matching Form without a FormRoot attribute throws and gives
                // "".
                if (qryGetFormRoot.Count == 0)
                {
                    return "HYR_Portfolio";
                }
                strFormRoot = qryGetFormRoot[0];
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                strFormRoot = "";
            }
            return strFormRoot;
        }
        #region get label Linkbase properties from extension taxonomy

        /// <summary>
        /// Works like GetDefLinkBaseName but selects the label-linkbase role. The path is built
        /// with the same before-first-backslash rule.
        /// </summary>
        public string GetLabLinkBaseName(string formName)
        {
            string linkbase;
            try
            {
                string SchemaFname = GetSchemaFileName(formName);
                FolderPath fol = new FolderPath();
                XDocument doc = XDocument.Load(fol.getPath("Taxonomy", formName) + SchemaFname);
                List<string> q;
                q = (from a in
                         from xele in doc.Root.Elements()
                         where xele.Name.LocalName == "annotation"
                         from xele1 in xele.Elements()
                         select new { xele, xele1 }
                     where a.xele1.Name.LocalName == "appinfo"
                     from xele2 in a.xele1.Elements()
                     select new { a, xele2 } into a
                     where a.xele2.Name.LocalName == "linkbaseRef" && (a.xele2.Attributes().FirstOrDefault(i => i.Name.LocalName == "role").Value == "http://www.xbrl.org/2003/role/labelLinkbaseRef")
                     select (a.xele2.Attributes().FirstOrDefault(i => i.Name.LocalName == "href").Value)
                       ).ToList();
                linkbase = SchemaFname.Split('\\')[0] + "\\" + q[0];

            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                linkbase = "";
            }
            return linkbase;
        }
        /// <summary>
        /// Reads any attribute of the first matching Form, with its name given in att. It returns
        /// "" when no Form matches, and also through the catch when the matching Form lacks that
        /// attribute, because Attribute returns null and .Value throws.
        /// </summary>
        public string GetAttribute(string formName, string att)
        {
            try
            {
                FolderPath fol = new FolderPath();
                XDocument xdoc = XDocument.Load(fol.getPath("FormDetails", formName));
                List<string> qryGetAttribute;
                qryGetAttribute = xdoc.Descendants("Form").Where(xele => xele.Attribute("Name").Value == formName).Select(xele => xele.Attribute(att).Value).ToList();
                if (qryGetAttribute.Count > 0)
                    return qryGetAttribute[0];
                else
                    return "";
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return "";
            }
        }

        #endregion

        /// <summary>
        /// Loads the unit file with an empty form name. It returns the text of the first UnitDetail
        /// under any Unit whose Id equals att, and "" when there is none or the lookup throws.
        /// </summary>
        public string GetUnits(string att)
        {
            try
            {
                FolderPath fol = new FolderPath();
                XDocument xdoc = XDocument.Load(fol.getPath("Unit", ""));
                List<string> qryGetUnits;
                // XElement.Value joins all descendant text, so a UnitDetail with child elements
                // returns their combined text.
                qryGetUnits = xdoc.Descendants("Unit").Where(xele => xele.Attribute("Id").Value == att).SelectMany(xele => xele.Descendants("UnitDetail").Select(xele1 => xele1.Value)).ToList();
                if (qryGetUnits.Count > 0)
                    return qryGetUnits[0];
                else
                    return "";
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return "";
            }
        }
    }
}
