/*
 * Holds one display message with its type string and a numeric isCurr value, all as read/write
 * properties over private fields.
 */
using System;

namespace BridgeTool.PL
{
    class ErrorDispObj
    {
        string _errMsg;
        string _errType;
        double _isCurr;

        public string errMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }
        public string errType
        {
            get { return _errType; }
            set { _errType = value; }
        }
        public Double isCurr
        {
            get { return _isCurr; }
            set { _isCurr = value; }
        }
        public ErrorDispObj(string errorMessage,string errorType)
        {
            errMsg = errorMessage;
            errType = errorType;
            // Every new instance starts with isCurr at 1, and nothing here changes it afterwards.
            isCurr = 1;
        }
    }
}
