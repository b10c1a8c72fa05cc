/*
 * Plain settings holder for one loader run, grouping identification, date, source and form choices
 * with a BackgroundWorker reference. Each property only stores and returns its backing field, with
 * no checks, so unset values keep their defaults: zero, DateTime.MinValue, false or null.
 */
using System;
using System.Collections.Generic;
using BridgeTool.BO;
using System.ComponentModel;
namespace BridgeTool.BAL
{
    public class RunLoaderObject
    {
        int _BankCode;
        public int BankCode
        {
            get { return _BankCode; }
            set { _BankCode = value; }
        }
        DateTime _Date;

        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        String _BankType;

        public String BankType
        {
            get { return _BankType; }
            set { _BankType = value; }
        }
        String _ExcelPath;

        public String ExcelPath
        {
            get { return _ExcelPath; }
            set { _ExcelPath = value; }
        }
        Boolean _UseDb;

        public Boolean UseDb
        {
            get { return _UseDb; }
            set { _UseDb = value; }
        }

        /// <summary>
        /// The list is held by reference, so changes the caller makes to it after assignment are
        /// seen here.
        /// </summary>
        List<FormDetailsBO> _formDetails;

        public List<FormDetailsBO> formDetails
        {
            get { return _formDetails; }
            set { _formDetails = value; }
        }
        BackgroundWorker _worker;

        public BackgroundWorker worker
        {
            get { return _worker; }
            set { _worker = value; }
        }
    }
}
