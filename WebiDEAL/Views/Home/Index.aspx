<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsMasterModel>" %>
<html><head><title>Home</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Welcome <%= Html.Encode(Session["LoginId"]) %></h2>
</body></html>
