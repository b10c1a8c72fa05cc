<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsCategoryListModel>" %>
<html><head><title>Categories</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Categories</h2>
<% if (Model.PropPubHasNew) { %><p><%= Html.ActionLink("New category", "Create") %></p><% } %>
<table>
<% foreach (var Cat in Model.PropPubEnCategoryMod) { %>
  <tr><td><%= Html.Encode(Cat.PropPubStrName) %></td><td><%= Html.Encode(string.Join(", ", Cat.RequestedSelected)) %></td>
  <td><% if (Model.PropPubHasEdit) { %><%= Html.ActionLink("Edit", "Edit", new { id = Cat.PropPubIntId }) %><% } %></td></tr>
<% } %>
</table>
</body></html>
