/*
 * Serializable holder for one rendered section: a role URI and title, an index, string-keyed
 * DataTables in Dict, a string-to-string map in DictFoot, a tuple DataSet, a text table and the
 * section's GenNode list.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace TaxonomyLoader.Render
{
    [Serializable]
    public class PrimeObject
    {
        private int primeIndex = 0;

        public int PrimeIndex
        {
            get { return primeIndex; }
            set { primeIndex = value; }
        }
        /// <summary>
        /// Dict and DictFoot start as empty dictionaries, while the other reference fields stay
        /// null until set; either setter can still replace a dictionary with null.
        /// </summary>
        private Dictionary<string, DataTable> dict = new Dictionary<string, DataTable>();

        public Dictionary<string, DataTable> Dict
        {
            get { return dict; }
            set { dict = value; }
        }
        private Dictionary<string, string> dictFoot = new Dictionary<string, string>();

        public Dictionary<string, string> DictFoot
        {
            get { return dictFoot; }
            set { dictFoot = value; }
        }
        private DataSet dsTuple;

        public DataSet DsTuple
        {
            get { return dsTuple; }
            set { dsTuple = value; }
        }
        private DataTable dtText;

        public DataTable DtText
        {
            get { return dtText; }
            set { dtText = value; }
        }
        private string roleUri;

        public string RoleUri
        {
            get { return roleUri; }
            set { roleUri = value; }
        }
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private List<GenNode> lstGenItem;

        public List<GenNode> LstGenItem
        {
            get { return lstGenItem; }
            set { lstGenItem = value; }
        }
    }
}
