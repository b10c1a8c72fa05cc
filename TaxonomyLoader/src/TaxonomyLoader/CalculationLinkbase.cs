using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace TaxonomyLoader
{
    /// <summary>
    /// A calculation linkbase file, together with the schema file that refers to it.
    /// </summary>
    public class CalculationLinkbase
    {
        public string FileName { get; set; }
        public string SchemaFileName { get; set; }
        public List<CalculationLink> CalculationLinks { get; set; }
        public List<RoleRef> Roles { get; set; }
    }

    /// <summary>
    /// One calculationLink: its role and title, and its arc trees.
    /// </summary>
    public class CalculationLink
    {
        public string Role { get; set; }
        public string Title { get; set; }
        public List<CalculationArc> CalcArcs { get; set; }
    }

    /// <summary>
    /// A calculation arc with its from and to sides resolved to hrefs through the locators. Sorted
    /// by Order.
    /// </summary>
    public class CalculationArc : IComparable
    {
        public string ArcRole { get; set; }
        public string FromLabel { get; set; }
        public string ToLabel { get; set; }
        public string FromHref { get; set; }
        public string ToHref { get; set; }
        public string Show { get; set; }
        public string Title { get; set; }
        public string Use { get; set; }
        public double Weight { get; set; }
        public double Order { get; set; }
        public double Priority { get; set; }
        public List<CalculationArc> Children { get; set; }

        public CalculationArc()
        {
            Children = new List<CalculationArc>();
        }

        /// <summary>
        /// Copies every value of arc; the copy gets a new, empty Children list of its own.
        /// </summary>
        public CalculationArc(CalculationArc arc)
        {
            ArcRole = arc.ArcRole; FromLabel = arc.FromLabel; ToLabel = arc.ToLabel;
            FromHref = arc.FromHref; ToHref = arc.ToHref; Show = arc.Show; Title = arc.Title; Use = arc.Use;
            Weight = arc.Weight; Order = arc.Order; Priority = arc.Priority;
            Children = new List<CalculationArc>();
        }

        public int CompareTo(object obj)
        {
            return Order.CompareTo(((CalculationArc)obj).Order);
        }

        /// <summary>
        /// Writes one link:calculationArc line per arc in the list, not their Children, with no XML
        /// escaping.
        /// </summary>
        public static string GetString(List<CalculationArc> arcs)
        {
            StringBuilder retVal = new StringBuilder();
            foreach (CalculationArc ca in arcs)
            {
                retVal.Append("<link:calculationArc xlink:type=\"arc\" xlink:arcrole=\"" + ca.ArcRole + "\" xlink:from=\"" + ca.FromLabel + "\" xlink:to=\"" + ca.ToLabel + "\" order=\"" + ca.Order.ToString(CultureInfo.InvariantCulture) + "\" weight=\"" + ca.Weight.ToString(CultureInfo.InvariantCulture) + "\"/>");
                retVal.Append(Environment.NewLine);
            }
            return retVal.ToString();
        }
    }
}
