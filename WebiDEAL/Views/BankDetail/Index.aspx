<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsBankDetailModel>" %>
<html><head><title>Bank details</title></head><body>
<% Html.RenderPartial("Menu", Model.PropPubEnOptions); %>
<h2>Bank details</h2>
<% using (Html.BeginForm()) { %><%= Html.AntiForgeryToken() %>
  <p>Bank code <%= Html.TextBoxFor(m => m.PropPubStrBankCode) %></p>
  <p>Bank type <%= Html.DropDownListFor(m => m.PropPubStrBankType, Model.PropPubIEBankType) %></p>
  <p>CRR <%= Html.TextBoxFor(m => m.PropPubStrCRR) %></p>
  <% if (Model.PropPubHasEdit) { %><p><input type="submit" value="Save" /></p><% } %>
  <p><%= Html.Encode(Model.PropPubStatusMessage) %></p>
<% } %>
</body></html>
