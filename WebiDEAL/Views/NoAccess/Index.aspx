<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><title>No access</title></head><body>
<h2>You have no access to this page</h2>
<p><%= Html.ActionLink("Home", "Index", "Home") %></p>
</body></html>
