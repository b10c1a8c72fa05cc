/*
 * Holds a header string and a value string behind get/set properties over private fields, with no
 * validation or conversion; both start as null.
 */
namespace BridgeTool.BAL
{
    public class DomList
    {
        private string hdr;
        private string val;

        public string Hdr
        {
            get
            {
                return this.hdr;
            }
            set
            {
                this.hdr = value;
            }
        }

        public string Val
        {
            get
            {
                return this.val;
            }
            set
            {
                this.val = value;
            }
        }
    }

}
