/*
 * Pairs an XsdElement from TaxonomyLoader with a prefix string, as a plain holder with no logic.
 */
#region Include namespaces
using TaxonomyLoader;
#endregion

namespace WebiDEAL.Models
{
    public class ClsCustXsdElement
    {
        #region Declarations
        /// <summary>
        /// Xsd Element
        /// </summary>
        XsdElement _XsdEle;
        /// <summary>
        /// Stores Prefix
        /// </summary>
        string _StrPrefix;
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets Xsd Element
        /// </summary>
        public XsdElement PropPubXsdEle
        {
            // Returns null until an element is assigned, because none is created by default.
            get { return _XsdEle; }
            set { _XsdEle = value; }
        }
        /// <summary>
        /// Gets or sets Prefix
        /// </summary>
        public string PropPubStrPrefix
        {
            // The prefix is stored exactly as given, with no checks.
            get { return _StrPrefix; }
            set { _StrPrefix = value; }
        }
        #endregion
    }
}
