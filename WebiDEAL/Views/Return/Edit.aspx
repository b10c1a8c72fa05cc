<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturn>" %>
<html><head><title>Edit return</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Edit return</h2>
<% Html.RenderPartial("Form", Model); %>
</body></html>
