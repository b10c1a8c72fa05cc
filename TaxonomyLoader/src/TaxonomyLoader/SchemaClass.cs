using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TaxonomyLoader
{
    /// <summary>
    /// Reads one taxonomy schema file: its target namespace, imports, linkbaseRefs, roleTypes and
    /// global elements. QNames such as types and substitution groups are kept as
    /// "namespaceURI:localName", for example "http://www.xbrl.org/2003/instance:item".
    /// </summary>
    public class SchemaClass
    {
        static readonly XNamespace xsd = "http://www.w3.org/2001/XMLSchema";
        static readonly XNamespace link = "http://www.xbrl.org/2003/linkbase";
        static readonly XNamespace xlink = "http://www.w3.org/1999/xlink";
        static readonly XNamespace xbrli = "http://www.xbrl.org/2003/instance";
        static readonly XNamespace xbrldt = "http://xbrl.org/2005/xbrldt";

        public XsdSchema ReadSchema(string path)
        {
            XElement root = XDocument.Load(path).Root;
            XsdSchema retVal = new XsdSchema();
            retVal.TargetNamespace = (string)root.Attribute("targetNamespace");
            foreach (XElement imp in root.Elements(xsd + "import"))
                retVal.Imports.Add(new Import { ImpNs = (string)imp.Attribute("namespace"), ImpSchLoc = (string)imp.Attribute("schemaLocation") });
            foreach (XElement lnb in root.Descendants(link + "linkbaseRef"))
                retVal.LinkbaseRefs.Add(new LinkbaseRef { Href = (string)lnb.Attribute(xlink + "href"), Role = (string)lnb.Attribute(xlink + "role"), ArcRole = (string)lnb.Attribute(xlink + "arcrole"), Title = (string)lnb.Attribute(xlink + "title") });
            foreach (XElement rt in root.Descendants(link + "roleType"))
            {
                RoleType roleType = new RoleType { RoleUri = (string)rt.Attribute("roleURI"), Id = (string)rt.Attribute("id"), Definition = (string)rt.Element(link + "definition") };
                roleType.UsedOn.AddRange(rt.Elements(link + "usedOn").Select(u => u.Value));
                retVal.RoleTypes.Add(roleType);
            }
            foreach (XElement el in root.Elements(xsd + "element"))
            {
                XsdElement xele = new XsdElement();
                xele.Name = (string)el.Attribute("name");
                xele.Id = (string)el.Attribute("id");
                xele.Type = GetQName(el, (string)el.Attribute("type"));
                xele.SubstitutionGroup = GetQName(el, (string)el.Attribute("substitutionGroup"));
                xele.IsAbstract = (bool?)el.Attribute("abstract") ?? false;
                xele.Nillable = (bool?)el.Attribute("nillable") ?? false;
                xele.PeriodType = (string)el.Attribute(xbrli + "periodType");
                xele.Balance = (string)el.Attribute(xbrli + "balance");
                xele.TypedDomainRef = (string)el.Attribute(xbrldt + "typedDomainRef");
                // A tuple lists its content as element references inside its complex type.
                List<XElement> refs = el.Elements(xsd + "complexType").Descendants(xsd + "element").Where(r => r.Attribute("ref") != null).ToList();
                if (refs.Count > 0)
                    xele.TupleChildren = refs.Select(r => new TupleChild { ElementRef = GetQName(r, (string)r.Attribute("ref")), MinOccurs = GetOccurs(r, "minOccurs"), MaxOccurs = GetOccurs(r, "maxOccurs") }).ToList();
                retVal.Elements.Add(xele);
            }
            return retVal;
        }

        /// <summary>
        /// Turns a prefixed name into "namespaceURI:localName" through the namespaces in scope at
        /// el; a name without a prefix takes the default namespace. Null stays null.
        /// </summary>
        private string GetQName(XElement el, string prefixedName)
        {
            if (prefixedName == null)
                return null;
            int colon = prefixedName.IndexOf(':');
            XNamespace ns = colon < 0 ? el.GetDefaultNamespace() : el.GetNamespaceOfPrefix(prefixedName.Substring(0, colon));
            return (ns == null ? "" : ns.NamespaceName) + ":" + prefixedName.Substring(colon + 1);
        }

        /// <summary>
        /// A given minOccurs or maxOccurs, or null when it is absent or "unbounded".
        /// </summary>
        private int? GetOccurs(XElement el, string name)
        {
            int value;
            return int.TryParse((string)el.Attribute(name), out value) ? value : (int?)null;
        }
    }
}
