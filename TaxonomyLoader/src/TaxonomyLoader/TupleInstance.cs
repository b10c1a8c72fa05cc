/*
 * Models one XBRL tuple as a tree node: its element identity, the plain facts it contains and the
 * nested tuples beneath it. Its qualified name is resolved through the shared
 * InstanceClass.NamespacesPrefix map, and TupleId and TupleGroupId are identifiers that callers
 * set.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    public class TupleInstance
    {
        private string _ElementNs;
        private string _Element;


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
        /// Uses the prefix mapped to ElementNs when the shared map exists, and otherwise the
        /// namespace string itself, so the name reflects whatever map is in place when it is read.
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


        private string _ElementHref;
        public string ElementHref
        {
            get { return _ElementHref; }
            set { _ElementHref = value; }
        }

        private List<InstanceElement> _ChildElements;

        public List<InstanceElement> ChildElements
        {
            get { return _ChildElements; }
            set { _ChildElements = value; }
        }

        private List<TupleInstance> _ChildTuples;

        public List<TupleInstance> ChildTuples
        {
            get { return _ChildTuples; }
            set { _ChildTuples = value; }
        }

        /// <summary>
        /// Both child lists start empty, so callers can add to them straight away.
        /// </summary>
        public TupleInstance()
        {
            ChildElements = new List<InstanceElement>();
            ChildTuples = new List<TupleInstance>();
        }


        private string _TupleId;

        public string TupleId
        {
            get { return _TupleId; }
            set { _TupleId = value; }
        }
	

        private int _TupleGroupId;

        public int TupleGroupId
        {
            get { return _TupleGroupId; }
            set { _TupleGroupId = value; }
        }
	
    }
}
