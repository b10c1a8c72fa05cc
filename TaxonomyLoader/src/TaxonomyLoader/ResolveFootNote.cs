/*
 * Pairs a footnote id with its text in two settable strings; the empty constructor leaves both
 * null until a caller assigns them.
 */
namespace TaxonomyLoader
{
    public class ResolveFootNote
    {
        private string _FootnoteId;

        public string FootnoteId
        {
            get { return _FootnoteId; }
            set { _FootnoteId = value; }
        }

        private string _FootnoteText;

        public string FootnoteText
        {
            get { return _FootnoteText; }
            set { _FootnoteText = value; }
        }
	

        public ResolveFootNote()
        {
        }

	
    }

}
