/*
 * Reads the primary element (PriEle) entries for one return and role URI from the XML repository
 * and returns them as ClsPriEles objects. Both query methods start the same way: they find the
 * return in Returns.xml and return null when its XSDPath is empty. Otherwise they open that
 * return's PreLnkBases.xml and take the PriEle descendants of the PreLnkBase elements whose
 * RoleURI matches. FunPubSelectPriByPreLnkBaseRoleURI reduces these to one object per distinct Pri
 * and fills only the Pri id and its text. FunPubSelectByPreLnkBaseRoleURI keeps every element and
 * fills all five properties, including the dimension and the selected flag.
 */
namespace WebiDEAL.Models
{
    #region Required namaspace
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using System.Xml.Linq;
    #endregion

    #region XBRL Portal Class -- ClsPriEles
    public class ClsPriEles
    {
        #region Private Variables
        /// <summary>
        /// These are the repository folder and the Returns.xml path inside it. Both are built per
        /// instance from configuration, with no separator inserted between the two settings.
        /// </summary>
        readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
        readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";
        #endregion

        #region Public Properties
        /// <summary>
        ///  Property to set and get Pri Id.
        /// </summary>
        public string PropPubStrPri
        {
            get;
            set;
        }
        /// <summary>
        ///  Property to set and get Pri Text.
        /// </summary>
        public string PropPubStrPriText
        {
            get;
            set;
        }
        /// <summary>
        ///  Property to set and get Dim Id.
        /// </summary>
        public string PropPubStrDim
        {
            get;
            set;
        }
        /// <summary>
        ///  Property to set and get Dim Text.
        /// </summary>
        public string PropPubStrDimText
        {
            get;
            set;
        }
        /// <summary>
        ///  Property to set and get Pri Selected value either true or false.
        /// </summary>
        public bool PropPubBoolIsSelected
        {
            get;
            set;
        }
        #endregion

        #region Public Functions

        /// <summary>
        ///  Returns selected or all pri based on Return id and roleuri 
        /// </summary>
        /// <param name="ParamIntReturnId">Contains Return Id</param>
        /// <param name="ParamStrRoleURI">Contains Rol URI</param>
        /// <returns>IEnumerable<ClsPriEles>.</returns>
        public IEnumerable<ClsPriEles> FunPubSelectPriByPreLnkBaseRoleURI(int ParamIntReturnId, string ParamStrRoleURI)
        {
            XDocument XdocReturn = XDocument.Load(PriConstStrReturnPath);

            // First throws InvalidOperationException when no Return has the requested id, so an
            // unknown id surfaces as an exception rather than as null. A non-numeric Id on any
            // Return scanned before the match makes Int32.Parse throw.
            ClsReturn ReturnData = (from xele in XdocReturn.Descendants("Return")
                                    where Int32.Parse(xele.Attribute("Id").Value) == ParamIntReturnId
                                    select (new ClsReturn
                                    {
                                        PropPubIntId = ParamIntReturnId,
                                        PropPubStrName = xele.Attribute("Name").Value,
                                        PropPubStrXSDPath = xele.Attribute("XSDPath").Value
                                    })).First();

            // Only a return with a non-empty XSDPath gets its presentation file read; otherwise
            // the caller receives null, not an empty list.
            if (ReturnData.PropPubStrXSDPath != null && ReturnData.PropPubStrXSDPath != string.Empty)
            {
                // Each return keeps its own PreLnkBases.xml in a subfolder named by its id; for
                // example, id 12 reads the data folder followed by /12/PreLnkBases.xml.
                XDocument xDoc = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");

                var PreLnkBases = xDoc.Descendants("PreLnkBase").Where(a => a.Attribute("RoleURI").Value == ParamStrRoleURI).Descendants("PriEle");

                // Distinct collapses repeated Pri values, so a Pri that appears under several
                // dimensions yields one entry. For example, Pri rows P1, P2, P1 produce two
                // objects.
                var PriEleSet = (from PriEle in PreLnkBases select (PriEle.Attribute("Pri").Value)).Distinct();
                List<ClsPriEles> priEleList = new List<ClsPriEles>();
                foreach (var PriEle in PriEleSet)
                {
                    // The first element with this Pri supplies the text, so PriText on later
                    // duplicates is not read. Dim, DimText and PropPubBoolIsSelected stay at their
                    // defaults of null, null and false.
                    XElement node = PreLnkBases.Where(a => a.Attribute("Pri").Value == PriEle).First();

                    priEleList.Add(new ClsPriEles
                    {
                        PropPubStrPri = node.Attribute("Pri").Value,
                        PropPubStrPriText = node.Attribute("PriText").Value
                    });
                }
                return (priEleList.AsEnumerable());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///  Returns selected or all pri based on Return id and roleuri 
        /// </summary>
        /// <param name="ParamIntReturnId">Contains Return Id</param>
        /// <param name="ParamStrRoleURI">Contains Rol URI</param>
        /// <returns>IEnumerable<ClsPriEles>.</returns>
        public IEnumerable<ClsPriEles> FunPubSelectByPreLnkBaseRoleURI(int ParamIntReturnId, string ParamStrRoleURI)
        {
            XDocument XdocReturn = XDocument.Load(PriConstStrReturnPath);

            ClsReturn ReturnData = (from xele in XdocReturn.Descendants("Return")
                                    where Int32.Parse(xele.Attribute("Id").Value) == ParamIntReturnId
                                    select (new ClsReturn
                                    {
                                        PropPubIntId = ParamIntReturnId,
                                        PropPubStrName = xele.Attribute("Name").Value,
                                        PropPubStrXSDPath = xele.Attribute("XSDPath").Value
                                    })).First();

            if (ReturnData.PropPubStrXSDPath != null && ReturnData.PropPubStrXSDPath != string.Empty)
            {
                XDocument xDoc = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");
                // Unlike the method above, this one removes no duplicates: each PriEle becomes its
                // own object, so P1 under two dimensions appears twice. The result is lazy: the
                // file is already loaded, but the attributes are read, and Boolean.Parse can
                // throw, only when the caller enumerates it.
                return (xDoc.Descendants("PreLnkBase").Where(a => a.Attribute("RoleURI").Value == ParamStrRoleURI).Descendants("PriEle").
                  Select(b => new ClsPriEles { 
                      PropPubStrDim = b.Attribute("Dim").Value, 
                      PropPubStrDimText = b.Attribute("DimText").Value, 
                      PropPubStrPri = b.Attribute("Pri").Value, 
                      PropPubStrPriText = b.Attribute("PriText").Value,
                      PropPubBoolIsSelected = Boolean.Parse(b.Attribute("Selected").Value)
                  }));
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
    #endregion
}
