<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturn>" %>
<html><head><title>Create return</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Create return</h2>
<% Html.RenderPartial("Form", Model); %>
</body></html>
