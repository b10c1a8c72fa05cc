<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsMapping>" %>
<%@ Import Namespace="System.Collections.Generic" %>
<html><head><title>Mapping</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Mapping</h2>
<% using (Html.BeginForm()) { %>
  <p>Return <%= Html.DropDownList("PropPubIntReturnId", new SelectList(Model.PropPubLstReturns ?? new List<WebiDEAL.Models.ClsReturn>(), "PropPubIntId", "PropPubStrName", Model.PropPubIntReturnId)) %>
     Template <%= Html.DropDownList("PropPubStrPreLnkBaseRoleURI", new SelectList(Model.PropPubLstPreLnkBases ?? new List<WebiDEAL.Models.ClsPreLnkBase>(), "PropPubStrRoleURI", "PropPubStrName", Model.PropPubStrPreLnkBaseRoleURI)) %>
     <%= Html.HiddenFor(m => m.Start) %><%= Html.HiddenFor(m => m.End) %><%= Html.HiddenFor(m => m.Total) %>
     <input type="submit" value="Open" /> <%= ViewData["timetaken"] %></p>
<% } %>
<% if (Model.PropPubLstStaging != null) { %><p>Codes: <% foreach (var Code in Model.PropPubLstStaging) { %><%= Html.Encode(Code.PropPubStrCode) %> <% } %></p><% } %>
<% if (Model.PropPubStrContent != null) { %>
<h3>Cell mapping</h3>
<form id="FrmCell" action="<%= Url.Action("FunPubApplyMapping") %>" method="post" onsubmit="return FillCell(this);"><%= Html.AntiForgeryToken() %>
  <input type="hidden" name="PropPubIntReturnId" value="<%= Model.PropPubIntReturnId %>" />
  <input type="hidden" name="PropPubStrRoleURI" value="<%= Html.AttributeEncode(Model.PropPubStrPreLnkBaseRoleURI) %>" />
  <input type="hidden" name="PropPubPriEle" /><input type="hidden" name="PropPubStrDimDoms" /><input type="hidden" name="PropPubStrPeriodType" />
  <input type="hidden" name="PropPubStrDataType" /><input type="hidden" name="PropPubIsCustom" value="false" />
  <p>Cell <input type="text" name="PropPubStrCell" size="8" /> code <input type="text" name="PropPubStrCode" />
     <button type="submit">Map</button> <button type="submit" id="BtnRemove" formaction="<%= Url.Action("FunPubRemoveMapping") %>">Remove</button>
     <button type="submit" formaction="<%= Url.Action("FunPubGetProperties") %>">Properties</button></p>
  <p>Unit <select name="PropPubStrUnitId"><% foreach (var Unit in Model.PropPubStrArrUnitScaleDetails) { %><option><%= Html.Encode(Unit.PropPubUnitsId) %></option><% } %></select>
     multiplier <input type="text" name="PropPubIntMultiplier" value="0" size="8" />
     from <input type="text" name="PropPubChrFS" value="p" size="1" /> years <input type="text" name="PropPubIntFY" value="0" size="2" /> months <input type="text" name="PropPubIntFM" value="0" size="2" /> days <input type="text" name="PropPubIntFD" value="0" size="2" />
     to <input type="text" name="PropPubChrTS" value="p" size="1" /> years <input type="text" name="PropPubIntTY" value="0" size="2" /> months <input type="text" name="PropPubIntTM" value="0" size="2" /> days <input type="text" name="PropPubIntTD" value="0" size="2" />
     formula <input type="text" name="PropPubStrFormula" />
     <button type="submit" formaction="<%= Url.Action("FunPubSaveProperties") %>">Save properties</button></p>
</form>
<script type="text/javascript">
  // The cell's element, members, period and data type, as the grid keeps them (HidPriId_<row>, HidDimDom_<column>; a custom element's cell holds HidIsCust).
  function FillCell(Frm) {
    var Id = Frm.PropPubStrCell.value.split("~"), Cell = null, Hids = document.querySelectorAll("input[id='HidCellId']");
    for (var i = 0; i < Hids.length; i++) if (Hids[i].value == Frm.PropPubStrCell.value) Cell = Hids[i].parentNode;
    if (Cell == null) { alert("No cell " + Frm.PropPubStrCell.value + " in the grid"); return false; }
    var Cust = Cell.querySelector("input[id='HidIsCust']") != null;
    function Hid(Name) { var Inp = document.getElementById(Name); return Cust || Inp == null ? "" : Inp.value; }
    Frm.PropPubIsCustom.value = Cust;
    Frm.PropPubPriEle.value = Hid("HidPriId_" + Id[0]);
    Frm.PropPubStrDimDoms.value = Hid("HidDimDom_" + Id[1]);
    Frm.PropPubStrPeriodType.value = Hid("HidPerType_" + Id[0]);
    Frm.PropPubStrDataType.value = Hid("HidDataType_" + Id[0]);
    return true;
  }
  // A mapped cell's X removes its code.
  function BindDelCurrMapCode(Span) {
    var Frm = document.getElementById("FrmCell");
    Frm.PropPubStrCell.value = Span.parentNode.parentNode.querySelector("input[id='HidCellId']").value;
    Frm.requestSubmit(document.getElementById("BtnRemove"));
  }
</script>
<%= Model.PropPubStrContent %>
<% } %>
</body></html>
