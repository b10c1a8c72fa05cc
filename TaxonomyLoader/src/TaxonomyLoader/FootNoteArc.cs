/*
 * Pairs the labels at the two ends of a footnote arc, FromFootnote and ToFootnote; both start null
 * because the constructor assigns nothing.
 */
namespace TaxonomyLoader
{
    public class FootNoteArc
    {
        private string _FromFootnote;

        public string FromFootnote
        {
            get { return _FromFootnote; }
            set { _FromFootnote = value; }
        }
        private string _ToFootnote;

        public string ToFootnote
        {
            get { return _ToFootnote; }
            set { _ToFootnote = value; }
        }

        public FootNoteArc()
        {
        }
    }
}
