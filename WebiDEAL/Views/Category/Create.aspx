<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsCategoryModel>" %>
<html><head><title>Create category</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Create category</h2>
<% Html.RenderPartial("Form", Model); %>
</body></html>
