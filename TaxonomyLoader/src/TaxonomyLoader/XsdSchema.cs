/*
 * Holds an in-memory model of an XBRL taxonomy schema and its reference linkbase parts, and builds
 * XML text fragments from parts of that model. XsdSchema gathers imports, linkbase references,
 * role types, element declarations, namespace prefixes and simple or complex type definitions in
 * lists that its constructor creates empty. The static helpers Import.GetImportString and
 * RoleType.GetAppInfoString turn lists into schema markup, one element per line separated by
 * Environment.NewLine. They append values as given, so callers must pass text that is already
 * valid inside an XML attribute or element. ReferenceNode collects the parts of one reference and
 * renders them as labelled text lines, and Reference, ReferenceArc and ReferenceLinkbase tie those
 * nodes to hrefs, arcs and files.
 */
using System;
using System.Collections.Generic;
namespace TaxonomyLoader
{
    using System;
    using System.ComponentModel;
    using System.Text;
    /// <summary>
    /// Top-level container for one schema file. The constructor fills all seven list properties
    /// with empty lists, so callers can add to them at once. The four string properties stay null
    /// until assigned. The setters accept null, so code that replaces a list should not pass null
    /// if later readers iterate it.
    /// </summary>
    public class XsdSchema
    {
        List<Import> imports;
        List<LinkbaseRef> linkbaseRefs;
        List<RoleType> roleTypes;
        List<XsdElement> elements;
        String targetNamespace;
        String documentation;
        /// <summary>
        /// The default namespace declaration. Prefixed declarations are kept separately in
        /// xmlPrefNs.
        /// </summary>
        String xmlns;
        List<PrefNs> xmlPrefNs;
        List<ComplexTypeSimpleContent> complexTypes;
        List<SimpleType> simpleTypes;
        /// <summary>
        /// Name of the file the schema was read from or will be written to. Nothing in this class
        /// reads it.
        /// </summary>
        String fileName;
        public List<Import> Imports
        {
            get { return this.imports; }
            set { this.imports = value; }
        }

        public List<LinkbaseRef> LinkbaseRefs
        {
            get { return this.linkbaseRefs; }
            set { this.linkbaseRefs = value; }
        }

        public List<RoleType> RoleTypes
        {
            get { return this.roleTypes; }
            set { this.roleTypes = value; }
        }

        public List<XsdElement> Elements
        {
            get { return this.elements; }
            set { this.elements = value; }
        }

        public String TargetNamespace
        {
            get { return this.targetNamespace; }
            set { this.targetNamespace = value; }
        }

        public String Documentation
        {
            get { return this.documentation; }
            set { this.documentation = value; }
        }

        public String Xmlns
        {
            get { return this.xmlns; }
            set { this.xmlns = value; }
        }

        public List<PrefNs> XmlPrefNs
        {
            get { return this.xmlPrefNs; }
            set { this.xmlPrefNs = value; }
        }

        public List<ComplexTypeSimpleContent> ComplexTypes
        {
            get { return this.complexTypes; }
            set { this.complexTypes = value; }
        }

        public List<SimpleType> SimpleTypes
        {
            get { return this.simpleTypes; }
            set { this.simpleTypes = value; }
        }

