/*
 * Describes one fact-to-footnote link and writes it as XBRL footnote-link markup: a locator
 * pointing at the fact whose id is Id, a footnote resource holding FootnoteText, and a footnoteArc
 * joining the two. The locator is labelled FromFootnoteId and the resource is labelled
 * ToFootnoteId, and the arc repeats those same two labels, so they must match for the arc to
 * connect. The instance GetXml renders one link and the static GetXML renders a whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TaxonomyLoader
{
    public class InstanceFootNote
    {
        private string _Id;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private string _FromFootnoteId;

        public string FromFootnoteId
        {
            get { return _FromFootnoteId; }
            set { _FromFootnoteId = value; }
        }
        private string _ToFootnoteId;

        public string ToFootnoteId
        {
            get { return _ToFootnoteId; }
            set { _ToFootnoteId = value; }
        }
        private string _FootnoteText;

        public string FootnoteText
        {
            get { return _FootnoteText; }
            set { _FootnoteText = value; }
        }

        /// <summary>
        /// The three lines are joined with Environment.NewLine, and the last line has no trailing
        /// newline. FootnoteText is inserted as it stands, and the language is fixed to en.
        /// </summary>
        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<link:loc xlink:href='#" + Id + "' xlink:label='" + FromFootnoteId + "' xlink:type='locator'/>");
            sb.Append(Environment.NewLine);
            sb.Append("<link:footnote xlink:label='" + ToFootnoteId + "' xlink:role='http://www.xbrl.org/2003/role/footnote' xlink:type='resource' xml:lang='en'>");
            sb.Append(FootnoteText);
            sb.Append("</link:footnote>");
            sb.Append(Environment.NewLine);
            sb.Append("<link:footnoteArc order='1.0' xlink:arcrole='http://www.xbrl.org/2003/arcrole/fact-footnote' xlink:from='" + FromFootnoteId + "' xlink:to='" + ToFootnoteId + "' xlink:type='arc'/>");
            return sb.ToString();
        }
        /// <summary>
        /// Emits the same three lines per entry as GetXml but ends each entry with a newline, so
        /// the entries stay on separate lines when joined. An empty list yields an empty string.
        /// </summary>
        public static string GetXML(List<InstanceFootNote> instFootnotes)
        {
            StringBuilder sb = new StringBuilder();

            foreach (InstanceFootNote instFtNt in instFootnotes)
            {
                sb.Append("<link:loc xlink:href='#").Append(instFtNt.Id).Append("' xlink:label='").Append(instFtNt.FromFootnoteId).Append("' xlink:type='locator'/>");
                sb.Append(Environment.NewLine);
                sb.Append("<link:footnote xlink:label='").Append(instFtNt.ToFootnoteId).Append("' xlink:role='http://www.xbrl.org/2003/role/footnote' xlink:type='resource' xml:lang='en'>");
                sb.Append(instFtNt.FootnoteText);
                sb.Append("</link:footnote>");
                sb.Append(Environment.NewLine);
                sb.Append("<link:footnoteArc order='1.0' xlink:arcrole='http://www.xbrl.org/2003/arcrole/fact-footnote' xlink:from='").Append(instFtNt.FromFootnoteId).Append("' xlink:to='").Append(instFtNt.ToFootnoteId).Append("' xlink:type='arc'/>");
                sb.Append(Environment.NewLine);
            }

            return sb.ToString();
        }
    }
}
