<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsExtractModel>" %>
<html><head><title>Edit query</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Edit query</h2>
<% Html.RenderPartial("Form", Model); %>
</body></html>
