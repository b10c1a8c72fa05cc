<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsContentBuilder>" %>
<%@ Import Namespace="System.Collections.Generic" %>
<html><head><title>Content builder</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Content builder</h2>
<% using (Html.BeginForm()) { %>
  <% Html.RenderPartial("TemplatePicker", Model); %>
  <% if (Model.PropPubStrContent != null) { %>
  <p>Primary elements vertical <%= Html.CheckBox("PropPubIsPriEleVert", Model.PropPubIsPriEleVert) %></p>
  <% int i = 0; foreach (var Dim in Model.PropPubLstDimDoms ?? new List<WebiDEAL.Models.ClsDimDoms>()) { int j = 0; %>
  <p><%= Html.Encode(Dim.PropPubStrDimText) %>
    <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubStrDim" value="<%= Html.AttributeEncode(Dim.PropPubStrDim) %>" />
    <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubStrDimText" value="<%= Html.AttributeEncode(Dim.PropPubStrDimText) %>" />
    <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubDecDimOrder" value="<%= Dim.PropPubDecDimOrder %>" />
    <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubBoolIsTypeDim" value="<%= Dim.PropPubBoolIsTypeDim %>" />
    <% foreach (var Dom in Dim.PropPubLstDoms) { %>
      <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubStrDom" value="<%= Html.AttributeEncode(Dom.PropPubStrDom) %>" />
      <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubStrDomText" value="<%= Html.AttributeEncode(Dom.PropPubStrDomText) %>" />
      <input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubBoolIsSelected" value="<%= Dom.PropPubBoolIsSelected %>" />
      <%= Html.Encode(Dom.PropPubStrDomText) %> remove <input type="checkbox" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubBoolIsRemoved" value="true" /><input type="hidden" name="PropPubLstDimDoms[<%= i %>].PropPubLstDoms[<%= j %>].PropPubBoolIsRemoved" value="false" />
    <% j++; } %>
  </p>
  <% i++; } %>
  <p><button type="submit" name="PropPubStrPostMode" value="SAVE">Save layout</button> <%= ViewData["timetaken"] %></p>
  <%= Model.PropPubStrContent %>
  <% } %>
<% } %>
<% if (Model.PropPubStrContent != null) { int k = 0; string Tpl = "<input type=\"hidden\" name=\"ReturnId\" value=\"" + Model.PropPubIntReturnId + "\" /><input type=\"hidden\" name=\"PreLinkBase\" value=\"" + Html.AttributeEncode(Model.PropPubStrPreLnkBaseRoleURI) + "\" />"; %>
<h3>Custom elements</h3>
<% foreach (var CustEle in Model.PropPubCustEles ?? new List<string>()) { %>
<form action="<%= Url.Action("FunPubRenameCustEle") %>" method="get"><%= Tpl %><input type="hidden" name="CustEleName" value="<%= Html.AttributeEncode(CustEle) %>" />
  <p><%= Html.Encode(CustEle) %> new name <input type="text" name="CustEleNewName" /> <button type="submit">Rename</button>
     mapped cell <input type="text" name="StrCellId" value="<%= Model.PropPubPriEleCnt + 1 + k++ %>~1" /> <button type="submit" formaction="<%= Url.Action("FunPubDeleteCustEle") %>">Delete</button></p>
</form>
<% } %>
<form action="<%= Url.Action("FunPubCreateCustEle") %>" method="get"><%= Tpl %>
  <p>New custom element <input type="text" name="CustEleName" /> <button type="submit">Create</button></p>
</form>
<% } %>
</body></html>
