/*
 * Starts an external program as soon as the control is built. The program's path comes from the
 * ExcelRenderPath app setting, resolved against the application's base directory. Any failure is
 * logged through ErrorLog and shown by passing a one-entry error list to MyRibbonWindow.setErr.
 */
using System.Collections.Generic;
using BridgeTool.BO;
using System.Windows.Controls;
namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for ExcelAnalyser.xaml
    /// </summary>
    public partial class ExcelAnalyser : UserControl
    {
        /// <summary>
        /// The list is reused for every report and cleared first, so setErr receives only the
        /// current error.
        /// </summary>
        List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        public ExcelAnalyser()
        {
            InitializeComponent();
            try
            {
                // If the setting holds a rooted path, Path.Combine returns it unchanged and the
                // base directory is ignored.
                string path = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationSettings.AppSettings["ExcelRenderPath"]);
                // A missing program makes File.Exists return false, so it is reported rather than
                // thrown; a missing setting throws and is reported below.
                if (System.IO.File.Exists(path))
                {
                    System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                    // No Exited handler is attached, so the started process runs on without
                    // further tracking.
                    myProcess.EnableRaisingEvents = false;
                    myProcess.StartInfo.FileName = path;
                    myProcess.Start();
                }
                else
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Rendering Path doesn't exist", "error"));
                    ErrorLog log = new BO.ErrorLog();
                    log.StringSave("Rendering Path doesn't exist");
                    MyRibbonWindow.setErr(errMessage);
                }
            }
            catch (System.Exception e)
            {
                BridgeTool.BO.ErrorLog er = new BridgeTool.BO.ErrorLog();
                er.Save(e);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(e.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

    }
}
