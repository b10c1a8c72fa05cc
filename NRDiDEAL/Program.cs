/*
 * Runs the ExcelToSqlServer message loop on a single-threaded-apartment thread until it ends.
 */
using System;
using System.Windows.Forms;

namespace NRDiDEAL
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ExcelToSqlServer());
        }
    }
}
