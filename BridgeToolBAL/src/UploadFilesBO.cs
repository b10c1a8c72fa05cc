/*
 * Plain holder for one upload, pairing a file name with its provider and three date strings. Each
 * property only stores and returns its backing field, and the dates stay unparsed strings, so no
 * format is checked here.
 */
namespace BridgeTool.BAL
{
    public class UploadFilesBO
    {
        private string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        private ProviderBO providerObj;

        public ProviderBO ProviderObj
        {
            get { return providerObj; }
            set { providerObj = value; }
        }
        private string date;

        public string Date
        {
            get { return date; }
            set { date = value; }
        }
        private string fromDate;

        public string FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }
        private string toDate;

        public string ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }
    }
}
