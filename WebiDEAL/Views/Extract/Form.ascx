<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<WebiDEAL.Models.ClsExtractModel>" %>
<% using (Html.BeginForm()) { %>
  <%= Html.ValidationSummary() %>
  <%= Html.HiddenFor(m => m.PropPubIntQueryId) %><%= Html.HiddenFor(m => m.PropPubIntReturnId) %><%= Html.HiddenFor(m => m.PropPubIntTemplateId) %>
  <p>Name <%= Html.TextBoxFor(m => m.PropPubStrQueryName) %> Active <%= Html.CheckBoxFor(m => m.PropPubBoolIsActive) %></p>
  <p>Provider <%= Html.DropDownListFor(m => m.PropPubStrSourceProviderId, Model.PropPubEnSeleLstItmSourceProvider) %>
     Reporting date column <%= Html.TextBoxFor(m => m.PropPubStrRptDtClmnName) %></p>
  <p>Query<br /><%= Html.TextAreaFor(m => m.PropPubStrQuery) %><br /><input type="button" id="BtnColumns" value="Columns" onclick="FillMapColumns()" /> <span id="SpColumnsMsg"></span></p>
  <% if (Model.PropPubEnColLstTblClmn != null) { %><%= Html.CollapsibleList("TVTableColumn", Model.PropPubEnColLstTblClmn, Tbl => Tbl.PropPubEnChildren, Tbl => Html.Encode(Tbl.PropPubStrName)) %><% } %>
  <%= Html.MappingGrid(Model.PropPubEnMTDestColmns ?? new WebiDEAL.Models.MapTable[0], Map => Map.DestColmnName, Map => Map.MapColmnName) %>
  <p><input type="submit" value="Save" /></p>
<% } %>
<script type="text/javascript">
  // The columns the query gives on its provider, a choice in each mapping row that writes the row's MapColmnName, which Save posts.
  function FillMapColumns() {
    var Req = new XMLHttpRequest();
    Req.open("GET", "<%= Url.Action("GetQueryResult") %>?PropPubStrSourceProviderId=" + encodeURIComponent(document.getElementById("PropPubStrSourceProviderId").value)
      + "&PropPubStrQuery=" + encodeURIComponent(document.getElementById("PropPubStrQuery").value));
    Req.onload = function () {
      var Res = JSON.parse(Req.responseText), Columns = Res[0].PropPubLstColumns;
      document.getElementById("SpColumnsMsg").textContent = Res[1] == "1" ? "" : "Query failed: " + Res[1];
      for (var i = 0, Row; (Row = document.getElementById("TrMap" + i)) != null; i++) {
        var Hid = Row.getElementsByTagName("input")[1], Cell = Hid.parentNode, Lst = Cell.getElementsByTagName("select")[0];
        if (Lst == null) { Lst = document.createElement("select"); Cell.appendChild(Lst); Cell.getElementsByTagName("span")[0].style.display = "none"; }
        Lst.options.length = 0;
        Lst.add(new Option("", ""));
        if (Hid.value != "" && Columns.indexOf(Hid.value) < 0) Lst.add(new Option(Hid.value, Hid.value));
        Columns.forEach(function (Col) { Lst.add(new Option(Col, Col)); });
        Lst.value = Hid.value;
        Lst.onchange = function () { this.parentNode.getElementsByTagName("input")[0].value = this.value; };
      }
    };
    Req.send();
  }
  if (document.getElementById("PropPubStrQuery").value != "") FillMapColumns();
</script>
