<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturnPreLnkBase>" %>
<html><head><title>Extract</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Extract queries</h2>
<form action="<%= Url.Action("Index") %>" method="get">
  <p>Return <%= Html.DropDownList("FormId", new SelectList(Model.PropPubEnSelLstItmReturns, "Value", "Text", Model.PropPubIntId), new { onchange = "FillTemplates()" }) %>
     Template <%= Html.DropDownList("TemplateId", new SelectList(Model.PropPubEnSelLstItmPreLnkBases, "Value", "Text", Model.PropPubIntPreLnkBaseId)) %>
     <input type="submit" id="BtnShow" value="Show" /></p>
</form>
<script type="text/javascript">
  // The templates of the chosen return, so that Show sends the TemplateId the action reads; no template, no Show.
  function FillTemplates() {
    var Req = new XMLHttpRequest(), Lst = document.getElementById("TemplateId");
    Req.open("GET", "<%= Url.Action("GetTemplatesByForm") %>?PropPubIntId=" + document.getElementById("FormId").value);
    Req.onload = function () {
      Lst.options.length = 0;
      JSON.parse(Req.responseText).forEach(function (Tpl) { Lst.add(new Option(Tpl.Text, Tpl.Value)); });
      document.getElementById("BtnShow").disabled = Lst.options.length == 0;
    };
    Req.send();
  }
  if (document.getElementById("TemplateId").options.length == 0) FillTemplates();
</script>
<% if (Model.PropPubBoolIsBack) { %>
  <p><a href="<%= Url.Content("~/Extract/Create/" + Model.PropPubIntId + "/" + Model.PropPubIntPreLnkBaseId) %>">New query</a>
     <%= Html.ActionLink("Queries", "GetQuerriesByTemplate", new { PropPubIntId = Model.PropPubIntId, PropPubIntPreLnkBaseId = Model.PropPubIntPreLnkBaseId }) %></p>
  <form action="<%= Url.Action("Edit") %>" method="get"><p>Query id <input type="text" name="id" /> <button type="submit">Edit</button></p></form>
  <form action="<%= Url.Action("ChangeQueryStatus") %>" method="get"><p>Query id <input type="text" name="PropPubIntQueryId" /> Active <input type="checkbox" name="PropPubBoolIsActive" value="true" /><input type="hidden" name="PropPubBoolIsActive" value="false" /> <button type="submit">Set status</button></p></form>
<% } %>
</body></html>