        public String FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }
        /// <summary>
        /// Creates every list up front, so a new schema is empty rather than null. Code that loops
        /// over Imports, RoleTypes or Elements on a freshly built schema then finds zero items
        /// instead of throwing.
        /// </summary>
        public XsdSchema()
        {
            this.Imports = new List<Import>();
            this.LinkbaseRefs = new List<LinkbaseRef>();
            this.RoleTypes = new List<RoleType>();
            this.Elements = new List<XsdElement>();
            this.XmlPrefNs = new List<PrefNs>();
            this.ComplexTypes = new List<ComplexTypeSimpleContent>();
            this.SimpleTypes = new List<SimpleType>();
        }
    }
    /// <summary>
    /// One schema import: a namespace together with the location of the schema that defines it.
    /// GetImportString serializes a list of these.
    /// </summary>
    public class Import
    {

        String impNs;
        String impSchLoc;
        public String ImpNs
        {
            get { return this.impNs; }
            set { this.impNs = value; }
        }

        public String ImpSchLoc
        {
            get { return this.impSchLoc; }
            set { this.impSchLoc = value; }
        }
        /// <summary>
        /// Emits one self-closing xsd:import element per entry, in list order, and ends each with a
        /// newline. Two imports give two lines and an empty list gives an empty string. A null list
        /// throws when foreach starts. A null ImpNs or ImpSchLoc appends nothing, which leaves an
        /// empty attribute value.
        /// </summary>
        public static String GetImportString(List<Import> imports)
        {
            StringBuilder strbimport = new StringBuilder();
            foreach (Import i in imports)
            {
                // The xsd prefix is written literally, so the document that receives this text
                // must bind xsd to the XML Schema namespace.
                strbimport.Append("<xsd:import namespace=\"");
                strbimport.Append(i.ImpNs);
                strbimport.Append("\" schemaLocation=\"");
                strbimport.Append(i.ImpSchLoc);
                strbimport.Append("\"/>");
                strbimport.Append(Environment.NewLine);
            }
            return strbimport.ToString();
        }
    }

    /// <summary>
    /// One linkbase reference as held in the model: the target href plus its xlink role, arcrole
    /// and title. Nothing in this file serializes it. GetAppInfoString builds its own linkbaseRef
    /// lines from file names instead.
    /// </summary>
    public class LinkbaseRef
    {

        String href;
        String role;
        String arcRole;
        String title;
        public String Href
        {
            get { return this.href; }
            set { this.href = value; }
        }

        public String Role
        {
            get { return this.role; }
            set { this.role = value; }
        }

        public String ArcRole
        {
            get { return this.arcRole; }
            set { this.arcRole = value; }
        }

        public String Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
    }
    /// <summary>
    /// A custom extended-link role: its URI, the id used to refer to it, a human-readable
    /// definition and the element names it may be used on. GetAppInfoString writes a list of these
    /// as link:roleType blocks.
    /// </summary>
    public class RoleType
    {

        String roleURI;
        String id;
        String definition;
        List<String> usedOn;
        public String RoleUri
        {
            get { return this.roleURI; }
            set { this.roleURI = value; }
        }
        public String Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        public String Definition
        {
            get { return this.definition; }
            set { this.definition = value; }
        }
        public List<String> UsedOn
        {
            get { return this.usedOn; }
            set { this.usedOn = value; }
        }
        /// <summary>
        /// UsedOn starts as an empty list, so GetAppInfoString's inner loop can run on a freshly
        /// built RoleType. If the property is later set to null, that loop throws.
        /// </summary>
        public RoleType()
        {
            this.UsedOn = new List<String>();
        }
        /// <summary>
        /// Builds a complete xsd:annotation/xsd:appinfo block in a fixed order. Optional
        /// linkbaseRef lines come first, always in presentation, calculation, definition order, and
        /// each one is written only when its file name is not the empty string. One roleType block
        /// follows for each role in the given list. For example, with only a presentation file and
        /// one role that has two usedOn entries, the result has ten lines: annotation, appinfo,
        /// linkbaseRef, roleType, definition, two usedOn, and the three closing tags.
        /// </summary>
        public static String GetAppInfoString(List<RoleType> roleTyps,String prsFilNam,String calFilNam,String defFilNam)
        {
            StringBuilder strrltp = new StringBuilder();
            strrltp.Append("<xsd:annotation>");
            strrltp.Append(Environment.NewLine);
            strrltp.Append("<xsd:appinfo>");
            strrltp.Append(Environment.NewLine);
            // The check compares against "" only. A null file name is therefore not skipped, and
            // it produces a linkbaseRef whose href is empty.
            if (prsFilNam != "")
            {
                strrltp.Append("<link:linkbaseRef xlink:type=\"simple\" xlink:href=\"");
                strrltp.Append(prsFilNam);
                // The role and arcrole URIs are fixed literals. Only the href part comes from the
                // caller.
                strrltp.Append("\" xlink:role=\"http://www.xbrl.org/2003/role/presentationLinkbaseRef\" xlink:arcrole=\"http://www.w3.org/1999/xlink/properties/linkbase\"/>");
                strrltp.Append(Environment.NewLine);
            }
            if (calFilNam != "")
            {
                strrltp.Append("<link:linkbaseRef xlink:type=\"simple\" xlink:href=\"");
                strrltp.Append(calFilNam);
                strrltp.Append("\" xlink:role=\"http://www.xbrl.org/2003/role/calculationLinkbaseRef\" xlink:arcrole=\"http://www.w3.org/1999/xlink/properties/linkbase\"/>");
                strrltp.Append(Environment.NewLine);
            }
            if (defFilNam != "")
            {
                strrltp.Append("<link:linkbaseRef xlink:type=\"simple\" xlink:href=\"");
                strrltp.Append(defFilNam);
                strrltp.Append("\" xlink:role=\"http://www.xbrl.org/2003/role/definitionLinkbaseRef\" xlink:arcrole=\"http://www.w3.org/1999/xlink/properties/linkbase\"/>");
                strrltp.Append(Environment.NewLine);
            }
            // Each role becomes an opening roleType tag with roleURI and id attributes, then a
            // definition line, then its usedOn lines and a closing tag. An empty roleTyps list
            // leaves only the annotation wrapper and any linkbaseRef lines.
            foreach (RoleType r in roleTyps)
            {
                strrltp.Append("<link:roleType roleURI=\"");
                strrltp.Append(r.RoleUri);
                strrltp.Append("\" id=\"");
                strrltp.Append(r.Id);
                strrltp.Append("\">");
                strrltp.Append(Environment.NewLine);
                strrltp.Append("<link:definition>");
                strrltp.Append(r.Definition);
                strrltp.Append("</link:definition>");
                strrltp.Append(Environment.NewLine);
                // Writes one usedOn line per entry in list order. A role with no entries gets a
                // roleType block that contains only its definition.
                foreach (String u in r.UsedOn)
                {
                    strrltp.Append("<link:usedOn>");
                    strrltp.Append(u);
                    strrltp.Append("</link:usedOn>");
                    strrltp.Append(Environment.NewLine);
                }
                strrltp.Append("</link:roleType>");
                strrltp.Append(Environment.NewLine);
            }
            strrltp.Append("</xsd:appinfo>");
            strrltp.Append(Environment.NewLine);
            strrltp.Append("</xsd:annotation>");
            strrltp.Append(Environment.NewLine);
            return strrltp.ToString();
        }
    }
    /// <summary>
    /// One element (concept) declaration, with its type, substitution group, XBRL period type and
    /// balance. IsAbstract and Nillable default to false until set, and the string properties
    /// default to null.
    /// </summary>
    public class XsdElement
    {

        String name;
        String id;
        String type;
        Boolean isAbstract;
        String substitutionGroup;
        Boolean nillable;
        String periodType;
        String balance;
        /// <summary>
        /// Stored for elements that point to a typed dimension domain. Nothing in this file reads
        /// it.
        /// </summary>
        String typedDomainRef;
        List<TupleChild> tupleChildren;
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public String Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        public String Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        public Boolean IsAbstract
        {
            get { return this.isAbstract; }
            set { this.isAbstract = value; }
        }

        public String SubstitutionGroup
        {
            get { return this.substitutionGroup; }
            set { this.substitutionGroup = value; }
        }
        public Boolean Nillable
        {
            get { return this.nillable; }
            set { this.nillable = value; }
        }

        public String PeriodType
        {
            get { return this.periodType; }
            set { this.periodType = value; }
        }

        public String Balance
        {
            get { return this.balance; }
            set { this.balance = value; }
        }
        public String TypedDomainRef
        {
            get { return this.typedDomainRef; }
            set { this.typedDomainRef = value; }
        }
        /// <summary>
        /// Browsable(false) hides this list from designer and property-grid views that honour
        /// System.ComponentModel attributes. The list is not created by this class and is null
        /// until assigned.
        /// </summary>
        [Browsable(false)]
        public List<TupleChild> TupleChildren
        {
            get { return this.tupleChildren; }
            set { this.tupleChildren = value; }
        }
    }
    /// <summary>
    /// One child entry in a tuple's content model: the referenced element and its occurrence
    /// bounds. A null MinOccurs or MaxOccurs means the bound was not given, which is different from
    /// a value of zero.
    /// </summary>
    public class TupleChild
    {

        String elementRef;
        Nullable<int> minOccurs;
        Nullable<int> maxOccurs;
        public String ElementRef
        {
            get { return this.elementRef; }
            set { this.elementRef = value; }
        }

        public Nullable<int> MinOccurs
        {
            get { return this.minOccurs; }
            set { this.minOccurs = value; }
        }

        public Nullable<int> MaxOccurs
        {
            get { return this.maxOccurs; }
            set { this.maxOccurs = value; }
        }
    }
    /// <summary>
    /// A tree node for tuple contents. Href locates the element, ParentElement points back to the
    /// owning declaration, and TupleChild holds nested nodes, so a tuple inside a tuple becomes a
    /// deeper level. The child list is null until assigned and is hidden from designer views.
    /// </summary>
    public class TupleChildData
    {

        String href;
        XsdElement parentElement;
        List<TupleChildData> tupleChild;
        Nullable<int> minOccurs;
        Nullable<int> maxOccurs;
        public String Href
        {
            get { return this.href; }
            set { this.href = value; }
        }

        public XsdElement ParentElement
        {
            get { return this.parentElement; }
            set { this.parentElement = value; }
        }
        [Browsable(false)]
        public List<TupleChildData> TupleChild
        {
            get { return this.tupleChild; }
            set { this.tupleChild = value; }
        }

        public Nullable<int> MinOccurs
        {
            get { return this.minOccurs; }
            set { this.minOccurs = value; }
        }

        public Nullable<int> MaxOccurs
        {
            get { return this.maxOccurs; }
            set { this.maxOccurs = value; }
        }
    }
    /// <summary>
    /// A named simple type derived from BaseType, with optional facets in Restriction. Restriction
    /// is null until set, so readers must check it before reading facets.
    /// </summary>
    public class SimpleType
    {

        String name;
        String id;
        String documentation;
        String baseType;
        SimpleRestriction restriction;
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public String Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public String Documentation
        {
            get { return this.documentation; }
            set { this.documentation = value; }
        }

        public String BaseType
        {
            get { return this.baseType; }
            set { this.baseType = value; }
        }
        public SimpleRestriction Restriction
        {
            get { return this.restriction; }
            set { this.restriction = value; }
        }
    }
    /// <summary>
    /// Has the same shape as SimpleType. It models a complex type whose simple content restricts
    /// BaseType with the facets in Restriction, which is null until assigned.
    /// </summary>
    public class ComplexTypeSimpleContent
    {

        String name;
        String id;
        String documentation;
        String baseType;
        SimpleRestriction restriction;
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public String Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public String Documentation
        {
            get { return this.documentation; }
            set { this.documentation = value; }
        }

        public String BaseType
        {
            get { return this.baseType; }
            set { this.baseType = value; }
        }
        public SimpleRestriction Restriction
        {
            get { return this.restriction; }
            set { this.restriction = value; }
        }
    }
    /// <summary>
    /// Facet values for a restriction. The three length facets are doubles that default to 0, so an
    /// unset facet cannot be told apart from an explicit zero. Enumerations is not created here and
    /// stays null until a list is assigned.
    /// </summary>
    public class SimpleRestriction
    {
        double minLength;
        double maxLength;
        double length;
        String pattern;
        List<String> enumeration;
        public Double MinLength
        {
            get { return this.minLength; }
            set { this.minLength = value; }
        }
        public Double MaxLength
        {
            get { return this.maxLength; }
            set { this.maxLength = value; }
        }
        public Double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        public String Pattern
        {
            get { return this.pattern; }
            set { this.pattern = value; }
        }
        public List<String> Enumerations
        {
            get { return this.enumeration; }
            set { this.enumeration = value; }
        }
    }
    /// <summary>
    /// The parts of one authoritative-literature reference, each held as free text, plus the URI
    /// date, role and label of the reference resource.
    /// </summary>
    public class ReferenceNode
    {
        String publisher;
        String name;
        String number;
        String issueDate;
        String chapter;
        String article;
        String note;
        String section;
        String subsection;
        String paragraph;
        String subParagraph;
        String clause;
        String subClause;
        String appendix;
        String example;
        String page;
        String exhibit;
        String footNote;
        String sentence;
        String uri;
        DateTime uriDate;
        String role;
        String label;
        public String Publisher
        {
            get { return this.publisher; }
            set { this.publisher = value; }
        }
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public String Number
        {
            get { return this.number; }
            set { this.number = value; }
        }
        public String IssueDate
        {
            get { return this.issueDate; }
            set { this.issueDate = value; }
        }
        public String Chapter
        {
            get { return this.chapter; }
            set { this.chapter = value; }
        }
        public String Article
        {
            get { return this.article; }
            set { this.article = value; }
        }
        public String Note
        {
            get { return this.note; }
            set { this.note = value; }
        }
        public String Section
        {
            get { return this.section; }
            set { this.section = value; }
        }
        public String SubSection
        {
            get { return this.subsection; }
            set { this.subsection = value; }
        }
        public String Paragraph
        {
            get { return this.paragraph; }
            set { this.paragraph = value; }
        }
        public String SubParagraph
        {
            get { return this.subParagraph; }
            set { this.subParagraph = value; }
        }
        public String Clause
        {
            get { return this.clause; }
            set { this.clause = value; }
        }
        public String SubClause
        {
            get { return this.subClause; }
            set { this.subClause = value; }
        }
        public String Appendix
        {
            get { return this.appendix; }
            set { this.appendix = value; }
        }
        public String Example
        {
            get { return this.example; }
            set { this.example = value; }
        }
        public String Page
        {
            get { return this.page; }
            set { this.page = value; }
        }
        public String Exhibit
        {
            get { return this.exhibit; }
            set { this.exhibit = value; }
        }
        public String Footnote
        {
            get { return this.footNote; }
            set { this.footNote = value; }
        }
        public String Sentence
        {
            get { return this.sentence; }
            set { this.sentence = value; }
        }
        public String URI
        {
            get { return this.uri; }
            set { this.uri = value; }
        }
        public DateTime URIDate
        {
            get { return this.uriDate; }
            set { this.uriDate = value; }
        }
        public String Role
        {
            get { return this.role; }
            set { this.role = value; }
        }
        public String Label
        {
            get { return this.label; }
            set { this.label = value; }
        }
        /// <summary>
        /// DateTime.MinValue serves as the "no URI date" marker. GetRefString compares against
        /// exactly this value to decide whether to print the date line, so any code that clears the
        /// date should set it back to MinValue.
        /// </summary>
        public ReferenceNode()
        {
            this.URIDate = DateTime.MinValue;
        }
        /// <summary>
        /// Builds plain text with one "Part : value" line for each part that is not null, always in
        /// the same fixed order, from Publisher through Role. Only null is skipped, so an empty
        /// string still produces a line such as "Page : ". Label is never included. For example,
        /// Name "X" and Paragraph "3" with everything else unset give two lines: "Name : X" then
        /// "Paragraph : 3", each ending in a newline. A node with nothing set gives the empty
        /// string.
        /// </summary>
        public String GetRefString()
        {
            String refStr = "";
            if (this.Publisher != null)
                refStr = refStr + "Publisher : " + this.Publisher + Environment.NewLine;
            if (this.Name != null)
                refStr = refStr + "Name : " + this.Name + Environment.NewLine;
            if (this.Number != null)
                refStr = refStr + "Number : " + this.Number + Environment.NewLine;
            if (this.IssueDate != null)
                refStr = refStr + "IssueDate : " + this.IssueDate + Environment.NewLine;
            if (this.Chapter != null)
                refStr = refStr + "Chapter : " + this.Chapter + Environment.NewLine;
            if (this.Article != null)
                refStr = refStr + "Article : " + this.Article + Environment.NewLine;
            if (this.Note != null)
                refStr = refStr + "Note : " + this.Note + Environment.NewLine;
            if (this.Section != null)
                refStr = refStr + "Section : " + this.Section + Environment.NewLine;
            if (this.SubSection != null)
                refStr = refStr + "SubSection : " + this.SubSection + Environment.NewLine;
            if (this.Paragraph != null)
                refStr = refStr + "Paragraph : " + this.Paragraph + Environment.NewLine;
            if (this.SubParagraph != null)
                refStr = refStr + "SubParagraph : " + this.SubParagraph + Environment.NewLine;
            if (this.Clause != null)
                refStr = refStr + "Clause : " + this.Clause + Environment.NewLine;
            if (this.SubClause != null)
                refStr = refStr + "SubClause : " + this.SubClause + Environment.NewLine;
            if (this.Appendix != null)
                refStr = refStr + "Appendix : " + this.Appendix + Environment.NewLine;
            if (this.Example != null)
                refStr = refStr + "Example : " + this.Example + Environment.NewLine;
            if (this.Page != null)
                refStr = refStr + "Page : " + this.Page + Environment.NewLine;
            if (this.Exhibit != null)
                refStr = refStr + "Exhibit : " + this.Exhibit + Environment.NewLine;
            if (this.Footnote != null)
                refStr = refStr + "Footnote : " + this.Footnote + Environment.NewLine;
            if (this.Sentence != null)
                refStr = refStr + "Sentence : " + this.Sentence + Environment.NewLine;
            if (this.URI != null)
                refStr = refStr + "URI : " + this.URI + Environment.NewLine;
            // The date is formatted with a two-digit day, the month abbreviation of the current
            // culture and a four-digit year, separated by hyphens. The output can therefore differ
            // between machines with different culture settings.
            if (this.URIDate != DateTime.MinValue)
                refStr = refStr + "URIDate : " + this.URIDate.ToString("dd-MMM-yyyy") + Environment.NewLine;
            if (this.Role != null)
                refStr = refStr + "Role : " + this.Role + Environment.NewLine;
            return refStr;
        }
    }
    /// <summary>
    /// Pairs one reference node with the href text that links it to concepts. Hrefs is a single
    /// string, not a list, so any splitting into several hrefs happens outside this class.
    /// </summary>
    public class Reference
    {
        ReferenceNode rfNode;
        String hrefs;
        public ReferenceNode RfNode
        {
            get { return this.rfNode; }
            set { this.rfNode = value; }
        }

        public String Hrefs
        {
            get { return this.hrefs; }
            set { this.hrefs = value; }
        }
    }
    /// <summary>
    /// One arc between two labelled resources in a reference link. It carries the arcrole and an
    /// Order value that defaults to 0 when no order is set.
    /// </summary>
    public class ReferenceArc
    {

        String arcRole;
        String from;
        String to;
        Double order;
        public String ArcRole
        {
            get { return this.arcRole; }
            set { this.arcRole = value; }
        }
        public String From
        {
            get { return this.from; }
            set { this.from = value; }
        }
        public String To
        {
            get { return this.to; }
            set { this.to = value; }
        }
        public Double Order
        {
            get { return this.order; }
            set { this.order = value; }
        }
    }
    /// <summary>
    /// Groups the references read from or written to one reference linkbase file, together with the
    /// schema file it belongs to. References is not created by this class and is null until a list
    /// is assigned.
    /// </summary>
    public class ReferenceLinkbase
    {

        String fileName;
        String schemaFileName;
        List<Reference> references;
        public String FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }
        public String SchemaFileName
        {
            get { return this.schemaFileName; }
            set { this.schemaFileName = value; }
        }

        public List<Reference> References
        {
            get { return this.references; }
            set { this.references = value; }
        }
    }
}
