/*
 * Holds a form's id, name and checked flag as plain properties over private fields, so a list of
 * forms can carry which ones are selected.
 */
using System.ComponentModel.DataAnnotations;

namespace WebiDEAL.Models   
{
    public class ClsFormListModel
    {
        int intFormId;
        public int IntFormId
        {
            get { return intFormId; }
            set { intFormId = value; }
        }

        string strFormName;

        public string StrFormName
        {
            get { return strFormName; }
            set { strFormName = value; }
        }

        bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }
    }
}
