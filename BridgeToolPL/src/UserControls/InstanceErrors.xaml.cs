/*
 * Reads an XML validation report from disk and turns its Error entries into numbered InsError
 * rows, then shows them in a data grid filtered by the error or warning choice in a combo box.
 * DisplayError reads the selected combo item's text, derives a filter string with a leading space
 * from it, and passes that to GetError, whose list drives the grid and the status label. GetError
 * and ValidationErrors walk the report the same way: filename elements contain Error elements, and
 * each Error has Description and ElementName descendants. A failure while loading or walking
 * yields null from the list builders and false from DisplayError.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using BridgeTool.BO;
using BridgeTool.BAL;
using System.Xml.Linq;
namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for InstanceErrors.xaml
    /// </summary>
    public partial class InstanceErrors : UserControl
    {
        public InstanceErrors()
        {
            // InitializeComponent builds cmbxError, dgViewFiles and lblMessage from the XAML, and
            // DisplayError reads and sets them, so it must run before any DisplayError call.
            InitializeComponent();
        }
        /// <summary>
        /// An errortype of "" keeps every Error element, while " Error" or " Warning" (leading
        /// space, as DisplayError's split produces) keeps only the matching Type, and any other
        /// value gives an empty list. The result is null instead of a list if the file cannot be
        /// loaded or a needed attribute is missing.
        /// </summary>
        public List<InsError> GetError(string path, string errortype)
        {
            try
            {
                int sno = 1;
                List<string> errorCheck = new List<string>();
                List<InsError> lError = new List<InsError>();
                XDocument xdoc;
                // DTD processing is set to ignore and the resolver is null, so loading does not
                // fetch external DTDs or entities named in the report.
                using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    xdoc = XDocument.Load(reader);
                }
                // Only the count of errorCheck is used, as a gate for the walk below. Each Error
                // under the root needs a Type attribute, because .Value on a missing attribute
                // throws and the method then returns null.
                errorCheck = (from xele in xdoc.Root.Descendants("Error") where ((xele.Attribute("Type").Value == "Warning") || (xele.Attribute("Type").Value == "Error")) select xele.Attribute("Type").ToString()).ToList();
                if (errorCheck.Count > 0)
                {

                    // Rows form a cross product: an Error with 2 Description and 3 ElementName
                    // descendants yields 6 rows, each pairing one description with one element
                    // name and that element's linenumber.
                    foreach (var xeleinstance in xdoc.Descendants("filename"))
                    {
                        foreach (var xeleerrorname in xeleinstance.Descendants("Error"))
                        {
                            foreach (var xeleerrordesc in xeleerrorname.Descendants("Description"))
                            {
                                foreach (var xeleelename in xeleerrorname.Descendants("ElementName"))
                                {
                                    // sno grows only when a row is added, so SNo runs 1, 2, 3 with
                                    // no gaps even when the filter skips entries.
                                    if (errortype == "")
                                    {
                                        // For element "Assets" at linenumber "12", description
                                        // "Missing", code "E01" and file "a.xml", Description
                                        // becomes "Assets:Missing,Error Code:[E01],In
                                        // File:[a.xml],At Line No.:[12],Taxonomy Standard:[XBRL]".
                                        // A missing code, name or linenumber attribute throws and
                                        // discards the whole list.
                                        InsError Ins = new InsError { SNo = sno, Description = xeleelename.Value + ":" + xeleerrordesc.Value + ",Error Code:[" + xeleerrorname.Attribute("code").Value + "],In File:[" + xeleinstance.Attribute("name").Value + "],At Line No.:[" + xeleelename.Attribute("linenumber").Value + "],Taxonomy Standard:[" + ("XBRL") + "]", Type = xeleerrorname.Attribute("Type").Value };
                                        lError.Add(Ins);
                                        sno = sno + 1;
                                    }
                                    else if (errortype == " Error")
                                    {
                                        // The stored Type value has no leading space, so it is
                                        // compared with "Error" and not with the errortype string.
                                        if (xeleerrorname.Attribute("Type").Value == "Error")
                                        {
                                            InsError Ins = new InsError { SNo = sno, Description = xeleelename.Value + ":" + xeleerrordesc.Value + ",Error Code:[" + xeleerrorname.Attribute("code").Value + "],In File:[" + xeleinstance.Attribute("name").Value + "],At Line No.:[" + xeleelename.Attribute("linenumber").Value + "],Taxonomy Standard:[" + ("XBRL") + "]", Type = xeleerrorname.Attribute("Type").Value };
                                            lError.Add(Ins);
                                            sno = sno + 1;
                                        }
                                    }
                                    else if (errortype == " Warning")
                                    {
                                        if (xeleerrorname.Attribute("Type").Value == "Warning")
                                        {
                                            InsError Ins = new InsError { SNo = sno, Description = xeleelename.Value + ":" + xeleerrordesc.Value + ",Error Code:[" + xeleerrorname.Attribute("code").Value + "],In File:[" + xeleinstance.Attribute("name").Value + "],At Line No.:[" + xeleelename.Attribute("linenumber").Value + "],Taxonomy Standard:[" + ("XBRL") + "]", Type = xeleerrorname.Attribute("Type").Value };
                                            lError.Add(Ins);
                                            sno = sno + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                return lError;
            }
            catch
            {
                // Any failure gives null, not an empty list, so callers must check for null before
                // reading Count.
                return null;
            }
        }
        /// <summary>
        /// The Type argument is replaced by text from the selected combo item, so the caller's
        /// value has no effect. The method returns true when it finishes, including when no item is
        /// selected and the UI is left unchanged, and false when anything throws.
        /// </summary>
        public bool DisplayError(string path, string Type)
        {
            try
            {
                foreach (ComboBoxItem item in cmbxError.Items)
                {
                    if (item.IsSelected == true)
                    {
                        // ComboBoxItem.ToString gives the type name, then ": ", then the content,
                        // so index 1 of the split is the content with a leading space, such as "
                        // Error". Content that holds its own colon is cut at that colon.
                        string itemText = item.ToString();
                        Type = itemText.Split(':')[1].ToString();
                        // Only the exact text " Error" takes this branch, and every other
                        // selection goes to the branch below, which labels its result as warnings.
                        if (Type == " Error")
                        {
                            List<InsError> lErrors = GetError(path, Type);
                            // A null list from GetError throws here, which lands in the catch and
                            // makes the method return false.
                            if (lErrors.Count > 0)
                            {
                                dgViewFiles.Visibility = Visibility.Visible;
                                dgViewFiles.ItemsSource = lErrors;
                                lblMessage.Content = "List of Errors";
                                lblMessage.Foreground = Brushes.Red;
                            }
                            else
                            {
                                // The grid is hidden rather than cleared, so its earlier
                                // ItemsSource stays set but is not shown.
                                dgViewFiles.Visibility = Visibility.Hidden;
                                lblMessage.Content = "No Errors Found";
                                lblMessage.Foreground = Brushes.DarkSeaGreen;
                            }
                        }
                        else
                        {
                            // A selection other than " Warning" reaches GetError as an unknown
                            // filter, gets an empty list and shows "No Warnings Found".
                            List<InsError> lErrors = GetError(path, Type);
                            if (lErrors.Count > 0)
                            {
                                dgViewFiles.Visibility = Visibility.Visible;
                                dgViewFiles.ItemsSource = lErrors;
                                lblMessage.Content = "List of Warnings";
                                lblMessage.Foreground = Brushes.Red;
                            }
                            else
                            {
                                dgViewFiles.Visibility = Visibility.Hidden;
                                lblMessage.Content = "No Warnings Found";
                                lblMessage.Foreground = Brushes.DarkSeaGreen;
                            }
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Gives the same rows, numbering and null-on-failure as GetError for the same path and
        /// errortype, since the walk and the filters are the same.
        /// </summary>
        public List<InsError> ValidationErrors(string path, string errortype)
        {
            try
            {
                int sno = 1;
                List<string> errorCheck = new List<string>();
                List<InsError> lError = new List<InsError>();
                XDocument xdoc;
                // The reader settings match GetError, ignoring DTDs and resolving nothing
                // external.
                using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    xdoc = XDocument.Load(reader);
                }
                errorCheck = (from xele in xdoc.Root.Descendants("Error") where ((xele.Attribute("Type").Value == "Warning") || (xele.Attribute("Type").Value == "Error")) select xele.Attribute("Type").ToString()).ToList();
                var fname = from xele in xdoc.Descendants("filename") select xele.Attribute("name");
                var errorNames = from xele1 in xdoc.Descendants("filename") select xele1.Descendants("Error");
                var errorDescs = from xele2 in xdoc.Descendants("ErrorDescription") select xele2.Descendants("Description");
                // Same gate as in GetError: with no Error element typed "Warning" or "Error", the
                // empty list is returned without the walk.
                if (errorCheck.Count > 0)
                {
                    foreach (var xeleinstance in xdoc.Descendants("filename"))
                    {
                        foreach (var xeleerrorname in xeleinstance.Descendants("Error"))
                        {
                            foreach (var xeleerrordesc in xeleerrorname.Descendants("Description"))
                            {
                                foreach (var xeleelename in xeleerrorname.Descendants("ElementName"))
                                {
                                    // As in GetError, "" keeps all entries and the space-prefixed
                                    // values filter by Type.
                                    if (errortype == "")
                                    {
                                        InsError Ins = new InsError { SNo = sno, Description = xeleelename.Value + ":" + xeleerrordesc.Value + ",Error Code:[" + xeleerrorname.Attribute("code").Value + "],In File:[" + xeleinstance.Attribute("name").Value + "],At Line No.:[" + xeleelename.Attribute("linenumber").Value + "],Taxonomy Standard:[" + ("XBRL") + "]", Type = xeleerrorname.Attribute("Type").Value };
                                        lError.Add(Ins);
                                        sno = sno + 1;
                                    }
                                    else if (errortype == " Error")
                                    {
                                        if (xeleerrorname.Attribute("Type").Value == "Error")
                                        {
                                            InsError Ins = new InsError { SNo = sno, Description = xeleelename.Value + ":" + xeleerrordesc.Value + ",Error Code:[" + xeleerrorname.Attribute("code").Value + "],In File:[" + xeleinstance.Attribute("name").Value + "],At Line No.:[" + xeleelename.Attribute("linenumber").Value + "],Taxonomy Standard:[" + ("XBRL") + "]", Type = xeleerrorname.Attribute("Type").Value };
                                            lError.Add(Ins);
                                            sno = sno + 1;
                                        }
                                    }
                                    else if (errortype == " Warning")
                                    {
                                        if (xeleerrorname.Attribute("Type").Value == "Warning")
                                        {
                                            InsError Ins = new InsError { SNo = sno, Description = xeleelename.Value + ":" + xeleerrordesc.Value + ",Error Code:[" + xeleerrorname.Attribute("code").Value + "],In File:[" + xeleinstance.Attribute("name").Value + "],At Line No.:[" + xeleelename.Attribute("linenumber").Value + "],Taxonomy Standard:[" + ("XBRL") + "]", Type = xeleerrorname.Attribute("Type").Value };
                                            lError.Add(Ins);
                                            sno = sno + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return lError;
            }
            catch
            {
                // Any exception, from a missing file or a missing attribute, returns null instead
                // of a partial list.
                return null;
            }
        }
    }
}
