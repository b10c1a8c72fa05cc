/*
 * Loads unit definitions from UnitsDetail.xml in the configured XML data folder into
 * ClsUnitScaleDetails items. FunPubFillUnitDetails replaces the stored list on every call and
 * returns it as an array.
 */
#region Include namespace
using System.Configuration;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System;
#endregion

namespace WebiDEAL.Models
{
    public class ClsUnitScaleDetailsCollection
    {
        /// <summary>
        /// Starts empty, so the property returns an empty list before any load.
        /// </summary>
        private List<ClsUnitScaleDetails> _LstUnitScaleDetails = new List<ClsUnitScaleDetails>();

        public List<ClsUnitScaleDetails> PropPubLstUnitScaleDetails
        {
            get { return _LstUnitScaleDetails; }
            set { _LstUnitScaleDetails = value; }
        }

        #region FunPubFillUnitDetails

        /// <summary>
        /// To Get List of XML Documents
        /// </summary>
        /// <returns>ClsUnitScaleDetails</returns>
        public ClsUnitScaleDetails[] FunPubFillUnitDetails()
        {
            XDocument ObjXmlReader = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "UnitsDetail.xml");
            // Reads the UnitID children of the UnitDetails root. ToList runs the query at once, so
            // a missing Id, Type or UnitDetail throws here.
            _LstUnitScaleDetails = (from dr in ObjXmlReader.Elements("UnitDetails").Elements("UnitID")
                                    select new ClsUnitScaleDetails()
                                    {
                                        // A UnitDetail with child elements is a ratio: its detail
                                        // is set to "" and its Numerator and Denominator are read.
                                        // Plain text fills the detail and leaves both parts "".
                                        // E.g. Numerator a and Denominator b give "", "a", "b".
                                        PropPubUnitsId = dr.Attribute("Id").Value,
                                        PropPubUnitType = dr.Element("Type").Value,
                                        PropPubUnitDetail = dr.Element("UnitDetail").HasElements ? "" : dr.Element("UnitDetail").Value,
                                        PropPubNumerator = dr.Element("UnitDetail").HasElements ? dr.Element("UnitDetail").Element("Numerator").Value : "",
                                        PropPubDenominator = dr.Element("UnitDetail").HasElements ? dr.Element("UnitDetail").Element("Denominator").Value : ""
                                    }).ToList();
            // ToArray copies the list, so changing the returned array leaves
            // PropPubLstUnitScaleDetails unchanged.
            return _LstUnitScaleDetails.ToArray();
        }
        #endregion
    }
}
