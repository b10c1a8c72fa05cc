/*
 * Holds a node name and a list of path strings, both starting empty.
 */
using System.Collections.Generic;

namespace TaxonomyLoader.Render
{
    public class CustomObj
    {
        public string Nodename = "";
        public List<string> NodePath = new List<string>();
    }
}
