/*
 * Carries one footnote's language, label and text as plain settable strings; the constructor
 * assigns nothing, so each field stays null until it is set.
 */
namespace TaxonomyLoader
{
    public class FootNote
    {
        private string _language;
        private string _label;
        private string _value;

        public string language
        {
            get { return _language; }
            set { _language = value; }
        }


        public string label
        {
            get { return _label; }
            set { _label = value; }
        }


        public string value
        {
            get { return _value; }
            set { _value = value; }
        }



        public FootNote()
        {

        }


    }
}
