<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsLoginModel>" %>
<html><head><title>Login</title></head><body>
<h2>Login</h2>
<% using (Html.BeginForm("Login", "Login")) { %>
  <%= Html.ValidationSummary() %>
  <p><%= Html.LabelFor(m => m.LoginId) %> <%= Html.TextBoxFor(m => m.LoginId) %></p>
  <p><%= Html.LabelFor(m => m.Password) %> <%= Html.PasswordFor(m => m.Password) %></p>
  <p><input type="submit" value="Login" /></p>
<% } %>
<p><%= Html.ActionLink("Register", "Index", "Register") %></p>
</body></html>
