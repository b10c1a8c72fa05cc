<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<WebiDEAL.Models.ClsCategoryModel>" %>
<% using (Html.BeginForm()) { %>
  <%= Html.ValidationSummary() %>
  <p>Name <%= Html.TextBoxFor(m => m.PropPubStrName) %></p>
  <p>Active <%= Html.CheckBoxFor(m => m.PropPubBoolIsActive) %></p>
  <p>Forms <%= Html.ListBox("RequestedSelected", new MultiSelectList(Model.PropPubIEForms.Concat(Model.PropPubIESelForms), "PropPubIntId", "PropPubStrName", Model.PropPubIESelForms.Select(Frm => Frm.PropPubIntId))) %></p>
  <p><input type="submit" value="Save" /></p>
<% } %>
