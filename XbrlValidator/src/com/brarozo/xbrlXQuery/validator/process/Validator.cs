/*
 * Runs one validation pass over a command-line style argument list and prints the result.
 * validateService sets the taxonomy root in SharedDAO, loads shared data, then loads the document
 * named by the first argument into a LocalDAO. It turns on check flags from the switches, runs the
 * chosen validators on threads and finally writes and prints the error report. The LocalDAO
 * carries state through every step, so the order matters: flags must be set before startValidation
 * reads them, and the error file is built only after every started thread has been joined.
 */
using System.Runtime.CompilerServices;

using com.brarozo.xbrlXQuery.validator.dao;
using com.brarozo.xbrlXQuery.validator.datamodel;

namespace com.brarozo.xbrlXQuery.validator.process
{
    /// <summary>
    /// Only validateService and prepareErrorFile need an instance; flag parsing, thread running and
    /// the memory report are static and work only through the LocalDAO they are given.
    /// </summary>
    public class Validator : java.lang.Object
    {
        public static net.sf.saxon.xqj.SaxonXQConnection con = null;

        /// <summary>
        /// Created once per Validator; validateService uses it first to load shared data and then
        /// to build the LocalDAO for the document.
        /// </summary>
        private DiscoverFiles discoverFilesObj;

        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 184, 104, 107
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Validator()
        {
            discoverFilesObj = new DiscoverFiles();
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            78, 112, 108, 111, 171, 127, 29
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setAppPath(java.util.List args)
        {
            // Only the first "-taxpath" counts, and the argument right after it is taken as the
            // path. If the switch is the last argument, get throws, and validateService's catch
            // prints the error. Otherwise the default is the working directory plus "taxonomies"
            // with a trailing separator, e.g. /app/taxonomies/.
            if (args.contains((object)"-taxpath"))
            {
                int index = args.indexOf((object)"-taxpath");
                string str = (string)args.get(index + 1);
                SharedDAO.setAPPPATH(str);
            }
            else
                SharedDAO.setAPPPATH(new java.lang.StringBuilder().append(java.lang.System.getProperty("user.dir")).append(java.io.File.separator).append("taxonomies").append(java.io.File.separator).toString());
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;Lcom/brarozo/xbrlXQuery/validator/dao/LocalDAO;)V")]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            87, 112, 103, 103, 103, 103, 135, 112,
            135, 112, 135, 112, 135, 112, 135, 112,
            135, 112, 135, 112, 135, 112, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setFlag(java.util.List args, LocalDAO localDAO)
        {
            // Switches are matched by exact string and only ever set flags to true, so they add up
            // and repeats change nothing. "-all" turns on five checks but leaves the import,
            // instance and ixbrl flags off.
            if (args.contains((object)"-all"))
            {
                LocalDAO localDao1 = localDAO;
                localDao1.setCHKUSGAAP(true);
                LocalDAO localDao2 = localDAO;
                localDao2.setCHKDIMENSION(true);
                LocalDAO localDao3 = localDAO;
                localDao3.setCHKFRTA(true);
                LocalDAO localDao4 = localDAO;
                localDao4.setCHKFRIS(true);
                LocalDAO localDao5 = localDAO;
                localDao5.setCHKXBRL(true);
            }
            if (args.contains((object)"-usgaap"))
            {
                LocalDAO localDao = localDAO;
                localDao.setCHKUSGAAP(true);
            }
            if (args.contains((object)"-xbrl"))
            {
                LocalDAO localDao = localDAO;
                localDao.setCHKXBRL(true);
            }
            if (args.contains((object)"-fris"))
            {
                LocalDAO localDao = localDAO;
                localDao.setCHKFRIS(true);
            }
            if (args.contains((object)"-frta"))
            {
                LocalDAO localDao = localDAO;
                localDao.setCHKFRTA(true);
            }
            if (args.contains((object)"-dimension"))
            {
                LocalDAO localDao = localDAO;
                localDao.setCHKDIMENSION(true);
            }
            // These three flags are never implied by "-all" and must be given on their own.
            if (args.contains((object)"-import"))
            {
                LocalDAO localDao = localDAO;
                localDao.setIMPORT(true);
            }
            if (args.contains((object)"-instance"))
            {
                LocalDAO localDao = localDAO;
                localDao.setInstance(true);
            }
            if (args.contains((object)"-ixbrl"))
            {
                LocalDAO localDao = localDAO;
                localDao.setIxbrl(true);
            }
        }

        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            20, 113, 112, 112, 113, 113, 114, 113,
            177, 102, 107, 135, 107, 134, 107, 134,
            107, 134, 107, 135, 107, 103, 167, 102,
            107, 135, 107, 134, 107, 134, 107, 134,
            107, 135, 107, 103, 223, 49, 98, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void startValidation(LocalDAO localDAO)
        {
            try
            {
                // All eight validator objects and threads are built even when their check is off.
                // Only the XBRL, FRTA and USGAAP validators receive the LocalDAO.
                java.lang.Thread thread1 = new java.lang.Thread(new XBRLValidator(localDAO));
                java.lang.Thread thread2 = new java.lang.Thread(new CommonValidator());
                java.lang.Thread thread3 = new java.lang.Thread(new FRISValidator());
                java.lang.Thread thread4 = new java.lang.Thread(new FRTAValidator(localDAO));
                java.lang.Thread thread5 = new java.lang.Thread(new DimensionValidator());
                java.lang.Thread thread6 = new java.lang.Thread(new USGAAPValidator(localDAO));
                java.lang.Thread thread7 = new java.lang.Thread(new BestPracticeValidator());
                java.lang.Thread thread8 = new java.lang.Thread(new IxbrlValidator());

                // The common validator runs on every pass, whatever the flags.
                thread2.start();
                if (localDAO.isIxbrl())
                    thread8.start();
                if (localDAO.isCHKXBRL())
                    thread1.start();
                if (localDAO.isCHKFRTA())
                    thread4.start();
                if (localDAO.isCHKFRIS())
                    thread3.start();
                if (localDAO.isCHKDIMENSION())
                    thread5.start();
                // A single USGAAP flag starts two threads, the USGAAP checks and the best-practice
                // checks.
                if (localDAO.isCHKUSGAAP())
                {
                    thread6.start();
                    thread7.start();
                }
                // Each join repeats the condition of its start, so this method returns only after
                // every started validator has finished, and prepareErrorFile then sees complete
                // results.
                thread2.join();
                if (localDAO.isIxbrl())
                    thread8.join();
                if (localDAO.isCHKXBRL())
                    thread1.join();
                if (localDAO.isCHKFRTA())
                    thread4.join();
                if (localDAO.isCHKFRIS())
                    thread3.join();
                if (localDAO.isCHKDIMENSION())
                    thread5.join();
                if (localDAO.isCHKUSGAAP())
                {
                    thread7.join();
                    thread6.join();
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including an interruption while joining, is printed and swallowed.
                // The caller goes on to build the error file with whatever results exist.
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            121, 113, 113, 103, 127, 8, 103, 60,
            18, byte.MaxValue, 2, 72, 107, 108
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void prepareErrorFile(LocalDAO localDAO)
        {
            // When referenced documents were missing, an "XBRL" error group is added and each
            // missing document is recorded as "fileNotFound" under each instance document. For
            // example, 2 instances and 3 missing documents give 6 entries. The "Instance" entry is
            // cast to an ArrayList, so it must be present.
            if (localDAO.getArrDocNotFound().size() > 0)
            {
                java.util.HashMap hashMap = ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
                for (int index = 0; index < ((java.util.ArrayList)localDAO.getAllDocsPath().get((object)"Instance")).size(); ++index)
                {
                    java.util.HashMap fileMap = ErrorModel.addFile((string)((java.util.ArrayList)localDAO.getAllDocsPath().get((object)"Instance")).get(index), hashMap);
                    for (int index1 = 0; index1 < localDAO.getArrDocNotFound().size(); ++index1)
                        ErrorModel.addErrorCode("fileNotFound", fileMap, (string)localDAO.getArrDocNotFound().get(index1));
                }
            }
            // Empty groups are removed before the file is written to the LocalDAO's file path.
            ErrorModel.removeEmptykeys(localDAO.getErrorDetail());
            ErrorModel.createErrorFile(localDAO, localDAO.getFILEPATH());
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            5, 103, 127, 4, 107, 120, 103, 102,
            103, 159, 41, 97, 134
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void validateService(java.util.List args)
        {
            try
            {
                this.setAppPath(args);
                java.lang.System.@out.println(new java.lang.StringBuilder().append("SharedPath : ").append(SharedDAO.getAPPPATH()).toString());
                this.discoverFilesObj.loadSharedData();
                // The first argument must be the document path. An empty list makes get throw, and
                // the catch below prints the error.
                LocalDAO localDao = this.discoverFilesObj.load((string)args.get(0));
                // Flags are set only after load, because load is what creates the LocalDAO they
                // live on.
                Validator.setFlag(args, localDao);
                Validator.startValidation(localDao);
                this.prepareErrorFile(localDao);
                // The same error content is also printed to standard output after the file is
                // written.
                java.lang.System.@out.println(ErrorModel.getErrorXml(localDao));
            }
            catch (System.Exception ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 188, 107, 107, 107, 100, 127, 35
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getMemory()
        {
            long freeMemory = java.lang.Runtime.getRuntime().freeMemory();
            long totalMemory = java.lang.Runtime.getRuntime().totalMemory();
            // The heap ceiling the runtime may grow to, which can be far above totalMemory.
            long maxMemory = java.lang.Runtime.getRuntime().maxMemory();
            // Used memory is the heap reserved so far minus its free part. Integer division by
            // 1048576 truncates to whole megabytes, e.g. 179.5 MB used prints 179.
            long num = totalMemory - freeMemory;
            java.lang.System.@out.println(new java.lang.StringBuilder().append(num / 1048576L).append(" of ").append(maxMemory / 1048576L).append(" MB used").toString());
        }
    }
}
