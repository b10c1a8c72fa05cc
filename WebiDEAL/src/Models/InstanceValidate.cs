/*
 * Runs a validation of one instance document through an external validator library. ValidateData
 * first points the library's shared settings at the validator folder and loads up to four
 * reference files found there. It then loads the instance at path into a model, sets the checks
 * from TypeOfVal, validates and writes the error file. It returns true whenever these steps
 * finish; any failure comes out as an exception.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace WebiDEAL.Models
{
    public class InstanceValidate
    {
        public static bool ValidateData(string path, string ValidatorTaxonomiesPath, String[] TypeOfVal)
        {
            try
            {
                String APP_PATH = ValidatorTaxonomiesPath;
                com.brarozo.xbrl.validator.dao.SharedDAO.setAPPPATH(APP_PATH);

                // File names are joined to the folder by plain concatenation, so
                // ValidatorTaxonomiesPath must end with a directory separator. A missing file is
                // only reported on the console, and validation goes on without that setting.
                if (System.IO.File.Exists(APP_PATH + "langValueList.xml"))
                    com.brarozo.xbrl.validator.dao.SharedDAO.setLangDetail(com.brarozo.xbrl.validator.datamodel.PrepareDataModel.readlangfile());
                else
                {
                    Console.WriteLine("File not found: " + APP_PATH + "langValueList.xml");
                }

                if (System.IO.File.Exists(APP_PATH + "type.xml"))
                    com.brarozo.xbrl.validator.dao.SharedDAO.setItemType(com.brarozo.xbrl.validator.datamodel.PrepareDataModel.readItemType());
                else
                {
                    Console.WriteLine("File not found: " + APP_PATH + "type.xml");
                }

                if (System.IO.File.Exists(APP_PATH + "currencyCodes.xml"))
                    com.brarozo.xbrl.validator.dao.SharedDAO.setArrCurrencyCode(com.brarozo.xbrl.validator.datamodel.PrepareDataModel.readCurrencyCode());
                else
                {
                    Console.WriteLine("File not found: " + APP_PATH + "currencyCodes.xml");
                }

                if (System.IO.File.Exists(APP_PATH + "StandardTaxonomies.xml"))
                    com.brarozo.xbrl.validator.dao.SharedDAO.setTaxonomiesDetail(com.brarozo.xbrl.validator.datamodel.PrepareDataModel.readTaxonomiesDetail());
                else
                {
                    Console.WriteLine("File not found: " + APP_PATH + "StandardTaxonomies.xml");
                }

                String[] typeVal = TypeOfVal;

                com.brarozo.xbrl.validator.process.Validator obj = new com.brarozo.xbrl.validator.process.Validator();

                com.brarozo.xbrl.validator.dao.LocalDAO localDAOOBJ = new com.brarozo.xbrl.validator.dao.LocalDAO();
                localDAOOBJ = obj.loadModel(path);
                // Check types are applied to the loaded model before validation starts. The error
                // file is prepared afterwards from the same model, and clearDocs is called on it
                // last.
                com.brarozo.xbrl.validator.process.Validator.setFlag(typeVal, localDAOOBJ);
                obj.startValidation(localDAOOBJ);
                obj.prepareErrorFile(localDAOOBJ);
                    localDAOOBJ.clearDocs();

                return true;
                
            }
            catch (Exception e)
            {
                // Rethrows as a plain Exception carrying only the message, so callers see neither
                // the original exception type nor its stack trace.
                throw new Exception(e.Message);
            }
        }
        
    }
}
