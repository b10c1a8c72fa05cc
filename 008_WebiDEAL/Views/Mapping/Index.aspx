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
<p>Units: <% foreach (var Unit in Model.PropPubStrArrUnitScaleDetails) { %><%= Html.Encode(Unit.PropPubUnitsId) %> <% } %></p>
<% if (Model.PropPubLstStaging != null) { %><p>Codes: <% foreach (var Code in Model.PropPubLstStaging) { %><%= Html.Encode(Code.PropPubStrCode) %> <% } %></p><% } %>
<%= Model.PropPubStrContent %>
</body></html>
