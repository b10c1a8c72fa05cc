/*
 * Wraps FolderPath reads and writes so that a failure is logged through ErrorLog and reported as a
 * null or false result, with its message kept in errorStr.
 */
using System;
using System.Data;
using BridgeTool.BO;
namespace BridgeTool.BAL
{
    public class FolderPathBAL
    {
        /// <summary>
        /// Holds the last failure message. It is never cleared on success, so read it only after a
        /// call fails.
        /// </summary>
        public string errorStr = "";
        public DataSet GetFolderPaths()
        {
            try
            {
                FolderPath fp = new FolderPath();
                return fp.GetFolderPaths();
            }
            catch (Exception e)
            {
                errorStr = e.Message;
                new ErrorLog().Save(e);
                return null;
            }
        }
        public bool SaveFolderPaths(DataSet ds)
        {
            try
            {
                FolderPath fp = new FolderPath();
                fp.SetAllPaths(ds);
                return true;
            }
            catch (Exception e)
            {
                errorStr = e.Message;
                new ErrorLog().Save(e);
                return false;
            }
        }
    }
}
