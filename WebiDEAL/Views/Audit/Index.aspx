<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsAudit>" %>
<html><head><title>Audit</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Audit</h2>
<p><%= Html.ActionLink("Instances", "BindDataGridForInstance") %> | <%= Html.ActionLink("Approvals", "BindDataGridForApproval") %> | <%= Html.ActionLink("Changes", "BindDataGridForDML") %></p>
<form action="<%= Url.Action("BindDataGrid") %>" method="get">
  <p>Grid <%= Html.DropDownList("PropPubAuditMode", new SelectList(new[] { "DML", "Instance", "Error" })) %>
  Option <%= Html.DropDownList("PropPubStrOptionId", Model.PropPubEnSelItmOptions, "") %>
  Form <%= Html.DropDownList("PropPubIntId", Model.PropPubEnSelItmForms, "") %>
  <% if (Model.IsApproval) { %>User <%= Html.DropDownList("PropPubIntUserId", Model.PropPubEnSelItmUsers, "") %><% } %>
  Type <%= Html.DropDownList("PropPubStrAuditType", Model.PropPubEnSelItmAuditTypes, "") %>
  From <input type="text" name="ProPubDTFromDate" /> To <input type="text" name="ProPubDTToDate" />
  <input type="submit" value="Show" /></p>
</form>
</body></html>
