/*
 * ValidateBO holds three strings, a source cell, a destination cell and a name. Each is exposed as
 * a get/set property over its own private field, with no checks.
 */
using System.Windows;
using System.Windows.Controls;

namespace BridgeTool.PL.UserControls
{    
    public class ValidateBO
    {
        private string sourcecell;

        public string Sourcecell
        {
            get { return sourcecell; }
            set { sourcecell = value; }
        }
        private string destinationcell;

        public string Destinationcell
        {
            get { return destinationcell; }
            set { destinationcell = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

    }
}
