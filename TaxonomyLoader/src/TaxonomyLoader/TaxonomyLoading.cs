using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.ComponentModel;


namespace TaxonomyLoader
{
    public class TaxonomyLoading
    {
        /// <summary>
        /// Manul reset event to block load while all the threads are finished
        /// </summary>
        ManualResetEvent[] mre;

        public void AddItem()
        {
            lock (thisLock)
            {
                items++;
            }
        }
        public void RemoveItem()
        {
            lock (thisLock)
            {
                items--;
            }
        }
        public void CheckItem()
        {
            lock (thisLock)
            {
                // set the manual reset to zero if threads count are zero
                if (items == 0)
                    mre[0].Set();
            }
        }

        /// <summary>
        /// object to implement thread safe counter updations
        /// </summary>
        object thisLock = new Object();
        /// <summary>
        /// Item counter to count the existing threads
        /// </summary>
        int items = 0;

        /// <summary>
        /// Lock variables to implement thread safe list updations
        /// </summary>
        object lockSchemaAdd = new Object();
        object lockPresAdd = new Object();
        object lockCalcAdd = new Object();
        object lockDefAdd = new Object();
        object lockLabAdd = new Object();
        object thisLock2 = new Object();

        /// <summary>
        /// BackgroundWorker object to support asynchronous implementation and Progress report
        /// </summary>
        private BackgroundWorker _bgw;


        /// <summary>
        /// This is static, so it is shared by all instances. Concurrent loads from separate
        /// instances would skip each other's files.
        /// </summary>
        public static List<string> SchemaFileNames;


        /// <summary>
        /// Flag to specify whether the taxonomy entry point is loaded completely or not
        /// </summary>
        bool loadAllLevelLinkbases = false;
        public string DownloadFolderPath;

        public ProxySettings proxyObject;

        /// <summary>
        /// Query object over the DTS that this loader fills
        /// </summary>
        public TaxonomyManaging txm = new TaxonomyManaging();

        /// <summary>
        /// Constructor to load the taxonmy and respective thread objects
        /// </summary>
        /// <param name="downloadFolderPath">folder in which the files need to be downloaded</param>
        /// <param name="proxyObject"> ProxySetting object containing proxy details</param>
        /// <param name="_bgw"> Instance of BackgroundWorker</param>
        public TaxonomyLoading(string downloadFolderPath, ProxySettings proxyObject, BackgroundWorker _bgw)
        {
            DownloadFolderPath = downloadFolderPath;
            this.proxyObject = proxyObject;
            this._bgw = _bgw;
        }

