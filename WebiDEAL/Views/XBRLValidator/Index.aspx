<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><title>XBRL validator</title></head><body>
<h2>XBRL validator</h2>
<p>The configured instance was run through the validator; what it finds is written to Error.xml beside the instance.</p>
<p><%= Html.ActionLink("Home", "Index", "Home") %></p>
</body></html>
