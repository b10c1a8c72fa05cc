<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsInstanceLog>" %>
<html><head><title>Create instance</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Create instance</h2>
<form action="<%= Url.Action("FunPubInsertInstanceLog") %>" method="post">
  <p>Form <%= Html.DropDownList("DDLFormId", Model.PropPubEnForms) %></p>
  <p>Reporting date <input type="text" name="ParamDTRptDate" /></p>
  <p>Extract <input type="checkbox" name="PropPubBoolIsExtract" value="true" /><input type="hidden" name="PropPubBoolIsExtract" value="false" />
     Instance <input type="checkbox" name="PropPubBoolIsInstance" value="true" /><input type="hidden" name="PropPubBoolIsInstance" value="false" /></p>
  <p><input type="submit" value="Queue" /></p>
</form>
</body></html>
