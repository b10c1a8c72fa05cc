<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<WebiDEAL.Models.ClsReturn>" %>
<% using (Html.BeginForm(null, null, FormMethod.Post, new { enctype = "multipart/form-data" })) { %>
  <%= Html.ValidationSummary() %>
  <input type="hidden" name="PropPubIntId" value="<%= Model.PropPubIntId %>" />
  <p>Name <%= Html.TextBoxFor(m => m.PropPubStrName) %> Version <%= Html.TextBoxFor(m => m.PropPubStrVersion) %> Active <%= Html.CheckBoxFor(m => m.PropPubBoolIsActive) %></p>
  <p>Instance namespace <%= Html.TextBoxFor(m => m.PropPubStrInstanceNameSpace) %> Taxonomy namespace <%= Html.TextBoxFor(m => m.PropPubStrTaxonomyNameSpace) %></p>
  <p>Period <%= Html.DropDownListFor(m => m.PropPubIntPeriodId, Model.PropPubLstPeriod) %> Href <%= Html.TextBoxFor(m => m.PropPubStrHref) %></p>
  <% if (Model.PropPubIntId != 0) { %>
  <p>Taxonomy zip <input type="file" name="PropPubStrTaxonomyPath" /> <button type="submit" name="PropPubStrPostBackMode" value="UPLOAD">Upload</button>
     <button type="submit" name="PropPubStrPostBackMode" value="RESETTAX">Reset taxonomy</button></p>
  <p>Entry schema <% if (Model.PropPubXsdFiles != null) { %><%= Html.DropDownListFor(m => m.PropPubStrXSDPath, Model.PropPubXsdFiles) %><% } else { %><%= Html.TextBoxFor(m => m.PropPubStrXSDPath) %><% } %></p>
  <% if (Model.PropPubLstPreLnkBase != null) { int i = 0; foreach (var Plb in Model.PropPubLstPreLnkBase) { %>
  <p><input type="hidden" name="PropPubLstPreLnkBase[<%= i %>].PropPubIntId" value="<%= Plb.PropPubIntId %>" />
     <input type="checkbox" name="PropPubLstPreLnkBase[<%= i %>].PropPubBoolIsSelected" value="true" <%= Plb.PropPubBoolIsSelected ? "checked=\"checked\"" : "" %> /><input type="hidden" name="PropPubLstPreLnkBase[<%= i %>].PropPubBoolIsSelected" value="false" />
     <%= Html.Encode(Plb.PropPubStrName) %> <%= Html.ActionLink("Split", "Split", new { ReturnId = Model.PropPubIntId, PreLinkBase = Plb.PropPubStrRoleURI }) %></p>
  <% i++; } } %>
  <% } %>
  <p><button type="submit" name="PropPubStrPostBackMode" value="SAVE">Save</button> <button type="submit" name="PropPubStrPostBackMode" value="COPY">Reload</button></p>
<% } %>
<% if (Model.PropPubLstPreLnkBase != null && Model.PropPubLstPreLnkBase.Any()) { %>
<form action="<%= Url.Action("FunPubCopyPreLnkBase") %>" method="post"><input type="hidden" name="ReturnId" value="<%= Model.PropPubIntId %>" />
  <p>Template <%= Html.DropDownList("PreLinkBase", new SelectList(Model.PropPubLstPreLnkBase, "PropPubStrRoleURI", "PropPubStrName")) %> new name <input type="text" name="NewPreLnkName" />
     <button type="submit">Copy</button> <button type="submit" formaction="<%= Url.Action("FunPubRenamePreLnkBase") %>">Rename</button></p>
</form>
<% } %>