        /// <summary>
        /// Method to load the taxonomy
        /// </summary>
        /// <param name="txPath"> url or file path of the taxonomy entry point</param>
        /// <param name="loadAllLevelLinkbases"> whether load complete taxonomy or only the files that need to be displayed in taxonomy dropdown in ViewReports tab</param>
        /// <param name="ResetDTS"> whether taxonomy is loaded for first time or second time</param>
        public void LoadEntireTaxonomy(string txPath, bool loadAllLevelLinkbases, bool ResetDTS)
        {
            // With ResetDTS false, SchemaFileNames is kept, so schemas loaded by an earlier call
            // are skipped and new results are added to the same DTS.
            if (ResetDTS)
            {
                TaxonomyManaging._DTS = new DTS();
                TaxonomyManaging._DTS.EntryPath = txPath;
                SchemaFileNames = new List<string>();
            }

            this.loadAllLevelLinkbases = loadAllLevelLinkbases;
            mre = new ManualResetEvent[1];
            mre[0] = new ManualResetEvent(false);

            //report the progress
            if (_bgw != null)
                _bgw.ReportProgress(0, "Loading Schema " + txPath);

            LoadTaxonomyArgs arg = new LoadTaxonomyArgs
            {
                txPath = txPath,
                sourcePath = ""
            };
            //Load the taxonomy in seperate thread by calling LoadTaxonomy function
            AddItem();
            ThreadPool.QueueUserWorkItem(LoadTaxonomy, arg);

            //block the current thread until all the threads finished executing and counter is equal to 0
            WaitHandle.WaitAll(mre);

            //////////////////////////////////////////////////////////////////
            // separate references in each xsd file seperately
            List<ReferenceLinkbaseData> ReferenceLinkbaseData = new List<ReferenceLinkbaseData>();
            ReferenceLinkbaseData rs = new ReferenceLinkbaseData();
            bool referenceGroupFound = true;
            foreach (ReferenceLinkbase ReferenceLinkbases in TaxonomyManaging._DTS.ReferenceLinkbases)
            {
                foreach (Reference reference in ReferenceLinkbases.References)
                {
                    // separate references for each file here
                    referenceGroupFound = true;
                    // The schema file is the part of the href before '#'. For example, "a.xsd#x"
                    // gives "a.xsd". A reference is appended to the existing group with that name,
                    // or it starts a new group. Groups keep the order in which names first appear.
                    string xsdFileName = reference.Hrefs.Split('#')[0].ToString();
                    if (ReferenceLinkbaseData.Count == 0)
                    {
                        rs = new ReferenceLinkbaseData();
                        rs.References = new List<Reference>();
                        rs.xsdFile = xsdFileName;
                        rs.References.Add(reference);
                        ReferenceLinkbaseData.Add(rs);
                    }
                    else if (ReferenceLinkbaseData.Count != 0)
                    {
                        foreach (ReferenceLinkbaseData r in ReferenceLinkbaseData)
                        {
                            rs = r;
                            if (rs.xsdFile == xsdFileName)
                            {
                                referenceGroupFound = true;
                                rs.References.Add(reference);
                                break;
                            }
                            else
                                referenceGroupFound = false;
                        }
                        if (!referenceGroupFound)
                        {
                            rs = new ReferenceLinkbaseData();
                            rs.References = new List<Reference>();
                            rs.xsdFile = xsdFileName;
                            rs.References.Add(reference);
                            ReferenceLinkbaseData.Add(rs);
                        }
                    }
                }
            }
            TaxonomyManaging._DTS.ReferenceLinkbaseData = ReferenceLinkbaseData;

            
            //////////////////////////////////////////////////////////////////
            //seperate labels in each xsd file seperately
            List<LabelLinkbaseData> LabelLinkbaseData = new List<LabelLinkbaseData>();
            LabelLinkbaseData lbld = new LabelLinkbaseData();
            bool labelGroupFound = true;
            foreach (LabelLinkbase labelLinkbase in TaxonomyManaging._DTS.LabelLinkbases)
            {
                foreach (LabelLink lblink in labelLinkbase.LabelLinks)
                {
                    foreach (LabelArc lbarc in lblink.LabArcs)
                    {
                        // calculate xsdFileName as follows
                        // seperate labels for each file here
                        labelGroupFound = true;
                        // Labels are grouped by the schema part of the arc's from-href, in the
                        // same way references are grouped above.
                        string xsdFileName = lbarc.FromHref.Split('#')[0].ToString();
                        if (LabelLinkbaseData.Count == 0)
                        {
                            lbld = new LabelLinkbaseData();
                            lbld.LabelArcs = new List<LabelArc>();
                            lbld.xsdFileName = xsdFileName;
                            lbld.LabelArcs.Add(lbarc);
                            LabelLinkbaseData.Add(lbld);
                        }
                        else if (LabelLinkbaseData.Count != 0)
                        {
                            foreach (LabelLinkbaseData labelArcData in LabelLinkbaseData)
                            {
                                if (labelArcData.xsdFileName == xsdFileName)
                                {
                                    labelGroupFound = true;
                                    labelArcData.LabelArcs.Add(lbarc);
                                    break;
                                }
                                else
                                    labelGroupFound = false;
                            }
                            if (!labelGroupFound)
                            {
                                lbld = new LabelLinkbaseData();
                                lbld.LabelArcs = new List<LabelArc>();
                                lbld.xsdFileName = xsdFileName;
                                lbld.LabelArcs.Add(lbarc);
                                LabelLinkbaseData.Add(lbld);
                            }
                        }
                    }
                }
            }
            TaxonomyManaging._DTS.LabelLinkbaseData = LabelLinkbaseData;

            ////////////////////////////////////////////////////////////////////
            //Populating the TupleChildData
            TaxonomyManaging thisobj = new TaxonomyManaging();
            List<TupleChildData> tpldTempList = new List<TupleChildData>();
            foreach (XsdSchema schema in TaxonomyManaging._DTS.XsdSchemas)
            {
                foreach (XsdElement ele in schema.Elements)
                {
                    // if a element is a parent tuple populate its parent information
                    if (ele.TupleChildren != null)
                    {
                        TupleChildData tplPrChild = new TupleChildData();
                        tplPrChild.ParentElement = ele;
                        tplPrChild.Href = schema.FileName + "#" + ele.Id;
                        tplPrChild.TupleChild = new List<TupleChildData>();
                        // Recursively find the child tuple's child informations
                        foreach (TupleChild tpele in ele.TupleChildren)
                        {
                            GetTupleChildDataRecursive(tplPrChild, tpele);
                        }
                        tpldTempList.Add(tplPrChild);
                    }
                }
            }
            TaxonomyManaging._DTS.TplData = tpldTempList;

            /////////////////////////////////////////////////////////////////
            // to combine back the hypercube-dimension relationships
            if (TaxonomyManaging._DTS.DefinitionLinkbases.Count > 1)
            {
                for (int i = 0; i < TaxonomyManaging._DTS.DefinitionLinkbases.Count; i++)
                for (int j = 0; j < TaxonomyManaging._DTS.DefinitionLinkbases.Count; j++)
                if (i != j)
                foreach (DefinitionLink dfLink in TaxonomyManaging._DTS.DefinitionLinkbases[i].DefinitionLinks)
                {
                    foreach (DefinitionArc dfArc in dfLink.DefArcs)
                    {
                        if (dfArc.ToHref != null && dfArc.Children.Count > 0)
                        {
                            foreach (DefinitionLink dflink2 in TaxonomyManaging._DTS.DefinitionLinkbases[j].DefinitionLinks)
                            {
                                if (dfLink.Role == dflink2.Role)
                                {
                                    foreach (DefinitionArc childdfArc in dflink2.DefArcs)
                                    {
                                        // For each arc in linkbase i with a target and children, the
                                        // first dimension-domain arc in the matching link of linkbase j
                                        // that points to the same href takes over its children.
                                        // The two arcs then share one child list.
                                        DefinitionArc df = FindDefArcsRecursive(childdfArc, dfArc.ToHref, "http://xbrl.org/int/dim/arcrole/dimension-domain");
                                        if (df != null)
                                        {
                                            df.Children = dfArc.Children;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            /////////////////////////////////////////////////////////////////

            thisobj.GetAllComplexTypes();
        }

        /// <summary>
        /// Method to find the child element if given a parent.
        /// Used to combine back the Hypercube-dimension relationship
        /// </summary>
        /// <param name="cac"> DefintionArc object</param>
        /// <param name="fromel"> parent element</param>
        /// <param name="ArcRole"> arcrole to which the arc belongs</param>
        /// <returns> child Definition Arc</returns>
        DefinitionArc FindDefArcsRecursive(DefinitionArc cac, string fromel, string ArcRole)
        {
            // An arc with a null ToHref is neither matched nor descended into, so matches below it
            // are never found.
            if (cac.ToHref != null)
            {
                if (cac.ToHref == fromel && cac.ArcRole == ArcRole)
                {
                    return cac;
                }
                else
                {
                    foreach (DefinitionArc dfArc in cac.Children)
                    {
                        DefinitionArc tempD = FindDefArcsRecursive(dfArc, fromel, ArcRole);
                        if (tempD != null)
                            return tempD;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Method to recursively get the tuple child data
        /// </summary>
        /// <param name="tplPrChild"> Initially the parent tuple element, Later the child tuple element</param>
        /// <param name="tpele"> child tuple Element</param>
        private void GetTupleChildDataRecursive(TupleChildData tplPrChild, TupleChild tpele)
        {
            TaxonomyManaging thisobj = new TaxonomyManaging();
            TupleChildData tpldChild = new TupleChildData();
            // ElementRef must have at least three colon-separated parts. For example, "p:q:name"
            // gives prefix "p:q" and name "name". Fewer parts throw IndexOutOfRangeException.
            string[] temp = tpele.ElementRef.Split(':');
            string prefix = temp[0] + ":" + temp[1];
            string name = temp[2];

            // The href is looked up from the prefix and name, and the element is then looked up by
            // that href. The element must resolve, because its TupleChildren is read next.
            tpldChild.Href = thisobj.GetHrefByPrefixNameForTuple(prefix, name);
            tpldChild.MinOccurs = tpele.MinOccurs;
            tpldChild.MaxOccurs = tpele.MaxOccurs;
            XsdElement childtpleElement = thisobj.GetElementDetailByHref(tpldChild.Href);

            tpldChild.ParentElement = childtpleElement;
            tpldChild.TupleChild = new List<TupleChildData>();
            // This recurses into nested tuples with no cycle check, so a tuple that contains
            // itself would recurse until the stack overflows.
            if (childtpleElement.TupleChildren != null)
            {
                foreach (TupleChild tpCh in childtpleElement.TupleChildren)
                {
                    GetTupleChildDataRecursive(tpldChild, tpCh);
                }
            }

            tplPrChild.TupleChild.Add(tpldChild);
        }

        /// <summary>
        /// method to recursively load the taxonomy by given a source file
        /// </summary>
        /// <param name="args"> formatted parameters</param>
        private void LoadTaxonomy(Object args)
        {
            // get the arguments
            LoadTaxonomyArgs _args = args as LoadTaxonomyArgs;
            string txPath = _args.txPath;
            string sourcePath = _args.sourcePath; // sourcePath = "" or currentlyFileName with path

            try
            {
                // reolve the path
                // if http url, return the same, if it is url, return absolute url, if local path, 
                // return local absolute path
                string path = ResolvePath(txPath, sourcePath);
                string xsdFolder = "";
                string schemaFileName = "";
                // get the folder path
                schemaFileName = GetXsdFolderFile(path, out xsdFolder);

                // This is the real duplicate guard. The check and the add happen under one lock,
                // so two workers reaching the same file name concurrently load it only once. Names
                // are compared by file name alone, without the folder.
                lock (thisLock2)
                {
                    if (SchemaFileNames.Contains(schemaFileName))
                    {
                        // This worker was counted when it was queued, so it must still decrement
                        // and check before returning early. Otherwise the wait in
                        // LoadEntireTaxonomy never ends.
                        RemoveItem();
                        CheckItem();
                        return;
                    }
                    if (!SchemaFileNames.Contains(schemaFileName))
                        SchemaFileNames.Add(schemaFileName);
                }

                string path1 = path;
                // A web schema is downloaded, and the local copy in the download folder is then
                // read.
                if (path.StartsWith("http:") || path.StartsWith("https:"))
                {
                    DownloadFileFromHttp(schemaFileName, path);
                    // DownloadFolderPath is joined by plain concatenation, so it must end with a
                    // path separator.
                    path1 = DownloadFolderPath + schemaFileName;
                }

                // If the resolved local path does not exist, the loader falls back to a previously
                // downloaded file of the same name in the download folder.
                if (!System.IO.File.Exists(path1))
                {
                    if (System.IO.File.Exists(DownloadFolderPath + schemaFileName))
                    {
                        path1 = DownloadFolderPath + schemaFileName;
                    }
                    else
                        throw new System.IO.FileNotFoundException("FileNotFound", path1);
                }
                // declare the schema object
                SchemaClass scclass = new SchemaClass();
                // Read the schema to the object by providing the path of the file
                XsdSchema xs = scclass.ReadSchema(path1);
                // FileName is the bare name. It is later used to build tuple hrefs such as
                // "a.xsd#id".
                xs.FileName = schemaFileName;

                //recursively call the schema Class method to load all its child xsd files 
                if (xs.Imports != null && xs.Imports.Count > 0)
                {
                    foreach (Import imprt in xs.Imports)
                    {
                        string schemaImpFileName = "";
                        string impxsdFolder = "";
                        schemaImpFileName = GetXsdFolderFile(imprt.ImpSchLoc, out impxsdFolder);
                        // This is only a shortcut to avoid queuing known names. A name can still
                        // be added by another worker after this check, and the guard at the top of
                        // LoadTaxonomy catches that case.
                        lock (thisLock2)
                        {
                            if (SchemaFileNames.Contains(schemaImpFileName))
                            {
                                continue;
                            }
                        }

                        LoadTaxonomyArgs arg = new LoadTaxonomyArgs
                        {
                            txPath = imprt.ImpSchLoc,
                            sourcePath = xsdFolder          // folder
                        };

                        //report the progress
                        if (_bgw != null)
                            _bgw.ReportProgress(0, "Loading Schema " + txPath);

                        AddItem();
                        ThreadPool.QueueUserWorkItem(LoadTaxonomy, arg);
                    }
                }

                // Load all the other linkbases using requested file name 
                // download all the required linkbases at once 
                if (xs.LinkbaseRefs != null && xs.LinkbaseRefs.Count > 0)
                {
                    // When loadAllLevelLinkbases is false, only the entry-point schema loads every
                    // linkbase kind, and other schemas load only label and reference linkbases.
                    // When it is true, every schema loads every kind.
                    bool loadclasses = true;
                    if (!loadAllLevelLinkbases)
                    {
                        // The match is a suffix test of the entry path against the bare file name,
                        // so any schema whose name ends the entry path counts as the entry point.
                        if (TaxonomyManaging._DTS.EntryPath.EndsWith(schemaFileName))
                            loadclasses = false;
                    }
                    else
                        loadclasses = false;

                    foreach (LinkbaseRef lnbref in xs.LinkbaseRefs)
                    {
                        if (loadclasses)
                        {
                            if (!(lnbref.Role == "http://www.xbrl.org/2003/role/labelLinkbaseRef" ||
                                    lnbref.Role == "http://www.xbrl.org/2003/role/referenceLinkbaseRef"))
                                continue;
                        }

                        LoadLinkbaseArgs lnbargs = new LoadLinkbaseArgs
                        {
                            lnbref = lnbref,
                            sourcePath = xsdFolder,
                            xsdFileName = schemaFileName
                        };

                        //report the progress
                        if (_bgw != null)
                            _bgw.ReportProgress(0, "Loading Linkbase " + lnbref.Href);

                        AddItem();
                        ThreadPool.QueueUserWorkItem(LoadLinkbase, lnbargs);
                    }
                }

                // once the xsd file and its linkbaseRef are loaded, add this to a dts xs array
                lock (lockSchemaAdd)
                {
                    TaxonomyManaging._DTS.XsdSchemas.Add(xs);
                }

                if (_bgw != null)
                    _bgw.ReportProgress(0, "Load Schema Complete " + txPath);
            }
            catch (Exception ex)
            {
                if (_bgw != null)
                    _bgw.ReportProgress(0, "Error: in processing file " + _args.txPath + System.Environment.NewLine + ex.ToString());
            }
            //if the progress is comleted and thread count is zero, do not wait further
            RemoveItem();
            CheckItem();
        }

        /// <summary>
        /// method to load a given type of linkbase
        /// </summary>
        /// <param name="args"> formatted parameters</param>
        private void LoadLinkbase(Object args)
        {

            LoadLinkbaseArgs _args = args as LoadLinkbaseArgs;
            LinkbaseRef lnb = _args.lnbref;
            string sourceFolder = _args.sourcePath;
            string xsdFileName = _args.xsdFileName;

            try
            {
                string path = ResolvePath(lnb.Href, sourceFolder);
                string path2 = path;
                string linkbaseFolder = "";
                string fileName = "";

                fileName = GetXsdFolderFile(path, out linkbaseFolder);

                if (path.StartsWith("http:") || path.StartsWith("https:"))
                {
                    DownloadFileFromHttp(fileName, path);
                    path2 = DownloadFolderPath + fileName;
                }

                if (!System.IO.File.Exists(path2))
                {
                    if (System.IO.File.Exists(DownloadFolderPath + fileName))
                    {
                        path2 = DownloadFolderPath + fileName;
                    }
                    else
                        throw new System.IO.FileNotFoundException("FileNotFound", path2);
                }

                if (lnb.Role == "http://www.xbrl.org/2003/role/presentationLinkbaseRef")
                {
                    PresentationClasses presClass = new PresentationClasses();
                    PresentationLinkbase presLinkbase = presClass.ReadPresentationLinkbase(path2);
                    presLinkbase.SchemaFileName = xsdFileName;
                    presLinkbase.FileName = fileName;
                    lock (lockPresAdd)
                    {
                        TaxonomyManaging._DTS.PresentationLinkbases.Add(presLinkbase);
                    }
                }
                else if (lnb.Role == "http://www.xbrl.org/2003/role/calculationLinkbaseRef")
                {
                    CalculationClasses calClass = new CalculationClasses();
                    CalculationLinkbase calLinkbase = calClass.ReadCalculationLinkbase(path2);
                    calLinkbase.SchemaFileName = xsdFileName;
                    calLinkbase.FileName = fileName;
                    lock (lockCalcAdd)
                    {
                        TaxonomyManaging._DTS.CalculationLinkbases.Add(calLinkbase);
                    }
                }
                else if (lnb.Role == "http://www.xbrl.org/2003/role/definitionLinkbaseRef")
                {
                    DefinitionClasses defClass = new DefinitionClasses();
                    DefinitionLinkbase defLinkbase = defClass.ReadDefinitionLinkbase(path2);
                    defLinkbase.SchemaFileName = xsdFileName;
                    defLinkbase.FileName = fileName;
                    lock (lockDefAdd)
                    {
                        TaxonomyManaging._DTS.DefinitionLinkbases.Add(defLinkbase);
                    }
                }
                else if (lnb.Role == "http://www.xbrl.org/2003/role/labelLinkbaseRef")
                {
                    LabelClasses lblClass = new LabelClasses();
                    LabelLinkbase labelLinkbase = lblClass.ReadLabelLinkbase(path2);
                    labelLinkbase.SchemaFileName = xsdFileName;
                    labelLinkbase.FileName = fileName;
                    lock (lockLabAdd)
                    {
                        TaxonomyManaging._DTS.LabelLinkbases.Add(labelLinkbase);
                    }
                }
                else if (lnb.Role == "http://www.xbrl.org/2003/role/referenceLinkbaseRef")
                {
                    ReferenceClasses refClass = new ReferenceClasses();
                    ReferenceLinkbase referenceLinkbase = refClass.ReadReferenceLinkbase(path2);
                    referenceLinkbase.SchemaFileName = xsdFileName;
                    referenceLinkbase.FileName = fileName;
                    // Reference linkbases share the label lock. This is still serialized, because
                    // each lock object is used for its own list only here.
                    lock (lockLabAdd)
                    {
                        TaxonomyManaging._DTS.ReferenceLinkbases.Add(referenceLinkbase);
                    }
                }
                if (_bgw != null)
                    _bgw.ReportProgress(0, "Load Linkbase Complete " + lnb.Href);
            }
            catch (Exception ex)
            {
                if (_bgw != null)
                    _bgw.ReportProgress(0, "Error: in processing file " + _args.lnbref + System.Environment.NewLine + ex.ToString());
            }

            //if the progress is comleted and thread count is zero, do not wait further
            RemoveItem();
            CheckItem();
        }

        /// <summary>
        /// This splits on '/' for web paths and on '\' or '/' otherwise. For example, "C:\t\a.xsd"
        /// gives "a.xsd" with folder "C:\t\", and "/t/a.xsd" gives "a.xsd" with folder "/t/".
        /// </summary>
        private string GetXsdFolderFile(string txPath, out string xsdFolder)
        {
            string[] temp = null;
            // The prefix test here is "https" without a colon, unlike the other checks.
            if (txPath.StartsWith("http:") || txPath.StartsWith("https"))
                temp = txPath.Split('/');
            else
                temp = txPath.Split('\\', '/');
            string fileName = temp[temp.Length - 1];
            xsdFolder = txPath.Substring(0, txPath.Length - fileName.Length);
            return fileName;
        }
        /// <summary>
        /// method to resolve the source path with given path
        /// </summary>
        /// <param name="path">formatted path</param>
        /// <param name="sourceFilePath">source file path</param>
        /// <returns>combined source path with the given path</returns>
        private string ResolvePath(string path, string sourceFilePath)
        {
            // if path is url, return the same path
            if (path.StartsWith("http:") || path.StartsWith("https:"))
            {
                return path;
            }
            else if (path.IndexOf(':') == 1)
            {
                return path;
            }
            else
            {
                // if source path is a web url, replace the local path and combine it with sourcePath
                if (sourceFilePath != "")
                {
                    if (sourceFilePath.StartsWith("http:") || sourceFilePath.StartsWith("https:"))
                    {
                        // Backslashes are turned into '/' so that Uri treats them as path segments
                        // of the web base.
                        path = path.Replace('\\', '/');
                        Uri uri = new Uri(new Uri(sourceFilePath), path);
                        path = uri.AbsoluteUri;
                    }
                    else
                    {
                        // if not a web url, write both with / so that Uri treats them as path segments
                        // on every platform, and combine the path with source path
                        path = path.Replace('\\', '/');
                        Uri uri = new Uri(new Uri(sourceFilePath.Replace('\\', '/')), path);
                        path = uri.LocalPath;
                    }
                }
                return path;
            }
        }

        /// <summary>
        /// This carries the work-item state for LoadTaxonomy. sourcePath is empty for the entry
        /// point and is the importing schema's folder otherwise.
        /// </summary>
        public class LoadTaxonomyArgs
        {
            public string txPath;
            public string sourcePath;
        }
        /// <summary>
        /// This carries the work-item state for LoadLinkbase. xsdFileName is the bare name of the
        /// schema that referenced the linkbase.
        /// </summary>
        public class LoadLinkbaseArgs
        {
            public LinkbaseRef lnbref;
            public string sourcePath;
            public string xsdFileName;
        }


        /// <summary>
        /// Method to download file given a uri
        /// </summary>
        /// <param name="xsdFileName"> name of the file to download</param>
        /// <param name="address"> uri from which the file is downloaded</param>
        private void DownloadFileFromHttp(string xsdFileName, string address)
        {
            // The folder is created if needed. Concurrent workers may both call CreateDirectory,
            // which succeeds when the folder already exists.
            string downloadFolder = DownloadFolderPath;

            if (!System.IO.Directory.Exists(downloadFolder))
            {
                System.IO.Directory.CreateDirectory(downloadFolder);
            }

            // The cache key is the file name alone. An existing file of that name is reused
            // without downloading, even if it came from a different address.
            if (!System.IO.File.Exists(downloadFolder + xsdFileName))
            {
                try
                {
                    WebClient myWebClient = new WebClient();
                    //Add proxy setting
                    if (proxyObject != null)
                    {
                        // The proxy address is built as "server:port". The true argument makes the
                        // proxy skip local addresses.
                        WebProxy proxy = new WebProxy(proxyObject.server + ":" + proxyObject.port, true);
                        proxy.Credentials = new NetworkCredential(proxyObject.Username, proxyObject.Password, proxyObject.Domain);
                        myWebClient.Proxy = proxy;
                    }
                    myWebClient.DownloadFile(address, downloadFolder + xsdFileName);
                }
                catch (Exception ex)
                {
                    // The original exception text becomes the FileNotFoundException's file name,
                    // and the caller reports it as part of its error message.
                    throw new System.IO.FileNotFoundException("FileDownloadFailed" + System.Environment.NewLine + address, ex.ToString());
                }
            }
        }
    }

    public class ProxySettings
    {
        public string server { get; set; }
        public int port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
    }


}
