<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturnList>" %>
<html><head><title>Returns</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Returns</h2>
<% if (Model.PropPubHasNew) { %><p><%= Html.ActionLink("New return", "Create") %></p><% } %>
<table>
<% foreach (var Ret in Model.PropPubLstReturns) { %>
  <tr><td><%= Ret.PropPubIntId %></td><td><%= Html.Encode(Ret.PropPubStrName) %></td><td><%= Html.Encode(Ret.PropPubStrVersion) %></td>
  <td><%= Html.ActionLink("Edit", "Edit", new { PropPubIntId = Ret.PropPubIntId }) %></td></tr>
<% } %>
</table>
</body></html>
