/*
 * Keeps trial and licence records in registry values through BAL.CommonFunctions. InitTrialVersion
 * stores today as the last-used date and sets the day and hour totals to "0". SetTotalDaysUsed
 * adds the whole days since the stored last-used date, so it must run before SetDateLastUsed
 * overwrites that date; otherwise it adds 0. SetTotalTimeUsed adds the hours since timestart,
 * which callers must set first. CheckTrial and CheckFull compare stored registry values with
 * TrialVerKey or with processor-derived IDs.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Security.Principal;

namespace BridgeTool.PL
{
    internal class TrialVersion
    {
        public static int TrialDays = 30; public static int TrialHours = 30; public static string timestart; public static string TrialVerKey = "1a4dffe9-d8a7-4054-8975-5272eeb0bf3f";

        public static void SetTotalDaysUsed()
        {
            string lastdatetime = BAL.CommonFunctions.GetRegistryValues(BAL.MyRegKeys.LastUsed);
            int totdays = Convert.ToInt32(BAL.CommonFunctions.GetRegistryValues(BAL.MyRegKeys.DateDiff));
            DateTime dt = DateTime.Now;
            DateTime currdate = new DateTime(dt.Year, dt.Month, dt.Day);
            // Counts whole days from the stored date to midnight today. For example, a date stored
            // three days ago adds 3. The stored text is parsed the same way SetDateLastUsed wrote
            // it, with the short "{0:d}" date format.
            int tempdays = currdate.Subtract(Convert.ToDateTime(lastdatetime)).Days;
            totdays += tempdays;
            BAL.CommonFunctions.SetRegistryValue(BAL.MyRegKeys.DateDiff, totdays.ToString());
        }
        public static void SetDateLastUsed()
        {
            BAL.CommonFunctions.SetRegistryValue(BAL.MyRegKeys.LastUsed, string.Format("{0:d}", DateTime.Now));
        }
        public static void SetTotalTimeUsed()
        {
            double tothours = Convert.ToDouble(BAL.CommonFunctions.GetRegistryValues(BAL.MyRegKeys.HourDiff));
            // timestart must hold a parseable date-time. Math.Abs keeps the added hours from being
            // negative.
            double tempurs = Math.Abs(DateTime.Now.Subtract(Convert.ToDateTime(timestart)).TotalHours);
            tothours = tothours + tempurs;
            // The total is rounded to four decimals. For example, 12.5 stored plus 1.25 elapsed is
            // saved as "13.75".
            tothours = Math.Round(tothours, 4);
            BAL.CommonFunctions.SetRegistryValue(BAL.MyRegKeys.HourDiff, tothours.ToString());
        }
        public static void InitTrialVersion()
        {
            BAL.CommonFunctions.SetRegistryValue(BAL.MyRegKeys.LastUsed, string.Format("{0:d}", DateTime.Now));
            BAL.CommonFunctions.SetRegistryValue(BAL.MyRegKeys.DateDiff, "0");
            BAL.CommonFunctions.SetRegistryValue(BAL.MyRegKeys.HourDiff, "0");
        }
        public static bool CheckFull()
        {
            string skey = BAL.CommonFunctions.GetRegistryValues(BAL.MyRegKeys.Value);
            string regkey = BAL.CommonFunctions.GetRegistryValues(BAL.MyRegKeys.RegistryKey);
            string procID = BO.EncryptDecrypt.Decrypt(skey, regkey);
            // Both checks must match. The decrypted value must equal GetProcessorID(false), and
            // the MacAdrress value must equal GetProcessorID(true).
            if (procID == BAL.CommonFunctions.GetProcessorID(false))
            {
                if (BAL.CommonFunctions.GetRegistryValues(BAL.MyRegKeys.MacAdrress) == BAL.CommonFunctions.GetProcessorID(true))
                    return true;
            }
            return false;
        }
        public static bool CheckTrial()
        {
            if (BAL.CommonFunctions.GetRegistryValues(BAL.MyRegKeys.RegistryKey) == TrialVerKey)
                return true;
            return false;
        }
        public static string GetVersion()
        {
            // Returns null when the appSettings has no Version entry.
            return System.Configuration.ConfigurationSettings.AppSettings["Version"];
        }
    }
}
