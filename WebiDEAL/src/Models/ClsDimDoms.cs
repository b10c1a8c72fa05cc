/*
 * Reads the presentation data for one return from the XML repository and groups its DimDom entries
 * into dimensions, each with its list of domain members. FunPubSelectByPreLnkBaseRoleURI first
 * looks the return up in Returns.xml and opens that return's PreLnkBases.xml only when the return
 * has a non-empty XSDPath. From the PreLnkBase elements whose RoleURI matches, it collects every
 * DimDom element and groups them by their Dim attribute. It then builds one ClsDimDoms per Dim
 * value, with one ClsDoms for each element in that group. ClsCategoryListModel only holds a
 * settable sequence of category models.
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

    #region XBRL Portal Class -- ClsDimDoms
    public class ClsDimDoms
    {
        #region Private Variables
        /// <summary>
        /// Both paths are built once per instance from two settings joined with no separator, so
        /// together they must name a folder ending in a separator for "Returns.xml" to land inside
        /// it.
        /// </summary>
        readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
        readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";
        #endregion

        #region Public Properties

        /// <summary>
        ///  Property to set and get Dim Dom Order.
        /// </summary>
        public decimal PropPubDecDimOrder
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
        ///  Property to set and get Dim Text value.
        /// </summary>
        public string PropPubStrDimText
        {
            get;
            set;
        }

        /// <summary>
        ///  Property to set and get Is type dim ture or false.
        /// </summary>
        public bool PropPubBoolIsTypeDim
        {
            get;
            set;
        }
 
        /// <summary>
        ///  Property to set and get list of dom.
        /// </summary>
        public IEnumerable<ClsDoms> PropPubLstDoms
        {
            get;
            set;
        }
        #endregion

        #region Public Functions

        /// <summary>
        ///  Returns selected or all dim dom based on Return id and roleuri 
        /// </summary>
        /// <param name="ParamIntReturnId">Contains Return Id</param>
        /// <param name="ParamStrRoleURI">Contains Rol URI</param>
        /// <returns>IEnumerable<ClsDimDoms>.</returns>
        public IEnumerable<ClsDimDoms> FunPubSelectByPreLnkBaseRoleURI(int ParamIntReturnId, string ParamStrRoleURI)
        {
            XDocument XdocReturn = XDocument.Load(PriConstStrReturnPath);

            // Int32.Parse runs on each Return that is scanned up to the first match, so a
            // non-numeric Id before the match throws. First throws InvalidOperationException when
            // no Return has the requested id.
            ClsReturn ReturnData = (from xele in XdocReturn.Descendants("Return")
                                    where Int32.Parse(xele.Attribute("Id").Value) == ParamIntReturnId
                                    select (new ClsReturn
                                    {
                                        PropPubIntId = ParamIntReturnId,
                                        PropPubStrName = xele.Attribute("Name").Value,
                                        PropPubStrXSDPath = xele.Attribute("XSDPath").Value
                                    })).First();

            // A return with an empty XSDPath yields null rather than an empty sequence, so callers
            // must test for null before enumerating.
            if (ReturnData.PropPubStrXSDPath != null && ReturnData.PropPubStrXSDPath != string.Empty)
            {
                XDocument xDoc = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");

                // This query is lazy, so each later enumeration scans the document again. Every
                // PreLnkBase must carry a RoleURI, and every DimDom beneath a match must carry a
                // Dim.
                var preLnkBases = xDoc.Descendants("PreLnkBase").Where(a => a.Attribute("RoleURI").Value == ParamStrRoleURI).Descendants("DimDom");

                // Yields one key per distinct Dim value. For DimDom rows with Dim A, B, A, the
                // loop runs twice, and A's group holds both of its rows.
                var dimEleSet = (from DimEle in preLnkBases select (DimEle.Attribute("Dim").Value)).Distinct();
                List<ClsDimDoms> dimEleList = new List<ClsDimDoms>();
                foreach (var dimEle in dimEleSet)
                {
                    IEnumerable<XElement> node = preLnkBases.Where(a => a.Attribute("Dim").Value == dimEle);
                    List<ClsDoms> domList = new List<ClsDoms>();
                    foreach (XElement item in node)
                    {
                        domList.Add(new ClsDoms 
                        {
                            PropPubStrDom = item.Attribute("Dom").Value,
                            PropPubStrDomText = item.Attribute("DomText").Value,
                            PropPubBoolIsSelected = Boolean.Parse(item.Attribute("Selected").Value)
                        });
                    }
                    // DimOrder, Dim, DimText and TypeDim come from the first row of the group
                    // only, so these values on later rows with the same Dim are ignored.
                    // Decimal.Parse and Boolean.Parse throw on malformed text.
                    dimEleList.Add(new ClsDimDoms
                    {
                        PropPubDecDimOrder = Decimal.Parse(node.First().Attribute("DimOrder").Value),
                        PropPubStrDim = node.First().Attribute("Dim").Value,
                        PropPubStrDimText = node.First().Attribute("DimText").Value,
                        PropPubLstDoms = domList.AsEnumerable(),
                        PropPubBoolIsTypeDim = Boolean.Parse(node.First().Attribute("TypeDim").Value)
                    });
                }
                return (dimEleList.AsEnumerable());
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Holds a settable sequence of ClsCategoryModel items alongside whatever it inherits from
    /// ClsMasterModel.
    /// </summary>
    public class ClsCategoryListModel : ClsMasterModel
    {
        #region Public Properties
        /// <summary>
        /// Property to set and get enumerable list of ClsCategoryModel.
        /// </summary>
        public IEnumerable<ClsCategoryModel> PropPubEnCategoryMod 
        {
            get;
            set;
        }
        #endregion

    }
}
