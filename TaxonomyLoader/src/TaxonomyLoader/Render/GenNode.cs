/*
 * Serializable tree node for rendering that carries a presentation arc, its element details, a
 * label, a depth in Dept and a parent link; nodes are ordered by Dept through CompareTo.
 */
using System;

namespace TaxonomyLoader.Render
{
    [Serializable]
    public class GenNode : IComparable
    {
        private string presentationLink;

        public string PresentationLink
        {
            get { return presentationLink; }
            set { presentationLink = value; }
        }
        private int dept = 0;

        public int Dept
        {
            get { return dept; }
            set { dept = value; }
        }
        /// <summary>
        /// Serializing a node also serializes its ParentNode chain and its PreArc and
        /// XelementDetails objects, so those types must be serializable as well.
        /// </summary>
        private GenNode parentNode;

        public GenNode ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }
        private string labelname;

        public string Labelname
        {
            get { return labelname; }
            set { labelname = value; }
        }
        private PresentationArc preArc;

        public PresentationArc PreArc
        {
            get { return preArc; }
            set { preArc = value; }
        }
        private XsdElement xelementDetails;

        public XsdElement XelementDetails
        {
            get { return xelementDetails; }
            set { xelementDetails = value; }
        }

        #region IComparable Members

        /// <summary>
        /// Returns 0 for equal Dept, -1 for a lower Dept and 1 for a higher Dept,
        /// so GenNode lists sort by Dept.
        /// </summary>
        public int CompareTo(object obj)
        {
            int retVal = 0;
            GenNode GN = obj as GenNode;
            if (GN != null)
            {
                if (Dept == GN.Dept) { retVal = 0; }
                else
                {

                    retVal = Dept < GN.Dept ? -1 : 1;
                }

            }
            return retVal;
        }

        #endregion
    }
}
