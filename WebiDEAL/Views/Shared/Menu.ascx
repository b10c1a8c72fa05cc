<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<IEnumerable<WebiDEAL.Models.ClsOptionsModel>>" %>
<%@ Import Namespace="System.Collections.Generic" %>
<ul id="menu">
<% foreach (var Group in (Model ?? new List<WebiDEAL.Models.ClsOptionsModel>()).Where(Opt => Opt.ParentId == "")) { %>
  <li><%= Html.Encode(Group.OptionName) %>
    <ul>
    <% foreach (var Page in Model.Where(Opt => Opt.ParentId == Group.OptionId)) { %>
      <li><%= Html.ActionLink(Page.OptionName, "Index", Page.OptionId) %></li>
    <% } %>
    </ul>
  </li>
<% } %>
  <li><%= Html.ActionLink("Log out", "LogOut", "Login") %></li>
</ul>
