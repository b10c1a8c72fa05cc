<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsErrorModel>" %>
<html><head><title>Error</title></head><body>
<h2>An error occurred</h2>
<pre><%= Html.Encode(Model.Error) %></pre>
<p><%= Html.ActionLink("Home", "Index", "Home") %></p>
</body></html>
