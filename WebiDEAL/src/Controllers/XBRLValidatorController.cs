/*
 * Runs an external XBRL validator on an instance and taxonomy located from app settings, and
 * reports whether the instance passed. FunPubIsInstanceValid calls InstanceValidate.ValidateData
 * with fixed switches and then reads the Error.xml file next to the instance. Only entries of type
 * "Error" fail the result, so warnings alone pass. On failure, Index passes the error file's name
 * to FunPubUpdateErrorFile with the fixed value 1006 and FactEntered status.
 */
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Configuration;
using System.IO;
using System.Xml.Linq;
using FormProc.Models;
using System.Collections.Generic;
using System.Linq;
using System;

namespace WebiDEAL.Controllers
{
    public class XBRLValidatorController : Controller
    {
        public ActionResult Index()
        {
            ClsFormulaStatus ClsInstanceStatus = FunPubIsInstanceValid(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XBRLValidatorInstance"],
                    ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XBRLValidatorConf"]);
            if (!ClsInstanceStatus.PropPubBlStatus)
            {
                // Keeps the text after the last '/'; "C:/repo/in/Error.xml" becomes "Error.xml".
                // An exception message with no '/' gives -1 + 1 = 0, so the whole message is kept.
                var BackUpPath = ClsInstanceStatus.PropPubStrDescription.Remove(0,(ClsInstanceStatus.PropPubStrDescription.LastIndexOf('/') + 1));
                new ClsInstanceLog().FunPubUpdateErrorFile(BackUpPath, 1006, DateTime.Now, (int)ClsInstanceLog.enumStatus.FactEntered);
            }
            return View();
        }

        public ClsFormulaStatus FunPubIsInstanceValid(string InstancePath, string ValidatorTaxPath)
        {
            try
            {
                ClsFormulaStatus ClsObj = new ClsFormulaStatus();

                List<string> SampleArguments = new List<string>();
                SampleArguments.AddRange(new string[] { @"-dimension", @"-xbrl", @"-veldalix" });

                InstanceValidate.ValidateData(InstancePath, ValidatorTaxPath, SampleArguments.ToArray());

                List<string> list = new List<string>();
                List<string> list1 = new List<string>();

                // "C:/repo/in/a.xml" gives "C:/repo/in/Error.xml". A path with no '/' makes
                // Substring throw, and the catch returns false.
                int index = InstancePath.LastIndexOf("/");
                string errorPath = InstancePath.Substring(0, index) + @"/Error.xml";
                ClsObj.PropPubStrDescription = errorPath;

                // If no error file exists, both lists stay empty and the instance counts as valid.
                if (System.IO.File.Exists(errorPath))
                {
                    var elementError = XDocument.Load(errorPath);
                    // The first list counts warnings and errors, and the second counts errors
                    // only. An Error element without a Type attribute throws here and is caught
                    // below.
                    list = elementError.Root.Descendants("Error")
                           .Where(
                               xele =>
                               xele.Attribute("Type").Value == "Warning" ||
                               xele.Attribute("Type").Value == "Error")
                           .Select(xele => xele.Attribute("Type").ToString())
                           .ToList();
                    list1 = elementError.Root.Descendants("Error")
                            .Where(xele => xele.Attribute("Type").Value == "Error")
                            .Select(xele => xele.Attribute("Type").ToString())
                            .ToList();
                }
                // The result is false only when at least one "Error" entry exists.
                if (list.Count > 0)
                {
                    if (list1.Count > 0)
                    {
                        ClsObj.PropPubBlStatus = false;
                    }
                    else
                    {
                        ClsObj.PropPubBlStatus = true;
                    }
                }
                else
                {
                    ClsObj.PropPubBlStatus = true;
                }
                return ClsObj;
            }
            catch (Exception Ex)
            {
                // The exception message becomes the description, which Index then trims as if it
                // were a path.
                return (new ClsFormulaStatus { PropPubBlStatus = false, PropPubStrDescription = Ex.Message });
            }
        }

    }
}
