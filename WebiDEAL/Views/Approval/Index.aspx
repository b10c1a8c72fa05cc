<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsInstanceLogListModel>" %>
<html><head><title>Approval</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Approval</h2>
<table>
<% foreach (var Inst in Model.PropPubEnInstanceLogMod) { %>
  <tr><td><%= Inst.FormId %></td><td><%= Inst.ReportingDate.ToString("dd-MMM-yyyy") %></td><td><%= Inst.Status %></td><td><%= Html.Encode(Inst.UserId) %></td>
  <td><a href="<%= Url.Action("ChangeApprovalStatus", new { FormId = Inst.FormId, DTC = Inst.DTC.ToString("dd-MMM-yyyy hh:mm:ss tt") }) %>">Approve</a></td>
  <td><form action="<%= Url.Action("ChangeRejectionStatus") %>" method="post"><input type="hidden" name="FormId" value="<%= Inst.FormId %>" /><input type="hidden" name="DTC" value="<%= Inst.DTC.ToString("dd-MMM-yyyy hh:mm:ss tt") %>" /><input type="text" name="Comment" /><input type="submit" value="Reject" /></form></td></tr>
<% } %>
</table>
</body></html>
