<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsRegisterModel>" %>
<html><head><title>Register</title></head><body>
<h2>Register</h2>
<% using (Html.BeginForm()) { %>
  <p>Registration key <%= Html.TextBoxFor(m => m.PropPubStrRegisterVal) %> <input type="submit" value="Register" /></p>
  <p><%= Html.Encode(Model.PropPubStrMessage) %></p>
<% } %>
</body></html>
