/*
 * Holds one reported fact (an element name with its namespace, context, unit, decimals, footnote
 * id and value) and writes it as a single XML element. prefixElement turns ElementNs into a prefix
 * through InstanceClass.NamespacesPrefix when that map is set, and otherwise uses ElementNs itself
 * before the colon. GetXml writes one fact, and the static GetXML writes a list with the same
 * attribute rules, one fact per line. Equals compares the resolved prefixElement, contextRef and
 * unitRef.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TaxonomyLoader
{
    /// <summary>
    /// A single reported fact, written as one XML element.
    /// </summary>
    public class InstanceElement
    {
        #region variables

        /// <summary>
        /// re and im are never assigned here, so GetHashCode returns the same value for every
        /// instance and hashed collections fall back to Equals.
        /// </summary>
        private double re;
        private double im;

        /// <summary>
        /// ElementNs is the key looked up in InstanceClass.NamespacesPrefix, or written directly
        /// when that map is null; _Element is the local name after the colon.
        /// </summary>
        private string _ElementNs;
        private string _Element;

        private string _ElementHref;

        /// <summary>
        /// Written into the contextRef attribute and compared by Equals; it should match a context
        /// Id for the fact to refer to it.
        /// </summary>
        private string _contextRef;

        private string _unitRef;

        private string _decimals;

        private string _precision;

        /// <summary>
        /// Written as the element's id attribute when not null or empty.
        /// </summary>
        private string _footnoteId;

        private string _value;

        private List<string> _FootNotes;

        private string _ExcelAddress;

        public string ElementNs
        {
            get { return _ElementNs; }
            set { _ElementNs = value; }
        }
        public string Element
        {
            get { return _Element; }
            set { _Element = value; }
        }


        /// <summary>
        /// With the map set and ElementNs mapped to "gaap", an Element "Revenue" gives
        /// "gaap:Revenue"; with the map null, the result is ElementNs + ":Revenue". The value is
        /// computed on every read, so it follows later changes to the map.
        /// </summary>
        public string prefixElement
        {
            get
            {
                if (InstanceClass.NamespacesPrefix == null)
                    return ElementNs + ":" + this.Element;
                else
                    return InstanceClass.NamespacesPrefix[ElementNs] + ":" + this.Element;
            }
        }


        public string ElementHref
        {
            get { return _ElementHref; }
            set { _ElementHref = value; }
        }

        public string contextRef
        {
            get { return _contextRef; }
            set { _contextRef = value; }
        }

        public string unitRef
        {
            get { return _unitRef; }
            set { _unitRef = value; }
        }

        public string decimals
        {
            get { return _decimals; }
            set { _decimals = value; }
        }

        public string precision
        {
            get { return _precision; }
            set { _precision = value; }
        }

        public string footnoteId
        {
            get { return _footnoteId; }
            set { _footnoteId = value; }
        }

        public string value
        {
            get { return _value; }
            set { _value = value; }
        }


        public List<string> FootNotes
        {
            get { return _FootNotes; }
            set { _FootNotes = value; }
        }

        public string ExcelAddress
        {
            get
            {
                return _ExcelAddress;
            }
            set { _ExcelAddress = value; }
        }

        #endregion


        /// <summary>
        /// unitRef, decimals and footnoteId are left out when null or empty; contextRef is always
        /// written, even when null. Values are written without escaping.
        /// </summary>
        public string GetXml()
        {
            string xml = "";
            // For example, prefixElement "gaap:Revenue", contextRef "c1", unitRef "USD", decimals
            // "-3" and value "1000" produce "<gaap:Revenue contextRef='c1' unitRef='USD'
            // decimals='-3' >1000</gaap:Revenue>", with a space left before the closing bracket.
            xml = "<" + prefixElement + " contextRef='" + contextRef + "' ";
            if (unitRef != null && unitRef != "")
            {
                xml += "unitRef='" + unitRef + "' ";
            }
            if (decimals != null && decimals != "")
            {
                xml += "decimals='" + decimals + "' ";
            }
            if (footnoteId != null && footnoteId != "")
            {
                xml += "id='" + footnoteId + "' ";
            }
            // prefixElement is read again for the closing tag, so the opening and closing names
            // match only while the namespace map stays the same between the two reads.
            xml += ">" + value + "</" + prefixElement + ">";

            return xml;
        }

        /// <summary>
        /// Same format as GetXml, one fact per line; an empty list gives an empty string.
        /// </summary>
        public static string GetXML(List<InstanceElement> instEls)
        {
            StringBuilder sb = new StringBuilder();
            // A null list throws here; each fact goes through the same null-or-empty tests as in
            // GetXml.
            foreach (var el in instEls)
            {
                sb.Append("<").Append(el.prefixElement).Append(" contextRef='").Append(el.contextRef).Append("' ");
                if (el.unitRef != null && el.unitRef != "")
                {
                    sb.Append("unitRef='").Append(el.unitRef).Append("' ");
                }
                if (el.decimals != null && el.decimals != "")
                {
                    sb.Append("decimals='" + el.decimals).Append("' ");
                }
                if (el.footnoteId != null && el.footnoteId != "")
                {
                    sb.Append("id='").Append(el.footnoteId).Append("' ");
                }
                sb.Append(">").Append(el.value).Append("</").Append(el.prefixElement).Append(">");
                // Every fact, including the last, is followed by a newline.
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Two facts match on element, context and unit alone; value, decimals and footnote are
        /// ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool Equal = false;

            InstanceElement otherElement = obj as InstanceElement;
            if (otherElement == null)
                return false;
            else
            {
                // The comparison uses resolved prefixes, so facts whose ElementNs values map to
                // the same prefix compare equal; a null unitRef and an empty one compare unequal,
                // although neither is written.
                if (this.prefixElement == otherElement.prefixElement && this.contextRef == otherElement.contextRef
                    && this.unitRef == otherElement.unitRef)
                {
                    Equal= true;
                }
                return Equal;
            }
        }

        public override int GetHashCode()
        {
            return re.GetHashCode() ^ im.GetHashCode();
        }


    }
}
