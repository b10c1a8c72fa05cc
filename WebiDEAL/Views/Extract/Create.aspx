<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsExtractModel>" %>
<html><head><title>Create query</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Create query</h2>
<% Html.RenderPartial("Form", Model); %>
</body></html>
