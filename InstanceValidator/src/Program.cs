using System;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.process;
using System.IO;
using System.Configuration;

namespace InstanceValidator
{
    public class Program
    {

        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: InstanceValidator.exe <instance.xml>");
                return 2;
            }
            string path = Path.GetFullPath(args[0]);
            if (ValidateData(path))
            {
                Console.WriteLine("Error.xml written to " + Path.Combine(Path.GetDirectoryName(path), "Error.xml"));
                return 0;
            }
            Console.WriteLine("Validation failed: " + path);
            return 1;
        }

        public static Boolean ValidateData(string path)
        {
            string appPath = "";
            try
            {
                // The setting keeps its trailing separator because file names are joined to this
                // path by plain string concatenation.
                appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ValidatorTaxonomies"]);

                // The shared path has to be set before the Prepare calls, since it is the folder
                // they read the reference lists from.
                SharedDAO.setAPPPATH(appPath);

                // loading all of configuration files which are go to use while instances validation
                if (File.Exists(appPath + "langValueList.xml"))
                    SharedDAO.setLangDetail(PrepareDataModel.readlangfile());
                else
                {
                    // A missing reference file only prints a console line and the check still
                    // runs, so it goes ahead without that list.
                    Console.WriteLine("File not found: " + (appPath + "langValueList.xml"));
                }

                if (File.Exists(appPath + "type.xml"))
                    SharedDAO.setItemType(PrepareDataModel.readItemType());
                else
                {
                    Console.WriteLine("File not found: " + (appPath + "type.xml"));
                }

                if (File.Exists(appPath + "currencyCodes.xml"))
                    SharedDAO.setArrCurrencyCode(PrepareDataModel.readCurrencyCode());
                else
                {
                    Console.WriteLine("File not found: " + (appPath + "currencyCodes.xml"));
                }

                if (File.Exists(appPath + "StandardTaxonomies.xml"))
                {
                    SharedDAO.setTaxonomiesDetail(PrepareDataModel.readTaxonomiesDetail());
                }
                else
                {
                    Console.WriteLine("File not found: " + (appPath + "StandardTaxonomies.xml"));
                }

                string[] flags = { "-xbrl", "-fris", "-frta", "-dimension" };

                Validator validator;

                LocalDAO localDao;

                validator = new Validator();
                localDao = new LocalDAO();
                // Replaces the LocalDAO made just above with the one loadModel builds from the
                // document at path.
                localDao = validator.loadModel(path);

                // Flags must be set on the model before startValidation.
                Validator.setFlag(flags, localDao);

                // start the validation process 
                validator.startValidation(localDao);

                // prepare the xml output file 
                validator.prepareErrorFile(localDao);

                // clear previously loaded document
                localDao.clearDocs();

                // check either error  or warning present or not in error log for validating status
                Boolean hasErrors = Validator.isCheckError(localDao.getErrorDetail());
                Boolean hasWarnings = Validator.isCheckWarning(localDao.getErrorDetail());

                // Returns true only when no exception was thrown and the report logged no errors
                // or warnings.
                return !hasErrors && !hasWarnings;
            }
            catch (Exception)
            {
                // Any exception in loading, validating or writing the error file turns into false,
                // with no message kept.
                return false;
            }
        }
    }


}
