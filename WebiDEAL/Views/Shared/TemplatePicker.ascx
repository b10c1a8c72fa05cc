<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<WebiDEAL.Models.ClsContentBuilder>" %>
<%@ Import Namespace="System.Collections.Generic" %>
<p>Return <%= Html.DropDownList("PropPubIntReturnId", new SelectList(Model.PropPubLstReturns ?? new List<WebiDEAL.Models.ClsReturn>(), "PropPubIntId", "PropPubStrName", Model.PropPubIntReturnId)) %>
   <button type="submit" name="PropPubStrPostMode" value="">Show templates</button>
   Template <%= Html.DropDownList("PropPubStrPreLnkBaseRoleURI", new SelectList(Model.PropPubLstPreLnkBases ?? new List<WebiDEAL.Models.ClsPreLnkBase>(), "PropPubStrRoleURI", "PropPubStrName", Model.PropPubStrPreLnkBaseRoleURI)) %>
   <button type="submit" name="PropPubStrPostMode" value="SELPRELNK">Open</button></p>
