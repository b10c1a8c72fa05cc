<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><title>XBRL validator</title></head><body>
<h2>Instance validated</h2>
<p><%= Html.ActionLink("Home", "Index", "Home") %></p>
</body></html>
