/*
 * Reads log entries from XML files located through FolderPath and turns every descendant element
 * of the root into an ErrorDetailsBO. The parameterless reader returns all entries of the
 * "ErrorLog" file with their technical detail. The filtered reader loads the "UserLog" file
 * instead and narrows the entries by type text and an inclusive day range, with datesBetween
 * comparing dd-MM-yyyy strings. On any exception both readers pass it to ErrorLog.Save and return
 * the list as it stood, which is empty unless the query had finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BridgeTool.BO
{
    public class ErrorDetails
    {
        /// <summary>
        /// Descendants() takes nested elements too, not just direct children, and each one must
        /// carry Type, message, TechMessage and TimeStamp or reading .Value on the missing
        /// attribute throws. Only this overload fills ErrDetail.
        /// </summary>
        public List<ErrorDetailsBO> ReadErrorDetails()
        {
            // Starting with an empty list means a caught exception returns an empty list rather
            // than null.
            List<ErrorDetailsBO> error_details = new List<ErrorDetailsBO>();
            try
            {
                FolderPath fp = new FolderPath();
                XDocument XDoc = XDocument.Load(fp.getPath("ErrorLog", ""));
                // ToList runs the whole query inside the try, so a bad TimeStamp that
                // Convert.ToDateTime cannot parse is caught here and yields an empty result.
                error_details = XDoc.Root.Descendants().Select(xele => new ErrorDetailsBO()
                {
                    ErrType = xele.Attribute("Type").Value,
                    ErrMessage = xele.Attribute("message").Value,
                    ErrDetail = xele.Attribute("TechMessage").Value,
                    ErrTime = Convert.ToDateTime(xele.Attribute("TimeStamp").Value)
                }).ToList();
            }
            catch (Exception ex)
            {
                ErrorLog errlog = new ErrorLog();
                errlog.Save(ex);
            }
            return error_details;
        }
        /// <summary>
        /// From and to must each be empty or a dd-MM-yyyy string. ErrDetail is left unset in every
        /// branch.
        /// </summary>
        public List<ErrorDetailsBO> ReadErrorDetails(string type, string From, string to)
        {
            List<ErrorDetailsBO> error_details = new List<ErrorDetailsBO>();
            try
            {
                FolderPath fp = new FolderPath();
                XDocument XDoc = XDocument.Load(fp.getPath("UserLog", ""));
                // Entering this branch needs only one of the two dates; a missing date is taken
                // as the earliest or latest possible day so that datesBetween can parse both.
                if ((From != "" ) || (to != ""))
                {
                    // For example, an empty From becomes "01-01-0001", so every earlier date
                    // passes the lower bound.
                    if (From == "") From = String.Format("{0:dd-MM-yyyy}", DateTime.MinValue);
                    // An empty to becomes "31-12-9999", the day of DateTime.MaxValue.
                    if (to == "") to = String.Format("{0:dd-MM-yyyy}", DateTime.MaxValue);

                    // This is tested before "all", so any type text containing "select", in any
                    // letter case, applies no type filter.
                    if (type.ToLower().Contains("select"))
                    {
                        // Each TimeStamp is parsed and then reformatted to dd-MM-yyyy, so the time
                        // of day is dropped and entries are compared by day only. For example,
                        // 14:20 on 5 March 2014 becomes "05-03-2014".
                        error_details = XDoc.Root.Descendants().Where(xele => datesBetween(From, to, String.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(xele.Attribute("TimeStamp").Value)))
                                         ).Select(xele => new ErrorDetailsBO()
                                         {
                                             ErrType = xele.Attribute("Type").Value,
                                             ErrMessage = xele.Attribute("message").Value,
                                             ErrTime = Convert.ToDateTime(xele.Attribute("TimeStamp").Value)
                                         }).ToList();
                    }
                    else if (type.ToLower() == "all")
                    {
                        error_details = XDoc.Root.Descendants().Where(xele => datesBetween(From, to, String.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(xele.Attribute("TimeStamp").Value)))
                            ).Select(xele => new ErrorDetailsBO()
                        {
                            ErrType = xele.Attribute("Type").Value,
                            ErrMessage = xele.Attribute("message").Value,
                            ErrTime = Convert.ToDateTime(xele.Attribute("TimeStamp").Value)
                        }).ToList();
                    }
                    else
                    {
                        // Contains already covers the equality test, and the match is
                        // case-sensitive, unlike the lowercased "all" and "select" checks. A type
                        // of "Err" matches "Error", but "err" does not.
                        error_details = XDoc.Root.Descendants().Where(xele => (xele.Attribute("Type").Value == type || xele.Attribute("Type").Value.Contains(type))
                            && datesBetween(From, to, String.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(xele.Attribute("TimeStamp").Value)))
                            ).Select(xele => new ErrorDetailsBO()
                        {
                            ErrType = xele.Attribute("Type").Value,
                            ErrMessage = xele.Attribute("message").Value,
                            ErrTime = Convert.ToDateTime(xele.Attribute("TimeStamp").Value)
                        }).ToList();
                    }
                }
                else
                {
                    // With no dates, "all" or any type containing "select" returns every entry and
                    // any other type is matched as a substring.
                    if (type.ToLower() == "all" || type.ToLower().Contains("select"))
                    {
                        error_details = XDoc.Root.Descendants().Select(xele => new ErrorDetailsBO()
                        {
                            ErrType = xele.Attribute("Type").Value,
                            ErrMessage = xele.Attribute("message").Value,
                            ErrTime = Convert.ToDateTime(xele.Attribute("TimeStamp").Value)
                        }).ToList();
                    }
                    else
                    {
                        // This is the same case-sensitive substring match on Type, with no date
                        // test.
                        error_details = XDoc.Root.Descendants().Where(xele => (xele.Attribute("Type").Value == type || xele.Attribute("Type").Value.Contains(type)) )
                            .Select(xele => new ErrorDetailsBO()
                        {
                            ErrType = xele.Attribute("Type").Value,
                            ErrMessage = xele.Attribute("message").Value,
                            ErrTime = Convert.ToDateTime(xele.Attribute("TimeStamp").Value)
                        }).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog errlog = new ErrorLog();
                errlog.Save(ex);
            }
            return error_details;
        }

        /// <summary>
        /// Each argument is split on '-' and the parts are read as day, month and year. A string
        /// with fewer than three parts, a non-numeric part or an impossible date throws, and inside
        /// a reader's query that throw ends in the reader's catch. For example, "05-03-2014"
        /// checked against "01-03-2014" and "31-03-2014" gives true.
        /// </summary>
        public Boolean datesBetween(string dtFrm, string dtTo, string dtCheck)
        {
            DateTime dateFrom = new DateTime(Convert.ToInt32(dtFrm.Split('-').GetValue(2).ToString()),
                                             Convert.ToInt32(dtFrm.Split('-').GetValue(1).ToString()),
                                             Convert.ToInt32(dtFrm.Split('-').GetValue(0).ToString()));
            DateTime dateTo = new DateTime(Convert.ToInt32(dtTo.Split('-').GetValue(2).ToString()),
                                             Convert.ToInt32(dtTo.Split('-').GetValue(1).ToString()),
                                             Convert.ToInt32(dtTo.Split('-').GetValue(0).ToString()));

            DateTime dateCheck = new DateTime(Convert.ToInt32(dtCheck.Split('-').GetValue(2).ToString()),
                                             Convert.ToInt32(dtCheck.Split('-').GetValue(1).ToString()),
                                             Convert.ToInt32(dtCheck.Split('-').GetValue(0).ToString()));
            // Both bounds are inclusive, so a date equal to From or to counts as between.
            if ((dateCheck >= dateFrom) && (dateCheck <= dateTo))
                return true;
            else
                return false;
        }
        
    }
}
