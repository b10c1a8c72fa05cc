/*
 * Plain data holder for one logged error, carrying its time, message, detail and type; each
 * property only reads or writes its private field with no checks or conversion, so null strings
 * and the default DateTime pass through as set.
 */
using System;


namespace BridgeTool.BO
{
    public class ErrorDetailsBO
    {
        private DateTime errTime;
        private string errMessage;
        private string errDetail;
        private string errType;

        public DateTime ErrTime
        {
            get { return errTime; }
            set { errTime = value; }
        }

        public string ErrMessage
        {
            get { return errMessage; }
            set { errMessage = value; }
        }

        public string ErrDetail
        {
            get { return errDetail; }
            set { errDetail = value; }
        }

        public string ErrType
        {
            get { return errType; }
            set { errType = value; }
        }
    }
}
