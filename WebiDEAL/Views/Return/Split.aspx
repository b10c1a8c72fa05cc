<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsPreLnkBase>" %>
<%@ Import Namespace="System.Collections.Generic" %>
<html><head><title>Split template</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Split <%= Html.Encode(Model.PropPubStrName) %></h2>
<% using (Html.BeginForm()) { %>
  <%= Html.ValidationSummary() %>
  <input type="hidden" name="VDReturnId" value="<%= ViewData["VDReturnId"] %>" />
  <%= Html.HiddenFor(m => m.PropPubStrRoleURI) %>
  <p>New name <%= Html.TextBoxFor(m => m.PropPubStrSplitName) %></p>
  <% int i = 0; foreach (var Dim in Model.PropPubLstDimDoms ?? new List<WebiDEAL.Models.ClsDimDoms>()) { int j = 0; %>
  <p><%= Html.Encode(Dim.PropPubStrDimText) %>
    <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubStrDim" value="<%= Html.AttributeEncode(Dim.PropPubStrDim) %>" />
    <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubStrDimText" value="<%= Html.AttributeEncode(Dim.PropPubStrDimText) %>" />
    <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubDecDimOrder" value="<%= Dim.PropPubDecDimOrder %>" />
    <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubBoolIsTypeDim" value="<%= Dim.PropPubBoolIsTypeDim %>" />
    <% foreach (var Dom in Dim.PropPubLstDoms) { %>
      <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubStrDom" value="<%= Html.AttributeEncode(Dom.PropPubStrDom) %>" />
      <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubStrDomText" value="<%= Html.AttributeEncode(Dom.PropPubStrDomText) %>" />
      <input type="checkbox" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubBoolIsSelected" value="true" <%= Dom.PropPubBoolIsSelected ? "checked=\"checked\"" : "" %> /><input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubBoolIsSelected" value="false" /><%= Html.Encode(Dom.PropPubStrDomText) %>
    <% j++; } %>
  </p>
  <% i++; } %>
  <p><input type="submit" value="Split" /></p>
<% } %>
</body></html>
