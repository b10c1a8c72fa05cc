/*
 * Serializable container for a whole render result: an array of PrimeObject, an instance file name
 * and a unit table. Every field is null until set.
 */
using System;
using System.Data;

namespace TaxonomyLoader.Render
{
    [Serializable]
    public class EntireObject
    {
        private PrimeObject[] pobj;

        public PrimeObject[] Pobj
        {
            get { return pobj; }
            set { pobj = value; }
        }
        private string instancefilename;

        public string Instancefilename
        {
            get { return instancefilename; }
            set { instancefilename = value; }
        }
        private DataTable dtUnit;

        public DataTable DtUnit
        {
            get { return dtUnit; }
            set { dtUnit = value; }
        }
    }
}
