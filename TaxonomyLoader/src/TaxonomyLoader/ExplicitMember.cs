/*
 * Holds one explicit dimension member of an XBRL context, meaning a dimension and its domain
 * member, each with a namespace, a local name and an href, and renders it as an
 * xbrldi:explicitMember element. Both qualified names are built from the shared
 * InstanceClass.NamespacesPrefix map each time they are read, so the state of that map when GetXml
 * runs decides the output. Members sort by DimensionOrder, then by DomainOrder.
 */
using System;

namespace TaxonomyLoader
{
    public class ExplicitMember : IComparable<ExplicitMember>
    {
        private string _DimensionNs;

        public string DimensionNs
        {
            get { return _DimensionNs; }
            set { _DimensionNs = value; }
        }
        private string _Dimension;

        public string Dimension
        {
            get { return _Dimension; }
            set { _Dimension = value; }
        }
        private string _DomainNs;

        public string DomainNs
        {
            get { return _DomainNs; }
            set { _DomainNs = value; }
        }
        private string _Domain;

        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }

        /// <summary>
        /// When InstanceClass.NamespacesPrefix is set, the prefix is looked up by DimensionNs; with
        /// no map, the raw namespace is used instead. For example, DimensionNs "ns1" mapped to "p"
        /// with Dimension "Region" gives "p:Region", and with no map it gives "ns1:Region".
        /// </summary>
        public string prefixDimension
        {
            get
            {
                if (InstanceClass.NamespacesPrefix == null)
                    return DimensionNs + ":" + Dimension;
                else
                    return InstanceClass.NamespacesPrefix[DimensionNs] + ":" + Dimension;
            }
        }

        /// <summary>
        /// Follows the same rule as prefixDimension but is keyed by DomainNs, so a populated map
        /// also needs an entry for the domain namespace.
        /// </summary>
        public string prefixDomain
        {
            get
            {
                if (InstanceClass.NamespacesPrefix == null)
                    return DomainNs + ":" + Domain;
                else
                    return InstanceClass.NamespacesPrefix[DomainNs] + ":" + Domain;
            }
        }



        private string _DimensionHref;

        public string DimensionHref
        {
            get { return _DimensionHref; }
            set { _DimensionHref = value; }
        }

        private string _DomainHref;

        public string DomainHref
        {
            get { return _DomainHref; }
            set { _DomainHref = value; }
        }

        private int _DimensionOrder;

        public int DimensionOrder
        {
            get { return _DimensionOrder; }
            set { _DimensionOrder = value; }
        }
        private int _DomainOrder;

        public int DomainOrder
        {
            get { return _DomainOrder; }
            set { _DomainOrder = value; }
        }

        private bool _isScenario;

        public bool isScenario
        {
            get { return _isScenario; }
            set { _isScenario = value; }
        }

        /// <summary>
        /// The dimension goes into a single-quoted attribute and the domain member into the element
        /// text, for example &lt;xbrldi:explicitMember
        /// dimension='p:Region'&gt;q:North&lt;/xbrldi:explicitMember&gt;.
        /// </summary>
        public string GetXml()
        {
            return "<xbrldi:explicitMember dimension='" + prefixDimension + "'>" + prefixDomain + "</xbrldi:explicitMember>";
        }

        #region IComparable<ExplicitMember> Members

        /// <summary>
        /// Reference equality returns 0 at once; otherwise the lower DimensionOrder sorts first,
        /// and DomainOrder decides only when those tie. For example, (1,5) precedes (2,0), and
        /// (2,0) precedes (2,3).
        /// </summary>
        public int CompareTo(ExplicitMember other)
        {
            if (this == other)
            {
                return 0;
            }
            else
            {
                if (this.DimensionOrder < other.DimensionOrder)
                {
                    return -1;
                }
                else if (this.DimensionOrder > other.DimensionOrder)
                {
                    return 1;
                }
                else
                {
                    if (this.DomainOrder < other.DomainOrder) return -1;
                    else if (this.DomainOrder > other.DomainOrder) return 1;
                    else return -1;

                }
            }
        }

        #endregion
    }
}
