using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using java.io;
using java.util;
using javax.xml.parsers;
using net.sf.saxon.trans;
using org.apache.commons.lang;
using org.w3c.dom;
using org.xml.sax;
using com.brarozo.xbrl.validator.common;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.process
{
    public class Validator
    {
        private DiscoverFiles discoverFilesObj;

        /// <summary>
        /// IKVM supplies the java.lang.Class for this .NET type so log4j can name the logger after
        /// it.
        /// </summary>
        private static org.apache.log4j.Logger ValidatorLogger = org.apache.log4j.Logger.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(Validator).TypeHandle));

        public static void getMemory()
        {
            long free = java.lang.Runtime.getRuntime().freeMemory();
            long total = java.lang.Runtime.getRuntime().totalMemory();
            long max = java.lang.Runtime.getRuntime().maxMemory();
        }

        /// <summary>
        /// The default constructor
        /// </summary>
		public Validator()
        {
            discoverFilesObj = new DiscoverFiles();
        }

        /// <summary>
        /// This method uploads entire model.
        /// </summary>
        /// <param name="fileName">
        /// Full path of entry point file in taxonomy.
        /// </param>
        /// <returns>
        /// Returns a DAO which contains the taxonomy of entry point file.
        /// </returns>
        public virtual LocalDAO loadModel(string fileName)
        {
            return discoverFilesObj.load(fileName);
        }

        /// <summary>
        /// This function sets the inputs from user,
        /// by default XBRL checks are switched off,
        /// user can switch on using arguments list,
        /// it is mandatory to specify atleast one arguments while running the validator.
        /// </summary>
        /// <param name="localDAO"></param>
        /// <param name="args"></param>
        public static void setFlag(String[] args, LocalDAO localDAO)
        {
            java.util.List argsList = Arrays.asList(args);
            // Flags are only ever set to true here, so nothing already on localDAO is turned off
            // and the order of arguments does not matter. Matching is exact and case-sensitive.
            // -all does not include VELDALIX, ixbrl, import or instance.
            if (argsList.contains("-all"))
            {
                localDAO.setCHKUSGAAP(true);
                localDAO.setCHKDIMENSION(true);
                localDAO.setCHKFRTA(true);
                localDAO.setCHKFRIS(true);
                localDAO.setCHKXBRL(true);
                localDAO.setInconsistency(true);
            }

            if (argsList.contains("-usgaap"))
            {
                localDAO.setCHKUSGAAP(true);
            }

            if (argsList.contains("-xbrl"))
            {
                localDAO.setCHKXBRL(true);
            }

            if (argsList.contains("-fris"))
            {
                // With -fris, FRTA is on for plain XBRL runs but off when -ixbrl is also given,
                // unless -frtaEnable asks for it. For example, "-fris" gives FRIS and FRTA, "-fris
                // -ixbrl" gives FRIS only, and "-fris -ixbrl -frtaEnable" gives both. An explicit
                // -frta below turns FRTA on regardless.
                if (!argsList.contains("-ixbrl") || argsList.contains("-frtaEnable"))
                {
                    localDAO.setCHKFRTA(true);
                }
                localDAO.setCHKFRIS(true);
            }
            //while fris is on frta should be on. so is case with xbrl and ixbrl; if user wants to run xbrl but not ixbrl
            //then user should pass -frtaEnable flag


            if (argsList.contains("-frta"))
            {
                localDAO.setCHKFRTA(true);
            }

            if (argsList.contains("-dimension"))
            {
                localDAO.setCHKDIMENSION(true);
            }

            if (argsList.contains("-import"))
            {
                localDAO.setIMPORT(true);
            }

            if (argsList.contains("-instance"))
            {
                localDAO.setInstance(true);
            }


            if (argsList.contains("-ixbrl"))
            {
                localDAO.setIxbrl(true);
            }

            if (argsList.contains("-veldalix"))
            {
                Config config = new Config();
                if (argsList.contains("-crr"))
                {
                    int crrIndex = argsList.indexOf("-crr");
                    // The value is taken from the argument right after the first -crr, so -crr
                    // must be followed by its value. It is read only when -veldalix is also present.
                    string crr = (string)argsList.get(crrIndex + 1);

                    Config.setCrr(crr);

                }
                localDAO.setCHKRBI(true);

            }

            if (argsList.contains("-inconsistency"))
            {
                localDAO.setInconsistency(true);
            }

        }

        /// <summary>
        /// This function sets the inputs from user given as a list,
        /// by default XBRL checks are switched off,
        /// user can switch on using arguments list.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="localDAO"></param>
        public static void setFlag(java.util.List args, LocalDAO localDAO)
        {
            // Same rules as the array overload: flags are only set to true, matching is exact, and
            // -all leaves out VELDALIX, ixbrl, import and instance.
            if (args.contains("-all"))
            {
                localDAO.setCHKUSGAAP(true);
                localDAO.setCHKDIMENSION(true);
                localDAO.setCHKFRTA(true);
                localDAO.setCHKFRIS(true);
                localDAO.setCHKXBRL(true);
                localDAO.setInconsistency(true);
            }

            if (args.contains("-usgaap"))
            {
                localDAO.setCHKUSGAAP(true);
            }

            if (args.contains("-xbrl"))
            {
                localDAO.setCHKXBRL(true);
            }

            if (args.contains("-fris"))
            {
                // Unlike the array overload, this one turns FRTA on with -fris unless -ixbrl or
                // -frtaDisable is present. For example, "-fris" gives FRIS and FRTA, and "-fris
                // -frtaDisable" gives FRIS only. An explicit -frta below still turns FRTA on
                // either way.
                if (!args.contains("-ixbrl") && !args.contains("-frtaDisable"))
                {
                    localDAO.setCHKFRTA(true);
                }
                localDAO.setCHKFRIS(true);
            }

            if (args.contains("-frta"))
            {
                localDAO.setCHKFRTA(true);
            }

            if (args.contains("-dimension"))
            {
                localDAO.setCHKDIMENSION(true);
            }

            if (args.contains("-import"))
            {
                localDAO.setIMPORT(true);
            }

            if (args.contains("-instance"))
            {
                localDAO.setInstance(true);
            }

            if (args.contains("-ixbrl"))
            {
                localDAO.setIxbrl(true);
            }

            if (args.contains("-veldalix"))
            {
                Config config = new Config();
                if (args.contains("-crr"))
                {
                    // The value is taken from the argument right after the first -crr, so -crr
                    // must be followed by its value. It is read only with -veldalix.
                    int crrIndex = args.indexOf("-crr");
                    string crr = (string)args.get(crrIndex + 1);

                    Config.setCrr(crr);
                }
                localDAO.setCHKRBI(true);
            }

            if (args.contains("-inconsistency"))
            {
                localDAO.setInconsistency(true);
            }
        }

        /// <summary>
        /// This method starts individual Validator thread based on user inputs,
        /// thereby starting the validation process.
        /// </summary>
        /// <param name="localDAO">
        /// Type - LocalDAO holding taxonomy of entry point file.
        /// </param>
        public virtual void startValidation(LocalDAO localDAO)
        {

            try
            {

                // Get a List of Definition LinkbaseDocument Element
                localDAO.setArrDefinitionLinkbaseDocument(localDAO.findDefinitionLinkList(localDAO));
                // Every validator shares this one localDAO. The definition linkbase list is stored
                // on it before any validator is built or started, so all threads see it.
                CommonValidator commonValidatorObj = new CommonValidator(localDAO);
                java.lang.Thread commonThread = new java.lang.Thread(commonValidatorObj);

                XBRLValidator xbrlValidatorObj = new XBRLValidator(localDAO);
                java.lang.Thread xbrlThread = new java.lang.Thread(xbrlValidatorObj);

                FRISValidator frisValidatorObj = new FRISValidator(localDAO);
                java.lang.Thread frisThread = new java.lang.Thread(frisValidatorObj);


                FRTAValidator frtaValidatorObj = new FRTAValidator(localDAO);
                java.lang.Thread frtaThread = new java.lang.Thread(frtaValidatorObj);


                InconsistencyValidator incObj = new InconsistencyValidator(localDAO);
                java.lang.Thread incThread = new java.lang.Thread(incObj);

                DimensionValidator dimensionValidatorObj = new DimensionValidator(localDAO);
                java.lang.Thread dimensionThread = new java.lang.Thread(dimensionValidatorObj);

                USGAAPValidator usgaapObj = new USGAAPValidator(localDAO);
                java.lang.Thread usgaapThread = new java.lang.Thread(usgaapObj);

                BestPracticeValidator practiceObj = new BestPracticeValidator(localDAO);
                java.lang.Thread practiceThread = new java.lang.Thread(practiceObj);

                IxbrlValidator ixbrlObj = new IxbrlValidator(localDAO);
                java.lang.Thread ixbrlThread = new java.lang.Thread(ixbrlObj);

                VELDALIXValidator veldalixObj = new VELDALIXValidator(localDAO);
                java.lang.Thread veldalixThread = new java.lang.Thread(veldalixObj);

                // Start Common Validator thread.
                commonThread.start();
                // The common checks always run. Every other validator object is built whatever the
                // flags, but its thread is started only when its flag is set.
                if (localDAO.isIxbrl())
                {
                    ixbrlThread.start();
                }

                // Check for XBRL Validation
                if (localDAO.isCHKXBRL())
                {
                    xbrlThread.start();
                }

                // Check for FRTA Validation
                if (localDAO.isCHKFRTA())
                {
                    frtaThread.start();
                }


                if (localDAO.isCHKFRIS())
                {
                    frisThread.start();
                }


                // Check for Dimension Validation
                if (localDAO.isCHKDIMENSION())
                {
                    dimensionThread.start();
                }

                // Check for USGAAP Validation
                if (localDAO.isCHKUSGAAP())
                {
                    // The USGAAP flag starts two threads: the USGAAP checks and the best-practice
                    // checks.
                    usgaapThread.start();
                    practiceThread.start();
                }

                // Check for VELDALIX Validation
                if (localDAO.isCHKRBI())
                {
                    veldalixThread.start();
                }

                if (localDAO.isInconsistency())
                {
                    incThread.start();
                }

                // Wait until the thread finishes. Join makes the calling
                // thread to wait
                commonThread.join();
                // Each join uses the same flag as its start, so only started threads are waited
                // on. All of them must end before the caller reads or writes errors.
                if (localDAO.isIxbrl())
                {
                    ixbrlThread.join();
                }

                if (localDAO.isCHKXBRL())
                {
                    xbrlThread.join();
                }
                if (localDAO.isCHKFRTA())
                {
                    frtaThread.join();
                }

                if (localDAO.isCHKFRIS())
                {
                    frisThread.join();
                }
                if (localDAO.isCHKDIMENSION())
                {
                    dimensionThread.join();
                }

                if (localDAO.isCHKUSGAAP())
                {
                    practiceThread.join();
                    usgaapThread.join();
                }

                if (localDAO.isCHKRBI())
                {
                    veldalixThread.join();
                }
                if (localDAO.isInconsistency())
                {
                    incThread.join();
                }
            }
            catch (java.lang.Exception e)
            {
                // Any failure, including an interrupted join, is only printed. Callers then go on
                // to report whatever errors were recorded up to that point.
                e.printStackTrace();
            }
        }

        /// <summary>
        /// This method starts the validator threads for web validation
        /// without waiting for them to finish.
        /// </summary>
        /// <param name="localDAO">
        /// Type - LocalDAO holding taxonomy of entry point file.
        /// </param>
        public virtual void startWebValidation(LocalDAO localDAO)
        {
            try
            {
                // Get a List of Definition LinkbaseDocument Element
                localDAO.setArrDefinitionLinkbaseDocument(localDAO.findDefinitionLinkList(localDAO));

                XBRLValidator xbrlValidatorObj = new XBRLValidator(localDAO);
                java.lang.Thread xbrlThread = new java.lang.Thread(xbrlValidatorObj);

                FRISValidator frisValidatorObj = new FRISValidator(localDAO);
                java.lang.Thread frisThread = new java.lang.Thread(frisValidatorObj);

                FRTAValidator frtaValidatorObj = new FRTAValidator(localDAO);
                java.lang.Thread frtaThread = new java.lang.Thread(frtaValidatorObj);

                InconsistencyValidator incObj = new InconsistencyValidator(localDAO);
                java.lang.Thread incThread = new java.lang.Thread(incObj);

                DimensionValidator dimensionValidatorObj = new DimensionValidator(localDAO);
                java.lang.Thread dimensionThread = new java.lang.Thread(dimensionValidatorObj);

                USGAAPValidator usgaapObj = new USGAAPValidator(localDAO);
                java.lang.Thread usgaapThread = new java.lang.Thread(usgaapObj);

                BestPracticeValidator practiceObj = new BestPracticeValidator(localDAO);
                java.lang.Thread practiceThread = new java.lang.Thread(practiceObj);

                CommonValidator commonValidatorObj = new CommonValidator(localDAO);
                java.lang.Thread commonThread = new java.lang.Thread(commonValidatorObj);

                IxbrlValidator ixbrlObj = new IxbrlValidator(localDAO);
                java.lang.Thread ixbrlThread = new java.lang.Thread(ixbrlObj);

                VELDALIXValidator veldalixObj = new VELDALIXValidator(localDAO);
                java.lang.Thread veldalixThread = new java.lang.Thread(veldalixObj);

                // Threads are started but not joined here. The method returns while the checks may
                // still be running, so errors must not be read until they finish.
                commonThread.start();
                if (localDAO.isIxbrl())
                {
                    ixbrlThread.start();
                }

                if (localDAO.isCHKXBRL())
                {
                    xbrlThread.start();
                }

                if (localDAO.isCHKFRTA())
                {
                    frtaThread.start();
                    // In web runs the inconsistency check starts together with FRTA and follows
                    // the FRTA flag, not the inconsistency flag. No inconsistency thread starts
                    // when FRTA is off.
                    incThread.start();
                }

                if (localDAO.isCHKFRIS())
                {
                    frisThread.start();
                }

                if (localDAO.isCHKDIMENSION())
                {
                    dimensionThread.start();
                }

                if (localDAO.isCHKUSGAAP())
                {
                    usgaapThread.start();
                    practiceThread.start();
                }

                if (localDAO.isCHKRBI())
                {
                    veldalixThread.start();
                }
            }
            catch (java.lang.Exception e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// This method runs the common, XBRL and dimension validators one after another
        /// in the calling thread.
        /// </summary>
        /// <param name="localDAO">
        /// Type - LocalDAO holding taxonomy of entry point file.
        /// </param>
        public virtual void startValidationSequence(LocalDAO localDAO)
        {
            // Runs in the calling thread and ignores the check flags. Only the common, XBRL and
            // dimension checks run, in that order.
            localDAO.setArrDefinitionLinkbaseDocument(localDAO.findDefinitionLinkList(localDAO));
            CommonValidator commonValidatorObj = new CommonValidator(localDAO);
            XBRLValidator xbrlValidatorObj = new XBRLValidator(localDAO);
            DimensionValidator dimensionValidatorObj = new DimensionValidator(localDAO);
            commonValidatorObj.run();
            xbrlValidatorObj.run();
            dimensionValidatorObj.run();
        }

        /// <summary>
        /// This method starts prepareErrorFile thread.
        /// </summary>
        /// <param name="localDAO">
        /// Type - LocalDAO holding taxonomy of entry point file.
        /// </param>
        public virtual void prepareErrorFile(LocalDAO localDAO)
        {
            // Missing documents are reported under the XBRL group against the instance file. With
            // no instance, they go against the first schema document, so at least one schema
            // document must then exist.
            if (localDAO.getArrDocNotFound().size() > 0)
            {
                HashMap errorHash = ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
                TreeMap errorFileNameHash;
                if (localDAO.getInstanceDocument() != null)
                {
                    // The name is HTML-escaped because it is written into the error output. The
                    // same applies to each message escaped in this class.
                    errorFileNameHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(localDAO.getInstanceDocument().getFileName()), errorHash);
                }
                else
                {
                    errorFileNameHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)localDAO.getArrSchemaDocument().get(0)).getFileName()), errorHash);
                }
                // The list's toString gives the Java collection form, for example "[a.xsd,
                // b.xml]".
                ErrorModel.addErrorCode("fileNotFound", errorFileNameHash, localDAO.getArrDocNotFound().toString());
            }
            ErrorModel.removeEmptykeys(localDAO.getErrorDetail());

            ErrorModel.createErrorFile(localDAO, localDAO.getFILEPATH());
        }

        private void setAppPath(String[] args)
        {
            java.util.List darr = Arrays.asList(args);
            if (darr.contains("-taxpath"))
            {
                int tax1Index = darr.indexOf("-taxpath");
                // The path after -taxpath is used as given, with no separator added, while the
                // default below adds File.separator. This matters because later paths are built by
                // appending to it.
                string tax = (string)darr.get(tax1Index + 1);
                SharedDAO.setAPPPATH(tax);
            }
            else
            {
                SharedDAO.setAPPPATH(java.lang.System.getProperty("user.dir") + java.io.File.separator);
            }
        }

        private void setAppPath(java.util.List args)
        {
            if (args.contains("-taxpath"))
            {
                int tax1Index = args.indexOf("-taxpath");
                string tax = (string)args.get(tax1Index + 1);
                SharedDAO.setAPPPATH(tax);
            }
            else
            {
                SharedDAO.setAPPPATH(java.lang.System.getProperty("user.dir") + java.io.File.separator);
            }
        }

        public virtual void startService()
        {
            System.Console.WriteLine("Starting Validator Service.........");

            try
            {
                // The shared map is emptied before reloading so entries from an earlier load do
                // not remain alongside the new ones.
                SharedDAO.getSharedHash().clear();

                discoverFilesObj.loadSharedData();
            }
            catch (ParserConfigurationException e)
            {
                e.printStackTrace();
            }
            catch (SAXException e)
            {
                e.printStackTrace();
            }
            catch (java.io.IOException e)
            {
                e.printStackTrace();
            }
        }

        ///<summary>
        ///This method validates Ixbrl file.
        ///1)initialize XbrlDAO
        ///2)loadedmodel 
        ///3)apply transformer
        ///4)make call to validating model
        ///5)prepare errorfile
        ///</summary>
        ///<param name="args">
        /// Command line input - inputFile
        /// All inputs will be given in single line separated by space.
        ///</param>
        ///
        public virtual void validateIxbrl(String[] args)
        {
            setAppPath(args);
            LocalDAO localDAO = null;
            String primaryFileName;

            // Check for primary filename for both Windows style delimiter
            if (args[0].Contains("/"))
            {
                // The file name is the text after the last '/' when any '/' occurs, otherwise
                // after the last '\'. For example, "C:\in\f.xhtml" gives "f.xhtml". A mixed path
                // such as "C:/in\f.xhtml" tests '/' first and gives "in\f.xhtml".
                primaryFileName = args[0].Substring(args[0].LastIndexOf("/") + 1);
            }
            else if (args[0].Contains("\\"))
            {
                primaryFileName = args[0].Substring(args[0].LastIndexOf("\\") + 1);
            }
            else
            {
                primaryFileName = args[0];
            }

            try
            {
                discoverFilesObj.loadSharedData();
                // The stylesheet is resolved under APPPATH, so setAppPath must run first. The
                // transform turns the inline document into an XBRL file, which is then loaded as
                // the model, while the original xhtml path is kept on localDAO.
                String xsl = SharedDAO.getAPPPATH() + "/processor/Main_xslt20.xsl";
                try
                {
                    // Transform XBRLIXDS to XBRL
                    String transformedFile = Transformer.Transform.myTransformer(args[0], xsl);

                    // The model is loaded from the transformed file, not from args[0].
                    localDAO = discoverFilesObj.load(transformedFile);
                    localDAO.setXhtmlfilepath(args[0]);

                    HashMap errorHash = ErrorModel.addErrorType("XHTML", localDAO.getErrorDetail());
                    TreeMap errorFileNameHash = ErrorModel.addFile(primaryFileName, errorHash);
                    // The XHTML checks write into the XHTML group for the primary file name, ahead
                    // of any other checks.
                    com.brarozo.xbrl.validator.ElementValidators.XHTMLValidator.startXHTMLValidation(args[0], localDAO, errorFileNameHash);
                    if (errorFileNameHash.isEmpty())
                    {
                        setFlag(args, localDAO);
                        startValidation(localDAO);
                    }
                }
                catch (net.sf.saxon.trans.XPathException e)
                {
                    try
                    {
                        // Handle for any malformed XHTML file found by the Transformer
                        localDAO = new LocalDAO();
                        // A new LocalDAO replaces any partly loaded model. FILEPATH is set to the
                        // input's directory so the error file goes beside it. With no separator in
                        // the path, FILEPATH is left unset.
                        string tmpStr = args[0];
                        int index;
                        if (tmpStr.Contains("/"))
                        {
                            index = args[0].LastIndexOf("/");
                            localDAO.setFILEPATH(args[0].Substring(0, index));
                        }
                        else if (tmpStr.Contains("\\"))
                        {
                            index = args[0].LastIndexOf("\\");
                            localDAO.setFILEPATH(args[0].Substring(0, index));
                        }

                        HashMap errorHash = ErrorModel.addErrorType("XHTML", localDAO.getErrorDetail());
                        TreeMap errorFileNameHash = ErrorModel.addFile(primaryFileName, errorHash);
                        try
                        {
                            // The transformer wraps the parser failure, and the cast reaches the
                            // SAX exception to get a line number. Message and line are joined with
                            // "!!", for example "element not closed!!42". When the wrapped
                            // exception is not a SAXParseException (or is null), the cast throws
                            // and the handler below records the message alone.
                            SAXParseException ex = (SAXParseException)e.getException();
                            ErrorModel.addErrorCode("xhtml_invalid", errorFileNameHash,
                                    StringEscapeUtils.escapeHtml(ex.getLocalizedMessage()) + "!!" + ex.getLineNumber());
                        }
                        catch (java.lang.Exception es)
                        {
                            ErrorModel.addErrorCode("xhtml_invalid", errorFileNameHash,
                                    StringEscapeUtils.escapeHtml(e.getLocalizedMessage()));
                        }

                    }

                    catch (java.lang.Exception ex)
                    {


                        Transformer.Transform.handleException(ex);
                    }


                }
            }
            catch (java.lang.Exception e)
            {
                Transformer.Transform.handleException(e);
            }

            if (localDAO != null)
            {
                prepareErrorFile(localDAO);

                localDAO.clearDocs();
                localDAO.clearErrors();
            }
            // The model's documents and errors are cleared first so the collection request can
            // reclaim them before the next run.
            java.lang.System.gc();

        }

        ///<summary>
        /// This method is for standalone application which takes input as command line arguments.
        /// Creates error files if any validation errors are found.
        /// loadedmodel 
        ///</summary>
        ///<param name="args">
        /// Command line input - inputFile
        /// Specification/Rule set checks
        /// All inputs will be given in single line separated by space.
        ///</param>
        ///
        public virtual void standaloneService(java.util.List args)
        {
            setAppPath(args);

            try
            {
                discoverFilesObj.loadSharedData();
            }
            catch (ParserConfigurationException e)
            {
                e.printStackTrace();
            }
            catch (SAXException e)
            {
                e.printStackTrace();
            }
            catch (java.io.IOException e)
            {
                e.printStackTrace();
            }



            // Loading proceeds even when the shared data above failed to load, since those
            // failures are only printed.
            LocalDAO localDAO = discoverFilesObj.load((string)args.get(0));
            setFlag(args, localDAO);
            startValidation(localDAO);

            prepareErrorFile(localDAO);

            //Print the no. of errors and warnings
            java.lang.System.@out.println(localDAO.errorCount + "         " + localDAO.warningCount);
            // The error and warning counts are printed above, separated by nine spaces (for
            // example "3         5"), before clearErrors discards them.
            localDAO.clearDocs();
            localDAO.clearErrors();
            // Shared data is cleared at the end of a standalone run, so a later run in the same
            // process must load it again, as loadSharedData does at the start of each run.
            SharedDAO.clear();
            java.lang.System.gc();
            getMemory();
        }

        /// <summary>
        /// Same missing-document handling as prepareErrorFile, but the errors come back as an xml
        /// string instead of being written to a file.
        /// </summary>
        public virtual string getErrors(LocalDAO localDAO)
        {
            string xmlError = "";
            if (localDAO.getArrDocNotFound().size() > 0)
            {
                HashMap errorHash = ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
                TreeMap errorFileNameHash;
                if (localDAO.getInstanceDocument() != null)
                {
                    errorFileNameHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(localDAO.getInstanceDocument().getFileName()), errorHash);
                }
                else
                {
                    errorFileNameHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)localDAO.getArrSchemaDocument().get(0)).getFileName()), errorHash);
                }
                ErrorModel.addErrorCode("fileNotFound", errorFileNameHash, localDAO.getArrDocNotFound().toString());
            }

            ErrorModel.removeEmptykeys(localDAO.getErrorDetail());

            xmlError = ErrorModel.getErrorXml(localDAO);

            return xmlError;
        }

        ///<returns>
        /// This method returns true if there exists error, returns false if there are only warnings
        ///</returns>
        ///<param name="errorDetailHash">HashMap&lt;string,HashMap&lt;string,HashMap&lt;String,HashSet&lt;String&gt;&gt;&gt;&gt;</param>
        ///
        public static bool isCheckError(java.util.Hashtable errorDetailHash)
        {
            int errorFound = 0;
            java.util.ResourceBundle rb = java.util.ResourceBundle.getBundle("error");
            java.util.Iterator it = errorDetailHash.keySet().iterator();
            while (it.hasNext())
            {
                string fileName = (string)it.next();
                HashMap groupHash = (HashMap)errorDetailHash.get(fileName);
                if (groupHash.size() > 0)
                {
                    java.util.Iterator groupHashIt = groupHash.keySet().iterator();
                    while (groupHashIt.hasNext())
                    {
                        string groupId = (string)groupHashIt.next();
                        HashMap errorCodeHash = (HashMap)groupHash.get(groupId);
                        if (errorCodeHash.size() > 0)
                        {
                            java.util.Iterator errorCodeIt = errorCodeHash.keySet().iterator();
                            while (errorCodeIt.hasNext())
                            {
                                string codeID = (string)errorCodeIt.next();
                                HashSet lineNoSet = (HashSet)errorCodeHash.get(codeID);
                                if (lineNoSet.size() > 0)
                                {
                                    // Every code present in the detail map must have an entry in
                                    // the "error" bundle, or getString throws
                                    // MissingResourceException.
                                    string errMsg = rb.getString(codeID);
                                    // Severity is the text after the last '#' of the bundle
                                    // message. For example, "Duplicate context#Error" yields
                                    // "Error", which matches case-insensitively. With no '#',
                                    // LastIndexOf gives -1 and the whole message is compared.
                                    string errOrWarning = errMsg.Substring(errMsg.LastIndexOf('#') + 1);

                                    if (errOrWarning.ToLower().Equals("error".ToLower()))
                                    {
                                        errorFound = 1;
                                    }

                                }
                            }
                        }
                    }
                }
            }

            return errorFound == 1;
        }


        public virtual void prepareErrorFileVELDALIX(LocalDAO localDAO)
        {
            // Add File not found into error
            if (localDAO.getArrDocNotFound().size() > 0)
            {
                HashMap errorHash = ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
                // Unlike prepareErrorFile there is no schema fallback, so an instance document
                // must be loaded whenever documents are missing.
                TreeMap errorFileNameHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(localDAO.getInstanceDocument().getFileName()), errorHash);
                ErrorModel.addErrorCode("fileNotFound", errorFileNameHash, localDAO.getArrDocNotFound().toString());
            }

            ErrorModel.removeEmptykeys(localDAO.getErrorDetail());

            // The file name passed on is the empty string when there is no instance document.
            ErrorModel.createErrorFile(localDAO, localDAO.getFILEPATH(), localDAO.getInstanceDocument() == null ? "" : localDAO.getInstanceDocument().getFileName());
        }


        /**
         * This function returns the xpath of the node specified as argument.
         *
         * @param rootName This parameter specifies the root node name of the DOM.
         * @param node This parameter specifies the DOM node for which we would like to find the Xpath.
         * @param xpath This parameter specifies the xpath of the specified DOM node parent.
         * @return String returns the xpath of the node specified as argument.
         */
        public static string getXpath(String rootName, Node node, String xpath)
        {

            // Builds the path upward by prefixing each parent's name and stops once the parent is
            // named rootName. For example, for node c in a/b/c with rootName "a" and xpath "c":
            // the first call gives "b/c" and the second gives "a/b/c". The node's own name is
            // never added, so the caller passes it in xpath. rootName must name an ancestor, or
            // the walk reaches a node with no parent.
            xpath = node.getParentNode().getNodeName() + "/" + xpath;

            if (node.getParentNode().getNodeName().Equals(rootName))
            {
                return xpath;
            }

            node = node.getParentNode();

            return getXpath(rootName, node, xpath);
        }

        /// ** @param args
        public static void main(String[] args)
        {
            ValidatorLogger.info("Entering Main method of Validator.");

            Validator validatorObj = new Validator();
            if (args.Length == 0)
            {
                System.Console.Out.Write("Invalid Parameters" +
                        "\nMandatory\n");
                System.Console.Out.Write("\t<fileName> : Absolute path of the XBRL document to be validated" +
                       "\n\n");
                System.Console.Out.Write("Optional\n\t-all     \t\t: Run All specification checks (will not validate imported taxonomies\n");
                System.Console.Out.Write("Optional\n\t-xbrl     \t: Run XBRL checks\n");
                System.Console.Out.Write("Optional\n\t-fris    \t\t: Run FRIS checks\n");
                System.Console.Out.Write("Optional\n\t-frta    \t\t: Run FRTA checks\n");
                System.Console.Out.Write("Optional\n\t-dimension    : Run Dimension checks\n");
                System.Console.Out.Write("Optional\n\t-usgaap    \t: Run Edgar manual checks\n");
                System.Console.Out.Write("Optional\n\t-veldalix    \t    : Run VELDALIX checks\n");
                System.Console.Out.Write("Optional\n\t-import    \t: Validate imported taxanomies.\n");
                System.Console.Out.Write("Optional\n\t-inconsistency : Run inconsistency checks\n");

                System.Environment.Exit(0);

            }

            //start of timer
            java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000);
            // The application path is set before startService, which loads shared data.
            validatorObj.setAppPath(args);
            validatorObj.startService();

            List argsList = Arrays.asList(args);

            // Inputs ending in ".xhtml" or ".example" go through the inline transform. The test is
            // case-sensitive, and everything else is validated directly.
            if (args[0].EndsWith(".xhtml") || (args[0].EndsWith(".example")))
            {
                validatorObj.validateIxbrl(args);
            }
            else
            {
                validatorObj.standaloneService(argsList);
            }

            //end of timer
            java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000);

            ValidatorLogger.info("Exiting Main method of Validator.");

        }


        ///<summary>
        ///	This method validates Ixbrl file.
        ///	1)initialize XbrlDAO
        ///	2)loadedmodel 
        ///	3)apply transformer
        ///	4)make call to validating model
        ///	5)prepare errorfile
        /// </summary>
        /// <param name="args">
        ///	Command line input - inputFile
        ///	All inputs will be given in single line separated by space.
        /// </param>
        public virtual void validateIxbrl(java.util.List args)
        {
            setAppPath(args);
            LocalDAO localDAO = null;
            String primaryFileName;

            // Check for primary filename for both Windows style delimiter
            if (((string)args.get(0)).Contains("/"))
            {
                // Same name rule as the array overload: the last segment after '/', else after
                // '\', else the whole argument.
                primaryFileName = ((string)args.get(0)).Substring(((string)args.get(0)).LastIndexOf("/") + 1);
            }
            else if (((string)args.get(0)).Contains("\\"))
            {
                primaryFileName = ((string)args.get(0)).Substring(((string)args.get(0)).LastIndexOf("\\") + 1);
            }
            else
            {
                primaryFileName = (string)args.get(0);
            }



            try
            {
                discoverFilesObj.loadSharedData();
                String xsl = SharedDAO.getAPPPATH() + "/processor/Main_xslt20.xsl";
                try
                {
                    // Transform XBRLIXDS to XBRL
                    String transformedFile = Transformer.Transform.myTransformer(((string)args.get(0)), xsl);


                    localDAO = discoverFilesObj.load(transformedFile);

                    localDAO.setXhtmlfilepath(((string)args.get(0)));




                    HashMap errorHash = ErrorModel.addErrorType("XHTML",
                            localDAO.getErrorDetail());
                    TreeMap errorFileNameHash = ErrorModel.addFile(primaryFileName, errorHash);
                    com.brarozo.xbrl.validator.ElementValidators.XHTMLValidator.startXHTMLValidation(((string)args.get(0)), localDAO, errorFileNameHash);
                    if (errorFileNameHash.isEmpty())
                    {
                        setFlag(args, localDAO);
                        startValidation(localDAO);
                    }
                }
                catch (net.sf.saxon.trans.XPathException e)
                {
                    try
                    {
                        // Handle for any malformed XHTML file found by the Transformer
                        localDAO = new LocalDAO();
                        // A new LocalDAO replaces any partly loaded model. FILEPATH is the input's
                        // directory, and stays unset when the path has no separator.
                        string tmpStr = (string)args.get(0);
                        int index;
                        if (tmpStr.Contains("/"))
                        {
                            index = ((string)args.get(0)).LastIndexOf("/");
                            localDAO.setFILEPATH(((string)args.get(0)).Substring(0, index));
                        }
                        else if (tmpStr.Contains("\\"))
                        {
                            index = ((string)args.get(0)).LastIndexOf("\\");
                            localDAO.setFILEPATH(((string)args.get(0)).Substring(0, index));
                        }

                        HashMap errorHash = ErrorModel.addErrorType("XHTML", localDAO.getErrorDetail());
                        TreeMap errorFileNameHash = ErrorModel.addFile(primaryFileName, errorHash);
                        try
                        {
                            SAXParseException ex = (SAXParseException)e.getException();
                            ErrorModel.addErrorCode("xhtml_invalid", errorFileNameHash,
                                    StringEscapeUtils.escapeHtml(ex.getLocalizedMessage()) + "!!" + ex.getLineNumber());
                        }
                        catch (java.lang.Exception ex)
                        {

                            ErrorModel.addErrorCode("xhtml_invalid", errorFileNameHash, StringEscapeUtils.escapeHtml(e.getLocalizedMessage()));
                        }

                    }

                    catch (java.lang.Exception ex)
                    {
                        Transformer.Transform.handleException(ex);
                    }
                }
            }
            catch (java.lang.Exception e)
            {
                Transformer.Transform.handleException(e);
            }



            if (localDAO != null)
            {
                prepareErrorFile(localDAO);
                localDAO.clearDocs();
                localDAO.clearErrors();
            }
            java.lang.System.gc();
        }

        ///<summary>
        ///	This method validates Ixbrl file for the desktop application
        ///	and returns the errors found as xml.
        /// </summary>
        /// <param name="args">
        ///	Input - inputFile followed by the checks to run.
        /// </param>
        public virtual string validateIxbrlDesktop(java.util.List args)
        {
            setAppPath(args);
            LocalDAO localDAO = null;
            String primaryFileName;

            // Check for primary filename for both Windows style delimiter
            if (((string)args.get(0)).Contains("/"))
            {
                // Same name rule as the other inline entry points: the last segment after '/',
                // else after '\', else the whole argument.
                primaryFileName = ((string)args.get(0)).Substring(((string)args.get(0)).LastIndexOf("/") + 1);
            }
            else if (((string)args.get(0)).Contains("\\"))
            {
                primaryFileName = ((string)args.get(0)).Substring(((string)args.get(0)).LastIndexOf("\\") + 1);
            }
            else
            {
                primaryFileName = (string)args.get(0);
            }

            try
            {
                // Unlike the other entry points, this one neither loads shared data nor resets it.
                // Shared data must already be loaded, for example by startService.
                String xsl = SharedDAO.getAPPPATH() + "/processor/Main_xslt20.xsl";
                try
                {
                    // Transform XBRLIXDS to XBRL
                    String transformedFile = Transformer.Transform.myTransformer(((string)args.get(0)), xsl);

                    localDAO = discoverFilesObj.load(transformedFile);

                    localDAO.setXhtmlfilepath(((string)args.get(0)));

                    HashMap errorHash = ErrorModel.addErrorType("XHTML",
                            localDAO.getErrorDetail());
                    TreeMap errorFileNameHash = ErrorModel.addFile(primaryFileName, errorHash);
                    com.brarozo.xbrl.validator.ElementValidators.XHTMLValidator.startXHTMLValidation(((string)args.get(0)), localDAO, errorFileNameHash);
                    if (errorFileNameHash.isEmpty())
                    {
                        setFlag(args, localDAO);
                        startValidation(localDAO);
                    }
                }
                catch (net.sf.saxon.trans.XPathException e)
                {
                    try
                    {
                        // Handle for any malformed XHTML file found by the Transformer
                        localDAO = new LocalDAO();
                        // A new LocalDAO replaces any partly loaded model. FILEPATH is the input's
                        // directory, and stays unset when the path has no separator.
                        string tmpStr = (string)args.get(0);
                        int index;
                        if (tmpStr.Contains("/"))
                        {
                            index = ((string)args.get(0)).LastIndexOf("/");
                            localDAO.setFILEPATH(((string)args.get(0)).Substring(0, index));
                        }
                        else if (tmpStr.Contains("\\"))
                        {
                            index = ((string)args.get(0)).LastIndexOf("\\");
                            localDAO.setFILEPATH(((string)args.get(0)).Substring(0, index));
                        }

                        HashMap errorHash = ErrorModel.addErrorType("XHTML", localDAO.getErrorDetail());
                        TreeMap errorFileNameHash = ErrorModel.addFile(primaryFileName, errorHash);
                        try
                        {
                            SAXParseException ex = (SAXParseException)e.getException();
                            ErrorModel.addErrorCode("xhtml_invalid", errorFileNameHash,
                                    StringEscapeUtils.escapeHtml(ex.getLocalizedMessage()) + "!!" + ex.getLineNumber());
                        }
                        catch (java.lang.Exception ex)
                        {
                            ErrorModel.addErrorCode("xhtml_invalid", errorFileNameHash, StringEscapeUtils.escapeHtml(e.getLocalizedMessage()));
                        }
                    }
                    catch (java.lang.Exception ex)
                    {
                        Transformer.Transform.handleException(ex);
                    }
                }
            }
            catch (java.lang.Exception e)
            {
                Transformer.Transform.handleException(e);
            }

            string xmlError = "";
            if (localDAO != null)
            {
                xmlError = getErrors(localDAO);
                localDAO.clearDocs();
                localDAO.clearErrors();
            }
            java.lang.System.gc();
            return xmlError;
        }

        ///<summary>
        /// This method validates a single document and creates the error file.
        ///</summary>
        ///<param name="args">
        /// Input - inputFile followed by the checks to run.
        ///</param>
        public virtual void validateSingle(String[] args)
        {
            // This overload does not set APPPATH or load shared data. Both must already be in
            // place from an earlier call.
            LocalDAO localDAO = discoverFilesObj.load(args[0]);
            setFlag(args, localDAO);
            startValidation(localDAO);
            prepareErrorFile(localDAO);
            localDAO.clearDocs();
            localDAO.clearErrors();
            java.lang.System.gc();
        }

        ///<summary>
        /// This method validates a single document and returns the errors found as xml.
        ///</summary>
        ///<param name="args">
        /// Input - inputFile followed by the checks to run.
        ///</param>
        public virtual string validateSingle(java.util.List args)
        {
            try
            {
                discoverFilesObj.loadSharedData();
            }
            catch (ParserConfigurationException e)
            {
                e.printStackTrace();
            }
            catch (SAXException e)
            {
                e.printStackTrace();
            }
            catch (java.io.IOException e)
            {
                e.printStackTrace();
            }

            // Loading proceeds even when the shared data above failed to load, since those
            // failures are only printed.
            LocalDAO localDAO = discoverFilesObj.load((string)args.get(0));
            setFlag(args, localDAO);
            startValidation(localDAO);
            string xmlError = getErrors(localDAO);
            localDAO.clearDocs();
            localDAO.clearErrors();
            java.lang.System.gc();
            return xmlError;
        }

        ///<summary>
        /// This method validates a document for the web application and returns the errors found as xml.
        ///</summary>
        ///<param name="args">
        /// Input - inputFile followed by the checks to run.
        ///</param>
        public virtual string validateWeb(String[] args)
        {
            // Like validateSingle(String[]), this relies on APPPATH and shared data set up by an
            // earlier call.
            LocalDAO localDAO = discoverFilesObj.load(args[0]);
            setFlag(args, localDAO);
            startValidation(localDAO);
            string xmlError = getErrors(localDAO);
            localDAO.clearDocs();
            localDAO.clearErrors();
            java.lang.System.gc();
            return xmlError;
        }

        ///<summary>
        /// This method validates a document for the web application and returns the errors found as xml.
        ///</summary>
        ///<param name="args">
        /// Input - inputFile followed by the checks to run.
        ///</param>
        public virtual string validateWeb(java.util.List args)
        {
            // This relies on APPPATH and shared data set up by an earlier call.
            LocalDAO localDAO = discoverFilesObj.load((string)args.get(0));
            setFlag(args, localDAO);
            startValidation(localDAO);
            string xmlError = getErrors(localDAO);
            localDAO.clearDocs();
            localDAO.clearErrors();
            java.lang.System.gc();
            return xmlError;
        }

        ///<summary>
        /// This method is for standalone application which takes input as command line arguments.
        /// Creates error files if any validation errors are found.
        /// loadedmodel 
        ///</summary>
        ///<param name="args">
        /// Command line input - inputFile
        /// Specification/Rule set checks
        /// All inputs will be given in single line separated by space.
        ///</param>
        public virtual void standaloneService(String[] args)
        {
            setAppPath(args);
            // This replaces the value setAppPath just stored, so this overload always uses the
            // working directory plus separator, whatever -taxpath says.
            SharedDAO.setAPPPATH(java.lang.System.getProperty("user.dir") + java.io.File.separator);
            try
            {
                discoverFilesObj.loadSharedData();
            }
            catch (ParserConfigurationException e)
            {
                e.printStackTrace();
            }
            catch (SAXException e)
            {
                e.printStackTrace();
            }
            catch (java.io.IOException e)
            {
                e.printStackTrace();
            }

            LocalDAO localDAO = discoverFilesObj.load(args[0]);
            setFlag(args, localDAO);
            startValidation(localDAO);

            prepareErrorFile(localDAO);

            // Print the no. of errors and warnings
            java.lang.System.@out.println(localDAO.errorCount + "         " + localDAO.warningCount);
            localDAO.clearDocs();
            localDAO.clearErrors();
            SharedDAO.clear();
            java.lang.System.gc();
            getMemory();
        }

        ///<summary>
        /// This method validates a document against the VELDALIX checks
        /// and creates the error file only when errors are found.
        ///</summary>
        ///<param name="args">
        /// Input - inputFile followed by the checks to run.
        ///</param>
        ///<returns>
        /// true if errors were found.
        ///</returns>
        public virtual bool standaloneServiceVELDALIX(java.util.List args)
        {
            setAppPath(args);
            try
            {
                discoverFilesObj.loadSharedData();
            }
            catch (ParserConfigurationException e)
            {
                e.printStackTrace();
            }
            catch (SAXException e)
            {
                e.printStackTrace();
            }
            catch (java.io.IOException e)
            {
                e.printStackTrace();
            }

            LocalDAO localDAO = discoverFilesObj.load((string)args.get(0));
            bool errorFound = false;
            setFlag(args, localDAO);
            startValidation(localDAO);
            // The error file is written only when at least one entry has error severity. Warnings
            // alone leave no file and return false.
            if (isCheckError(localDAO.getErrorDetail()))
            {
                prepareErrorFileVELDALIX(localDAO);
                errorFound = true;
            }
            localDAO.clearDocs();
            localDAO.clearErrors();
            java.lang.System.gc();
            getMemory();
            return errorFound;
        }

        /// <summary>
        /// Returns true if any non-empty code in the detail map is marked as a warning in the
        /// "error" bundle. Files, groups and codes with empty sets are skipped.
        /// </summary>
        public static bool isCheckWarning(java.util.Hashtable errorDetailHash)
        {
            int warningFound = 0;
            java.util.ResourceBundle rb = java.util.ResourceBundle.getBundle("error");
            java.util.Iterator it = errorDetailHash.keySet().iterator();
            while (it.hasNext())
            {
                string fileName = (string)it.next();
                HashMap groupHash = (HashMap)errorDetailHash.get(fileName);
                if (groupHash.size() > 0)
                {
                    java.util.Iterator groupHashIt = groupHash.keySet().iterator();
                    while (groupHashIt.hasNext())
                    {
                        string groupId = (string)groupHashIt.next();
                        HashMap errorCodeHash = (HashMap)groupHash.get(groupId);
                        if (errorCodeHash.size() > 0)
                        {
                            java.util.Iterator errorCodeIt = errorCodeHash.keySet().iterator();
                            while (errorCodeIt.hasNext())
                            {
                                string codeID = (string)errorCodeIt.next();
                                HashSet lineNoSet = (HashSet)errorCodeHash.get(codeID);
                                if (lineNoSet.size() > 0)
                                {

                                    string errMsg = rb.getString(codeID);
                                    // Same rule as isCheckError: the text after the last '#' is
                                    // the severity, compared here against "warning" without regard
                                    // to case.
                                    string errOrWarning = errMsg.Substring(errMsg.LastIndexOf('#') + 1);

                                    if (errOrWarning.ToLower().Equals("Warning".ToLower()))
                                    {
                                        warningFound = 1;
                                    }

                                }
                            }

                        }
                    }


                }
            }
            return warningFound == 1;
        }


        public static void moveFile()
        {
            java.io.File file = new java.io.File(@"D:\SampleFiling\Error.xml");
            // Destination directory
            java.io.File dir = new java.io.File(@"D:/");
            // renameTo reports failure by returning false rather than throwing.
            bool success = file.renameTo(new java.io.File(dir, file.getName()));

            if (success)
            {
                System.Console.WriteLine("File was successfully moved.\n");
            }
            else
            {
                System.Console.WriteLine("File was not successfully moved.\n");
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static void uq()
        {
        }
    }
}
