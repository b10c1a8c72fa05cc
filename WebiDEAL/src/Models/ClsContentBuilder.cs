/*
 * Holds the editing state for one content layout, identified by a return id and a role URI. It
 * moves two parts of that state to and from storage: the dimension domains and the flag for
 * whether primary elements are laid out vertically. FunPubSelect builds a fresh instance with both
 * filled in, and FunPubSave writes them back through the matching ClsPreLnkBase. FunPubSave needs
 * the return id and role URI to be set already, as FunPubSelect does. The list, content, table,
 * post-mode and paging properties are plain holders that neither method fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace WebiDEAL.Models
{
    /// <summary>
    /// FunPubSelect leaves the instance it is called on unchanged and returns a new one. Its flag
    /// comes from the first ClsPreLnkBase of the return whose PropPubStrRoleURI equals the given
    /// role URI, and LINQ's First throws InvalidOperationException if none matches. FunPubSave
    /// loads the ClsPreLnkBase by return id and role URI, overwrites its flag and dimension domains
    /// with this instance's values, then calls FunPubUpdate with the return id.
    /// </summary>
    public class ClsContentBuilder : ClsMasterModel
    {
        //Proper PropPubIntReturnId
        private int intReturnId;
        //Proper PropPubLstReturns
        private IEnumerable<ClsReturn> lstReturns;
        //Proper PropPubStrPreLnkBaseRoleURI
        private string strPreLnkBaseRoleURI;
        //Proper PropPubLstPreLnkBases
        private IEnumerable<ClsPreLnkBase> lstPreLnkBases;

        //Proper PropPubCustEles
        private IEnumerable<string> strCustEles;

        //Proper PropPubLstDimDoms
        private IEnumerable<ClsDimDoms> lstDimDoms;

        //Proper PropPubPriEleCnt
        private int intPriEleCnt;

        //Proper PropPubIsPriEleVert
        private bool boolPriEleCnt;

        //Proper PropPubStrContent
        private string strContent;

        //Proper PropPubTblContView
        private Tbl tblContView;

        //Proper PropPubStrPostMode
        private string strPostMode;

        //Proper Index
        private int _start = 0;
        /// <summary>
        /// A new instance starts with the window 0 to 1000, and neither setter checks that End
        /// stays at or above Start.
        /// </summary>
        private int _end = 1000;
        public int Start { get { return _start; } set { _start = value; } }
        public int End { get { return _end; } set { _end = value; } }

        //Proper Total
        private int intTotal;
        /// <summary>
        /// Total is only stored here, and nothing in this class computes it.
        /// </summary>
        public int Total { get => intTotal; set => intTotal = value; }

        //Prop PropPubIntReturnId
        public int PropPubIntReturnId { get => intReturnId; set => intReturnId = value; }

        //Prop PropPubLstReturns
        public IEnumerable<ClsReturn> PropPubLstReturns { get => lstReturns; set => lstReturns = value; }

        //Prop PropPubStrPreLnkBaseRoleURI
        public string PropPubStrPreLnkBaseRoleURI { get => strPreLnkBaseRoleURI; set => strPreLnkBaseRoleURI = value; }

        //Prop PropPubLstPreLnkBases
        public IEnumerable<ClsPreLnkBase> PropPubLstPreLnkBases { get => lstPreLnkBases; set => lstPreLnkBases = value; }

        //Prop PropPubCustEles
        public IEnumerable<string> PropPubCustEles { get => strCustEles; set => strCustEles = value; }

        //Prop PropPubLstDimDoms
        public IEnumerable<ClsDimDoms> PropPubLstDimDoms { get => lstDimDoms; set => lstDimDoms = value; }

        //Prop PropPubPriEleCnt
        public int PropPubPriEleCnt { get => intPriEleCnt; set => intPriEleCnt = value; }

        //Prop PropPubIsPriEleVert
        public bool PropPubIsPriEleVert { get => boolPriEleCnt; set => boolPriEleCnt = value; }

        //Prop PropPubStrContent
        public string PropPubStrContent { get => strContent; set => strContent = value; }

        //Prop PropPubTblContView
        public Tbl PropPubTblContView { get => tblContView; set => tblContView = value; }

        //Prop PropPubStrPostMode
        public string PropPubStrPostMode { get => strPostMode; set => strPostMode = value; }

        //Mtd FunPubSelect
        public ClsContentBuilder FunPubSelect(int ParamIntReturnId, string ParamStrRoleURI)
        {
            //Obj objContBuild
            ClsContentBuilder objContBuild = new ClsContentBuilder();

            //Prop FunPubSelect.objContBuild.PropPubIntReturnId
            objContBuild.PropPubIntReturnId = ParamIntReturnId;

            //Prop FunPubSelect.objContBuild.PropPubStrPreLnkBaseRoleURI
            objContBuild.PropPubStrPreLnkBaseRoleURI = ParamStrRoleURI;

            //Prop FunPubSelect.objContBuild.PropPubLstDimDoms
            objContBuild.PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(ParamIntReturnId, ParamStrRoleURI);

            //Prop FunPubSelect.objContBuild.PropPubIsPriEleVert
            objContBuild.PropPubIsPriEleVert = new ClsPreLnkBase().FunPubSelectByReturnId(ParamIntReturnId).First(objLnkBase => objLnkBase.PropPubStrRoleURI == objContBuild.PropPubStrPreLnkBaseRoleURI).PropPubBoolIsPriEleVert;

            //Return objContBuild
            return objContBuild;
        }

        //Mtd FunPubSave
        public void FunPubSave()
        {
            //Obj objPreLnkBase
            ClsPreLnkBase objPreLnkBase = new ClsPreLnkBase();

            //Set objPreLnkBase
            objPreLnkBase = objPreLnkBase.FunPubSelect(PropPubIntReturnId, PropPubStrPreLnkBaseRoleURI);

            //Prop objPreLnkBase.PropPubBoolIsPriEleVert
            objPreLnkBase.PropPubBoolIsPriEleVert = PropPubIsPriEleVert;

            //Prop objPreLnkBase.PropPubLstDimDoms
            objPreLnkBase.PropPubLstDimDoms = PropPubLstDimDoms;

            //Call objPreLnkBase.FunPubUpdate
            objPreLnkBase.FunPubUpdate(PropPubIntReturnId);
        }
    }
}
