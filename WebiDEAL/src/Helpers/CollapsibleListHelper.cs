/*
 * Renders a tree of items as nested HTML lists plus a script that turns the outer list into a
 * collapsible tree with the jQuery treeview plugin. The public overload walks the root items
 * itself and hands each one to AppendChildren, which recurses through childrenProperty to any
 * depth. Both methods write into one shared StringBuilder in document order. Items with children
 * get the expandable classes and a hit-area div, the final item at each level gets the last class,
 * and every nested list starts hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;


namespace WebiDEAL.Helpers
{
    public static class CollapsibleListHelper
    {
        /// <summary>
        /// Same as the full overload with emptyContent null, which String.Format renders as empty
        /// text, so an empty root list yields one empty list item.
        /// </summary>
        public static string CollapsibleList<T>(this HtmlHelper html, string treeId,
            IEnumerable<T> rootItems, Func<T, IEnumerable<T>> childrenProperty, Func<T, string> itemContent)
        {
            return CollapsibleList(html, treeId, rootItems, childrenProperty, itemContent, null);
        }

        public static string CollapsibleList<T>(this HtmlHelper html, string treeId,
            IEnumerable<T> rootItems, Func<T, IEnumerable<T>> childrenProperty,
            Func<T, string> itemContent, string emptyContent)
        {
            var sb = new StringBuilder();

            sb.AppendFormat("<ul id='{0}'>\r\n", treeId);
              
            // Empty roots still produce the ul and the script, holding only this single
            // placeholder item, because the loop below then adds nothing.
            if (rootItems.Count() == 0)
            {
                sb.AppendFormat("<li>{0}</li>", emptyContent);
            }
            // i is the 1-based position used to spot the final item: with three roots, only the
            // pass where i is 3 equals Count() and gets the last class.
            int i = 1;
            foreach (T item in rootItems)
            {
                // A null children sequence is treated the same as an empty one, so such items
                // render as plain leaves without a hit area.
                if (childrenProperty(item) == null || childrenProperty(item).Count() == 0)
                {
                    if (rootItems.Count() == i)
                        sb.Append("<li class='last'><span>" + itemContent(item) + "</span>");
                    else
                        sb.Append("<li><span>" + itemContent(item) + "</span>");
                }
                else
                {
                    if (rootItems.Count() == i)
                        sb.Append("<li class='last expandable'><div class='hitarea expandable-hitarea'></div><span>" + itemContent(item) + "</span>");
                    else
                        sb.Append("<li class='expandable'><div class='hitarea expandable-hitarea'></div><span>" + itemContent(item) + "</span>");
                }
                // Children are written before the closing li, so each nested ul sits inside its
                // parent's list item.
                AppendChildren(sb, item, childrenProperty, itemContent);
                sb.Append("</li>");
                i++;
            }
            sb.AppendLine("</ul>");
              
                // Initialises the element with id treeId. prerendered: true makes the
                // plugin use the classes and hidden lists emitted above instead of building its
                // own.
                sb.AppendLine(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#" + treeId + @"').treeview({
                            collapsed: true,
                            animated: 'fast',
                            control: '#sidetreecontrol',
                            prerendered: true,
                            persist: 'location'
                        });
                    }});
                </script>");            

            return sb.ToString();
        }

        private static void AppendChildren<T>(StringBuilder sb, T root,
            Func<T, IEnumerable<T>> childrenProperty, Func<T, string> itemContent)
        {
            IEnumerable<T> children = childrenProperty(root);

            // Leaves emit no nested ul at all, which is what ends the recursion.
            if (children == null || children.Count() == 0)
                return;

            // Every nested level starts hidden, matching the expandable class given to its parent
            // item.
            sb.AppendLine("\r\n<ul style='display: none;'>");
            int i = 1;
            foreach (var child in children)
            {
                if (childrenProperty(child) == null || childrenProperty(child).Count() == 0)
                {
                    if (children.Count() == i)
                        sb.Append("<li class='last'><span>" + itemContent(child) + "</span>");
                    else
                        sb.Append("<li><span>" + itemContent(child) + "</span>");
                }
                else
                {
                    if (children.Count() == i)
                        sb.Append("<li class='last expandable'><div class='hitarea expandable-hitarea'></div><span>" + itemContent(child) + "</span>");
                    else
                        sb.Append("<li class='expandable'><div class='hitarea expandable-hitarea'></div><span>" + itemContent(child) + "</span>");
                }
                AppendChildren(sb, child, childrenProperty, itemContent);
                sb.Append("</li>");
                i++;
            }
            sb.AppendLine("</ul>");
        }

        private static void RenderLi<T>(StringBuilder sb, T item, Func<T, string> itemContent)
        {
            sb.AppendFormat("<li class='expandable'><div class='hitarea expandable-hitarea'></div><span>{0}<span></li>", itemContent(item));
        }
    }
}
