/*
 * Holds one rendered fact as plain strings: its primary element, dimension names, value, date,
 * context reference, unit and decimals. No value is parsed or checked, so numbers and dates keep
 * whatever text was assigned.
 */
using System.Collections.Generic;

namespace WebiDEAL.Models
{
    public class ClsRenderingVELDALIX
    {
        /// <summary>
        /// Stores Primary element
        /// </summary>
        string _StrPrimaryElement;

        /// <summary>
        /// Gets or sets _StrPrimaryElement 
        /// </summary>
        public string PropPubStrPrimaryElement
        {
            // Returns null until a primary element name is assigned.
            get { return _StrPrimaryElement; }
            set { _StrPrimaryElement = value; }
        }

        /// <summary>
        /// Stores dimensions
        /// </summary>
        List<string> _LstDimension;

        /// <summary>
        /// Gets or sets _LstDimension
        /// </summary>
        public List<string> PropPubLstDimension
        {
            // No list is created by default, so this returns null until one is assigned. The
            // setter keeps a reference to the given list, so later changes to that list show here.
            get { return _LstDimension; }
            set { _LstDimension = value; }
        }

        /// <summary>
        /// Stores value
        /// </summary>
        string _StrValue;

        /// <summary>
        /// Gets or sets _StrValue 
        /// </summary>
        public string PropPubStrValue
        {
            // The value stays text even when it holds a number.
            get { return _StrValue; }
            set { _StrValue = value; }
        }

        /// <summary>
        /// Stores date
        /// </summary>
        string _StrDate;

        /// <summary>
        /// Gets or sets _StrDate 
        /// </summary>
        public string PropPubStrDate
        {
            // The date is kept as text, and no format is enforced.
            get { return _StrDate; }
            set { _StrDate = value; }
        }

        /// <summary>
        /// Stores context reference
        /// </summary>
        string _StrContextRef;

        /// <summary>
        /// Gets or sets _StrContextRef 
        /// </summary>
        public string PropPubStrContextRef
        {
            // The context reference is kept as text, with no link to any context object.
            get { return _StrContextRef; }
            set { _StrContextRef = value; }
        }

        /// <summary>
        /// Stores unit
        /// </summary>
        string _Unit;

        /// <summary>
        /// Gets or sets _Unit 
        /// </summary>
        public string PropPubUnit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <summary>
        /// Stores decimals
        /// </summary>
        string _Decimals;

        /// <summary>
        /// Gets or sets _Decimals 
        /// </summary>
        public string PropPubDecimals
        {
            // Decimals stays a string, so callers must parse it before doing arithmetic.
            get { return _Decimals; }
            set { _Decimals = value; }
        }

    }
}
