/*
 * Holds one formula as string fields plus a list of ClsFormulaComponent items, and implements
 * ISerializable so the object and its components can be written and read back under fixed entry
 * names. GetObjectData writes six named values, and the serialization constructor reads the same
 * six names back, so the two must change together. ClsFormulaComponent is marked Serializable so
 * that the component list can be stored. ClsFormulaStatus is a separate flag-and-description pair
 * and is not serializable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace FormProc.Models
{
    [Serializable]
    public class ClsFormulaProc : ISerializable
    {
        /// <summary>
        /// Plain constructor for ordinary creation. The formatter uses the SerializationInfo
        /// constructor below when it rebuilds an object.
        /// </summary>
        public ClsFormulaProc()
        {
        }
        #region Members

        private string _strRuleID;
        private string _strType;
        /// <summary>
        /// Despite its name, this holds a single string, not a list, and it is serialized as a
        /// string.
        /// </summary>
        private string _lstClsFrmlaDescr;
        private string _strEquation;
        private string _strEqnDesc;
        /// <summary>
        /// Stays null until assigned, and GetObjectData needs it to be set.
        /// </summary>
        private List<ClsFormulaComponent> _clsFrmlaComponents;

        #endregion

        #region Properties
        /// <summary>
        /// RuleId is of primary Key for Backup data
        /// </summary>
        public string PropPubStrRuleID
        {
            set { _strRuleID = value; }
            get { return _strRuleID; }
        }

        /// <summary>
        /// ID is the ID of the formula description and is unique in the descriptions
        /// </summary>
        public string PropPubStrType
        {
            set { _strType = value; }
            get { return _strType; }
        }

        /// <summary>
        /// Descriptions are the list which values are available for the formula
        /// </summary>
        public string PropPubLstClsFormulaDescr
        {
            set { _lstClsFrmlaDescr = value; }
            get { return _lstClsFrmlaDescr; }
        }

        /// <summary>
        /// Equation is the formula set by user 
        /// and in this formula the ID of the descriptions are used 
        /// </summary>
        public string PropPubStrEquation
        {
            set { _strEquation = value; }
            get { return _strEquation; }
        }

        /// <summary>
        /// Description of the equation set by user
        /// </summary>
        public string PropPubStrEquationDesc
        {
            set { _strEqnDesc = value; }
            get { return _strEqnDesc; }
        }

        /// <summary>
        /// Formula Components List
        /// </summary>
        public List<ClsFormulaComponent> PropPubLstClsFormulaComponent
        {
            set { _clsFrmlaComponents = value; }
            get { return _clsFrmlaComponents; }
        }
        #endregion

        #region "ISerializable"
        /// <summary>
        /// Called during deserialization. GetValue throws SerializationException when a named entry
        /// is absent, so data that lacks any of these six names cannot be read back.
        /// </summary>
        public ClsFormulaProc(SerializationInfo info, StreamingContext context)
        {
            PropPubStrRuleID = (string)info.GetValue("PropPubStrRuleID", typeof(string));
            PropPubStrType = (string)info.GetValue("PropPubStrType", typeof(string));
            PropPubLstClsFormulaDescr = (string)info.GetValue("PropPubLstClsFormulaDescr", typeof(string));
            PropPubStrEquation = (string)info.GetValue("PropPubStrEquation", typeof(string));
            PropPubStrEquationDesc = (string)info.GetValue("PropPubStrEquationDesc", typeof(string));
            // The list is read back with its element type, so ClsFormulaComponent must stay
            // serializable for this cast to succeed.
            PropPubLstClsFormulaComponent = (List<ClsFormulaComponent>)info.GetValue("PropPubLstClsFormulaComponent", typeof(List<ClsFormulaComponent>));
        }

        /// <summary>
        /// Writes each property under its own property name. These names are the contract that the
        /// constructor above reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("PropPubStrRuleID", PropPubStrRuleID);
            info.AddValue("PropPubStrType", PropPubStrType);
            info.AddValue("PropPubLstClsFormulaDescr", PropPubLstClsFormulaDescr);
            info.AddValue("PropPubStrEquation", PropPubStrEquation);
            info.AddValue("PropPubStrEquationDesc", PropPubStrEquationDesc);
            // Passing the list's runtime type calls GetType on the list. A null component list
            // therefore throws NullReferenceException here, so assign at least an empty list
            // before serializing.
            info.AddValue("PropPubLstClsFormulaComponent", PropPubLstClsFormulaComponent, PropPubLstClsFormulaComponent.GetType());
        }
        #endregion
    }

        #region Class ClsFormulaComponent
        /// <summary>
        /// 1.FormulaComponent is the class which contains the Formula description
        /// 2.ID is the binding data between the formula and the formula description
        /// 3.PrimaryElement is the concepts fetched from the standard taxonomy library
        /// 4.DimDom is the combination  of Dimension and Domain, can be more than 1 or multiple per formula
        /// 5.PeriodFlag is the identification data to show wheather currentPeriod or prior or blank
        /// 6.Values can contain a Primary value or a backupString
        /// 7.FormulaValue is to support a primary value at runtime of formula check
        /// </summary>
        [Serializable]
        public class ClsFormulaComponent
        {
            #region Members

            private string _strCondition;
            private string _strId;
            private string _strPrimaryElement;
            /// <summary>
            /// Unlike the other members this is a list, so one component can carry several entries.
            /// It is null until assigned.
            /// </summary>
            private List<string> _strDimDom;
            private string _strPre;
            private string _strValue;
            /// <summary>
            /// Kept apart from _strValue, so setting a runtime value leaves the stored value
            /// untouched.
            /// </summary>
            private string _strFormulaValue;

            #endregion

            #region Properties
            /// <summary>
            /// All component members are plain pass-through storage with no checks or defaults.
            /// </summary>
            public String PropPubStrCondition
            {
                set { _strCondition = value; }
                get { return _strCondition; }
            }
            public String PropPubStrId
            {
                set { _strId = value; }
                get { return _strId; }
            }
            public String PropPubStrPrimaryElement
            {
                set { _strPrimaryElement = value; }
                get { return _strPrimaryElement; }
            }
            public List<String> PropPubStrDimDom
            {
                set { _strDimDom = value; }
                get { return _strDimDom; }
            }
            public String PropPubStrPre
            {
                set { _strPre = value; }
                get { return _strPre; }
            }
            public String PropPubStrValue
            {
                set { _strValue = value; }
                get { return _strValue; }
            }
            public String PropPubStrFormulaValue
            {
                set { _strFormulaValue = value; }
                get { return _strFormulaValue; }
            }
            #endregion
        }
        #endregion

        #region class
        /// <summary>
        /// Formula Status to identify the data stored in the xml
        /// </summary>
        public class ClsFormulaStatus
        {
            /// <summary>
            /// False by default until a caller sets it.
            /// </summary>
            private bool _blStatus;
            private string _strDescription;
            public Boolean PropPubBlStatus
            {
                set { _blStatus = value; }
                get { return _blStatus; }
            }
            public String PropPubStrDescription
            {
                set { _strDescription = value; }
                get { return _strDescription; }
            }
        }
        #endregion
}
