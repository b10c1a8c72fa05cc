<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<WebiDEAL.Models.ClsExtractModel>" %>
<% using (Html.BeginForm()) { %>
  <%= Html.ValidationSummary() %>
  <%= Html.HiddenFor(m => m.PropPubIntQueryId) %><%= Html.HiddenFor(m => m.PropPubIntReturnId) %><%= Html.HiddenFor(m => m.PropPubIntTemplateId) %>
  <p>Name <%= Html.TextBoxFor(m => m.PropPubStrQueryName) %> Active <%= Html.CheckBoxFor(m => m.PropPubBoolIsActive) %></p>
  <p>Provider <%= Html.DropDownListFor(m => m.PropPubStrSourceProviderId, Model.PropPubEnSeleLstItmSourceProvider) %>
     Reporting date column <%= Html.TextBoxFor(m => m.PropPubStrRptDtClmnName) %></p>
  <p>Query<br /><%= Html.TextAreaFor(m => m.PropPubStrQuery) %></p>
  <% if (Model.PropPubEnColLstTblClmn != null) { %><%= Html.CollapsibleList("TVTableColumn", Model.PropPubEnColLstTblClmn, Tbl => Tbl.PropPubEnChildren, Tbl => Html.Encode(Tbl.PropPubStrName)) %><% } %>
  <%= Html.MappingGrid(Model.PropPubEnMTDestColmns ?? new WebiDEAL.Models.MapTable[0], Map => Map.DestColmnName, Map => Map.MapColmnName) %>
  <p><input type="submit" value="Save" /></p>
<% } %>
