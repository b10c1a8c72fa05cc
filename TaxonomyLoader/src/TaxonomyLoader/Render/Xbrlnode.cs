/*
 * Holds a node's data text, its context reference and a list of hierarchy strings. All three start
 * empty rather than null, so a new instance never returns null from them.
 */
using System.Collections.Generic;

namespace TaxonomyLoader.Render
{
    public class Xbrlnode
    {
        string nodeData = "";

        public string NodeData
        {
            get { return nodeData; }
            set { nodeData = value; }
        }
        string contextRef = "";

        public string ContextRef
        {
            get { return contextRef; }
            set { contextRef = value; }
        }
        List<string> hierarchy = new List<string>();

        public List<string> Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }
    }
}
