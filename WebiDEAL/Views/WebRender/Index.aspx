<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsWebRenderListModel>" %>
<html><head><title>Web render</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Web render</h2>
<table>
<% foreach (var Inst in Model.ObjEnWebRenderMod) { %>
  <tr><td><%= Html.Encode(Inst.PropPubStrFormName) %></td><td><%= Html.Encode(Inst.PropPubStrReportingDate) %></td>
  <td><a href="<%= Url.Content("~/WebRender/Render/" + Uri.EscapeDataString(Inst.PropPubStrInstanceName) + "/" + Inst.PropPubIntFormId) %>">Render</a></td></tr>
<% } %>
</table>
</body></html>
