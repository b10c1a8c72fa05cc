<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturnPreLnkBase>" %>
<html><head><title>Extract</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Extract queries</h2>
<form action="<%= Url.Action("Index") %>" method="get">
  <p>Return <%= Html.DropDownList("FormId", new SelectList(Model.PropPubEnSelLstItmReturns, "Value", "Text", Model.PropPubIntId)) %>
     Template <%= Html.DropDownList("TemplateId", new SelectList(Model.PropPubEnSelLstItmPreLnkBases, "Value", "Text", Model.PropPubIntPreLnkBaseId)) %>
     <input type="submit" value="Show" /></p>
</form>
<% if (Model.PropPubBoolIsBack) { %>
  <p><a href="<%= Url.Content("~/Extract/Create/" + Model.PropPubIntId + "/" + Model.PropPubIntPreLnkBaseId) %>">New query</a>
     <%= Html.ActionLink("Queries", "GetQuerriesByTemplate", new { PropPubIntId = Model.PropPubIntId, PropPubIntPreLnkBaseId = Model.PropPubIntPreLnkBaseId }) %></p>
<% } %>
</body></html>
