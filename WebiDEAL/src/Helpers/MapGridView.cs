/*
 * Renders a two-column HTML table that pairs destination columns with their mapped source columns,
 * one row per item. Each row also gets a small script for hover and click highlighting, and the
 * whole result is returned as a plain string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace WebiDEAL.Helpers
{
    public static class MapGridView
    {
        public static string MappingGrid<T>(this HtmlHelper html, IEnumerable<T> Collection, Func<T, string> DestColmn, Func<T, string> SourceColmn)
        {
            var sb = new StringBuilder();
            sb.Append("<table class='all' width='100%' cellspacing='0'  cellpadding='0' border='1' bordercolor='#9aa8b2' id=\"TblMap\">"
                + "<tr class='tr1' id=\"TblHeader\">"
                + "<th>Destination Columns</th>"
                + "<th>Mapped Columns</th>"
                + "</tr>");
            int i = 0;
            foreach (var item in Collection)
            {
                // Each row posts its values through hidden inputs named DestColmnName and
                // MapColmnName, and text is encoded separately for attributes and for element
                // content.
                sb.Append("<tr class='tr2' id=\"TrMap" + i + "\">"
                + "<td><input type=\"hidden\" name=\"DestColmnName\" id=\"DestColmnName\" value=\"" + html.AttributeEncode(DestColmn(item)) + "\"  />" + html.Encode(DestColmn(item)) + "</td>"
                + "<td><input type=\"hidden\" name=\"MapColmnName\" id=\"HidMapColmnName\" value=\"" + html.AttributeEncode(SourceColmn(item)) + "\" /><span id=\"SpMapColumnName\">" + html.Encode(SourceColmn(item)) + "</td>"
                + "</tr>"
                + "");


                // Row ids TrMap0, TrMap1 and so on tie each script to its row. A click removes
                // ClsSelected from every element before adding it to the clicked row, so one row
                // stays selected.
                sb.AppendLine(@"<script type='text/javascript'>
                        $(document).ready(function() {{
                            $('#TrMap" + i + @"').mouseover(function() { $(this).addClass('ClsMouseOver') });
                            $('#TrMap" + i + @"').mouseout(function() { $(this).removeClass('ClsMouseOver') });
                            $('#TrMap" + i + @"').click(function() { $('.ClsSelected').removeClass('ClsSelected'); $(this).addClass('ClsSelected') });
                        }});
                    </script>");

                i = i + 1;
            }
            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
