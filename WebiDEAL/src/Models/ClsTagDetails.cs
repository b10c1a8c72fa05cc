/*
 * Carries the details of one tag: its value, unit reference, data type, period type, primary and
 * dimension node tags, context reference, multiplier, date range and a scenario flag. Every member
 * is a plain get/set wrapper over a private field, with no checks or conversions.
 */
#region Include namespace
using System.Collections.Generic;
using System.Linq;
using CommonClass;
#endregion
namespace WebiDEAL.Models
{
    public class ClsTagDetails
    {
        #region Variables

        /// <summary>
        /// Stores value
        /// </summary>
        string _Value;

        /// <summary>
        /// Stores Unitref
        /// </summary>
        string _Unitref;

        /// <summary>
        /// Stores Datatype
        /// </summary>
        string _Datatype;

        /// <summary>
        /// Stores period type
        /// </summary>
        string _PeriodType;

        /// <summary>
        /// Stores XmlNodeTag
        /// </summary>
        string _XmlNodeTagPrimary;

        /// <summary>
        /// Stores XmlNodeTag
        /// </summary>
        IEnumerable<string> _XmlNodeTagDimension;

        /// <summary>
        /// Stores ContextRef
        /// </summary>
        object _ContextRef;

        /// <summary>
        /// Stores multiplier
        /// </summary>
        string _IntMultiplier;

        /// <summary>
        /// Stores date from
        /// </summary>
        string _DTDateFrom;

        /// <summary>
        /// Stores date to
        /// </summary>
        string _DTDateTo;

        /// <summary>
        /// Stores whether the tag is a scenario
        /// </summary>
        bool _boolIsScenario;

        #endregion
        #region Properties
        /// <summary>
        /// Value
        /// </summary>
        public string PropPubStrValue { get { return _Value; } set { _Value = value; } }

        /// <summary>
        /// The unit reference is kept as text and is null until set.
        /// </summary>
        public string PropPubStrUnitref { get { return _Unitref; } set { _Unitref = value; } }

        /// <summary>
        /// The data type is stored as a string, not as a type object.
        /// </summary>
        public string PropPubStrDataType { get { return _Datatype; } set { _Datatype = value; } }

        public string PropPubStrPeriodType { get { return _PeriodType; } set { _PeriodType = value; } }

        /// <summary>
        /// Despite the Lst in its name, this holds a single string: the primary node tag.
        /// </summary>
        public string PropPubLstXmlNodeTagPrimary { get { return _XmlNodeTagPrimary; } set { _XmlNodeTagPrimary = value; } }

        /// <summary>
        /// Stores whatever sequence is assigned. A deferred LINQ query kept here runs again on
        /// every enumeration.
        /// </summary>
        public IEnumerable<string> PropPubLstXmlNodeTagDimension { get { return _XmlNodeTagDimension; } set { _XmlNodeTagDimension = value; } }

        /// <summary>
        /// Typed as object, so any value fits and callers must cast it back.
        /// </summary>
        public object PropPubObjContextRef { get { return _ContextRef; } set { _ContextRef = value; } }

        /// <summary>
        /// The multiplier is kept as text, not as a number.
        /// </summary>
        public string PropPubIntMultiplier { get { return _IntMultiplier; } set { _IntMultiplier = value; } }

        /// <summary>
        /// Both dates are strings, so nothing enforces that the from date comes before the to date.
        /// </summary>
        public string PropPubDTDateFrom { get { return _DTDateFrom; } set { _DTDateFrom = value; } }

        public string PropPubDTDateTo { get { return _DTDateTo; } set { _DTDateTo = value; } }

        /// <summary>
        /// This flag is false until set.
        /// </summary>
        public bool PropPubBoolIsScenario { get { return _boolIsScenario; } set { _boolIsScenario = value; } }
      #endregion
    }
}
