/*
 * Holds the state of one validation run: the loaded schema, linkbase and instance documents, flags
 * that switch individual checks and document kinds on or off, error and warning counts, a table of
 * error details, and a Saxon XQuery expression and result. Almost every member is a plain getter
 * or setter, so classes share this state by passing the same LocalDAO around. The two clear
 * methods empty and then drop the document lists and the error table, so the matching getters
 * return null until new ones are set. findDefinitionLinkList combines linkbaseRef roles and
 * extended-link names to pick the definition linkbases out of the loaded linkbase documents.
 */
#pragma warning disable 1591

namespace com.brarozo.xbrl.validator.dao
{
	using System.Runtime.CompilerServices;

	using SaxonXQExpression = net.sf.saxon.xqj.SaxonXQExpression;
	using XQResultSequence = javax.xml.xquery.XQResultSequence;

    public class LocalDAO : java.lang.Object
    {
        /// <summary>
        /// Read and written only through getXqrs and setXqrs; the constructor resets it to null.
        /// </summary>
        private javax.xml.xquery.XQResultSequence xqrs;
        /// <summary>
        /// Set to null by clearErrors, after which getErrorDetail returns null until setErrorDetail
        /// is called.
        /// </summary>
        private java.util.Hashtable errorDetail = new java.util.Hashtable();
        private java.util.ArrayList arrDocNotFound = new java.util.ArrayList();
        /// <summary>
        /// Like the other collections, this map is handed out by reference, so a caller that adds
        /// to the returned map changes this object's state.
        /// </summary>
        private java.util.HashMap allDocsPath = new java.util.HashMap();
        /// <summary>
        /// Starts as the four-letter text NULL, not a null reference, so code that tests for null
        /// sees a value even before setFILEPATH is called.
        /// </summary>
        private string FILEPATH = "NULL";

        /// <summary>
        /// Null until setExpr is called; the constructor leaves it unchanged.
        /// </summary>
        private SaxonXQExpression expr = null;

        /// <summary>
        /// Each flag starts false and changes only through its setter; the getters use the is
        /// prefix.
        /// </summary>
        private bool CHKXBRL = false;
        private bool CHKFRIS = false;
        private bool CHKUSGAAP = false;
        private bool CHKRBI  = false;
        private bool IMPORT = false;
        private bool xbrl = false;
        private bool frta = false;
        private bool fris = false;
        private bool edgar = false;
        private bool instance = false;
        private bool inconsistency = false;
        private bool ixbrl = false;
        private bool CHKMCA = false;
        private java.util.List arrSchemaDocument = new java.util.ArrayList();
        private java.util.List arrLinkbaseDocument = new java.util.ArrayList();
        /// <summary>
        /// Has no initial list, so getArrDefinitionLinkbaseDocument returns null until
        /// setArrDefinitionLinkbaseDocument is called; findDefinitionLinkList does not set this
        /// field.
        /// </summary>
        private java.util.List arrDefinitionLinkbaseDocument;
        private bool CHKFRTA = false;
        private bool CHKDIMENSION = false;
        private string xhtmlfilepath;
        private bool dimension = false;
        private java.util.Hashtable targetNamespaceHashtable = new java.util.Hashtable();
        private InstanceDocument instanceDocument;
        /// <summary>
        /// Public fields that the getters and setters also expose; the constructor resets both to
        /// 0.
        /// </summary>
        public int errorCount = 0;
        public int warningCount = 0;

        public virtual java.util.List getArrSchemaDocument()
        {
            return arrSchemaDocument;
        }

        public virtual java.util.List getArrLinkbaseDocument()
        {
            return arrLinkbaseDocument;
        }

        public virtual java.util.List getArrDefinitionLinkbaseDocument()
        {
            return arrDefinitionLinkbaseDocument;
        }

        public virtual InstanceDocument getInstanceDocument()
        {
            return instanceDocument;
        }

        public virtual bool isIMPORT()
        {
            return IMPORT;
        }

        public virtual bool isCHKXBRL()
        {
            return CHKXBRL;
        }

        public virtual bool isCHKUSGAAP()
        {
            return CHKUSGAAP;
        }

        /*
        * This method returns FILEPATH (path of main XBRL file). 
        */
        public virtual string getFILEPATH()
        {
            return FILEPATH;
        }

        public virtual bool isCHKFRIS()
        {
            return CHKFRIS;
        }

        public virtual bool isCHKFRTA()
        {
            return CHKFRTA;
        }

        /// <summary>
        /// Returns whether an inconsistency between namespace prefixes was flagged.
        /// </summary>
        /// <returns></returns>
        public virtual bool isInconsistency()
        {
            return inconsistency;
        }

        public virtual void setFrta(bool frta)
        {
            this.frta = frta;
        }


        public virtual void setXbrl(bool xbrl)
        {
            this.xbrl = xbrl;
        }

        public virtual void setDimension(bool dimension)
        {
            this.dimension = dimension;
        }

        public virtual void setEdgar(bool edgar)
        {
            this.edgar = edgar;
        }

        public virtual void setFris(bool fris)
        {
            this.fris = fris;
        }

        public virtual void setIxbrl(bool ixbrl)
        {
            this.ixbrl = ixbrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void clearDocs()
        {
            instanceDocument = null;
            // Clear runs before the field is dropped, so any other holder of the same list object
            // also sees it emptied.
            arrLinkbaseDocument.clear();
            arrLinkbaseDocument = null;
            arrSchemaDocument.clear();
            // After this, getArrSchemaDocument and getArrLinkbaseDocument return null, and a
            // second call to clearDocs throws because clear is then called on null.
            arrSchemaDocument = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void clearErrors()
        {
            // Follows the same pattern as clearDocs: the table is emptied first and then dropped,
            // so a second call throws.
            errorDetail.clear();
            errorDetail = null;
        }

        public virtual string getXhtmlfilepath()
        {
            return xhtmlfilepath;
        }

        public virtual void setXhtmlfilepath(string xhtmlfilepath)
        {
            this.xhtmlfilepath = xhtmlfilepath;
        }

        public virtual bool isDimension()
        {
            return this.dimension;
        }

        public virtual bool isEdgar()
        {
            return edgar;
        }

        public virtual void setInconsistency(bool inconsistency)
        {
            this.inconsistency = inconsistency;
        }

        public virtual bool isFrta()
        {
            return frta;
        }

        public virtual bool isIxbrl()
        {
            return ixbrl;
        }

        public virtual void setCHKFRTA(bool cHKFRTA)
        {
            CHKFRTA = cHKFRTA;
        }

        public virtual bool isCHKDIMENSION()
        {
            return CHKDIMENSION;
        }

        public virtual void setCHKDIMENSION(bool cHKDIMENSION)
        {
            CHKDIMENSION = cHKDIMENSION;
        }

        public virtual java.util.Hashtable getTargetNamespaceHashtable()
        {
            return targetNamespaceHashtable;
        }

        public virtual void setTargetNamespaceHashtable(java.util.Hashtable targetNamespaceHashtable)
        {
            this.targetNamespaceHashtable = targetNamespaceHashtable;
        }

        public virtual void setCHKMCA(bool cHKMCA)
        {
            CHKMCA = cHKMCA;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocalDAO()
        {
            // Resets the result, both counters and the two document lists; every other field keeps
            // its initial value.
            xqrs = null;
            errorCount = 0;
            warningCount = 0;
            arrSchemaDocument = new java.util.ArrayList();
            arrLinkbaseDocument = new java.util.ArrayList();
        }

        public virtual XQResultSequence getXqrs()
        {
            return xqrs;
        }

        public virtual void setXqrs(XQResultSequence xqrs)
        {
            this.xqrs = xqrs;
        }

        public virtual void setArrDefinitionLinkbaseDocument(java.util.List arrDefinitionLinkbaseDocument)
        {
            this.arrDefinitionLinkbaseDocument = arrDefinitionLinkbaseDocument;
        }

        public virtual SaxonXQExpression getExpr()
        {
            return expr;
        }

        public virtual void setExpr(SaxonXQExpression expr)
        {
            this.expr = expr;
        }

        public virtual bool isCHKRBI()
        {
            return this.CHKRBI;
        }

        public virtual void setCHKRBI(bool cHKRBI)
        {
            CHKRBI = cHKRBI;
        }

        public virtual void setCHKUSGAAP(bool cHKUSGAAP)
        {
            CHKUSGAAP = cHKUSGAAP;
        }

        public virtual java.util.HashMap getAllDocsPath()
        {
            return allDocsPath;
        }

        public virtual void setAllDocsPath(java.util.HashMap allDocsPath)
        {
            this.allDocsPath = allDocsPath;
        }

        public virtual bool isXbrl()
        {
            return this.xbrl;
        }

        public virtual bool isFris()
        {
            return fris;
        }

        public virtual void setArrSchemaDocument(java.util.List arrSchemaDocument)
        {
            this.arrSchemaDocument = arrSchemaDocument;
        }

        public virtual void setArrLinkbaseDocument(java.util.List arrLinkbaseDocument)
        {
            this.arrLinkbaseDocument = arrLinkbaseDocument;
        }

        public virtual void setInstanceDocument(InstanceDocument instanceDocument)
        {
            this.instanceDocument = instanceDocument;
        }

        public virtual java.util.Hashtable getErrorDetail()
        {
            return errorDetail;
        }

        public virtual void setErrorDetail(java.util.Hashtable errorDetail)
        {
            this.errorDetail = errorDetail;
        }

        public virtual java.util.ArrayList getArrDocNotFound()
        {
            return arrDocNotFound;
        }

        public virtual void setArrDocNotFound(java.util.ArrayList arrDocNotFound)
        {
            this.arrDocNotFound = arrDocNotFound;
        }

        /// <summary>
        /// FILEPATH is the main XBRL File path.
        /// </summary>
        /// <param name="filepath"></param>
        public virtual void setFILEPATH(string filepath)
        {
            FILEPATH = filepath;
        }

        public virtual void setIMPORT(bool import1)
        {
            this.IMPORT = import1;
        }

        public virtual void setCHKXBRL(bool cHKXBRL)
        {
            CHKXBRL = cHKXBRL;
        }

        public virtual void setMCA(bool cHKMCA)
        {
            // Writes the same CHKMCA flag as setCHKMCA.
            CHKMCA = cHKMCA;
        }

        public virtual bool isCHKMCA()
        {
            return this.CHKMCA;
        }

        public virtual void setCHKFRIS(bool cHKFRIS)
        {
            CHKFRIS = cHKFRIS;
        }

        public virtual bool isInstance()
        {
            return instance;
        }

        public virtual void setInstance(bool instance)
        {
            this.instance = instance;
        }


        public virtual int getErrorCount()
        {
            return errorCount;
        }

        public virtual void setErrorCount(int errorCount)
        {
            this.errorCount = errorCount;
        }


        public virtual int getWarningCount()
        {
            return warningCount;
        }

        public virtual void setWarningCount(int warningCount)
        {
            this.warningCount = warningCount;
        }

        /// <summary>
        /// Collects the definition linkbases of the filing.
        /// 
        /// The file names of linkbaseRefs with role="http://www.xbrl.org/2003/role/definitionLinkbaseRef"
        /// in the schema documents and the instance document are gathered, together with the linkbase documents
        /// whose first extended link has a local name containing 'definition'.
        /// 
        /// The loaded linkbase documents matching these file names are returned.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.util.List findDefinitionLinkList(LocalDAO localDAO)
        {
            // A local list, separate from the field of the same name; the field is left unchanged.
            java.util.List arrDefinitionLinkbaseDocument = new java.util.ArrayList();
            // Reads from the LocalDAO passed in, not from this instance, unless the caller passes
            // the same object.
            java.util.List arrSchemaDocument = localDAO.getArrSchemaDocument();
            java.util.List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
            // A set, so a file name reached by several routes is kept only once.
            java.util.HashSet linkRef = new java.util.HashSet();
            // One probe object is reused for every lookup at the end; only its file name is ever
            // set.
            LinkbaseDocument linkbaseDocument = new LinkbaseDocument();

            //Fetch linkbaseRef with role = http://www.xbrl.org/2003/role/definitionLinkbaseRef in the schema and instance documents and add the 
            //linkbase to the linkRef Hashset

            for (int i = 0; i < arrSchemaDocument.size(); i++)
            {
                java.util.List arrlinkBaseRef = ((SchemaDocument)arrSchemaDocument.get(i)).getArrlinkBaseRef();
                for (int j = 0; j < arrlinkBaseRef.size(); j++)
                {
                    // Compares roles exactly and case-sensitively; a linkbaseRef with a null role
                    // throws here, because this loop has no catch.
                    if (((LinkBaseRef)arrlinkBaseRef.get(j)).getRole().Equals("http://www.xbrl.org/2003/role/definitionLinkbaseRef"))
                    {
                        string hrefNodeValue = ((LinkBaseRef)arrlinkBaseRef.get(j)).getHref();
                        // Keeps the part after the last backslash if there is one, else the part
                        // after the last slash, else the whole href: sub/a_def.xml gives
                        // a_def.xml, and a\b/c.xml gives b/c.xml because the backslash test comes
                        // first.
                        if (hrefNodeValue.Contains("\\"))
                        {
                            linkRef.add(hrefNodeValue.Substring(hrefNodeValue.LastIndexOf("\\") + 1));
                        }
                        else if (hrefNodeValue.Contains("/"))
                        {
                            linkRef.add(hrefNodeValue.Substring(hrefNodeValue.LastIndexOf("/") + 1));
                        }
                        else
                        {
                            linkRef.add(hrefNodeValue);
                        }
                    }
                }
            }

            // Any exception in this block, such as a missing instance document or a null role, is
            // swallowed, so the instance's remaining references are skipped without notice.
            try
            {
                java.util.List arrlinkBaseRef = localDAO.getInstanceDocument().getArrLinkBaseRef();
                for (int j = 0; j < arrlinkBaseRef.size(); j++)
                {
                    if (((LinkBaseRef)arrlinkBaseRef.get(j)).getRole().Equals("http://www.xbrl.org/2003/role/definitionLinkbaseRef"))
                    {
                        string hrefNodeValue = ((LinkBaseRef)arrlinkBaseRef.get(j)).getHref();
                        if (hrefNodeValue.Contains("\\"))
                        {
                            linkRef.add(hrefNodeValue.Substring(hrefNodeValue.LastIndexOf("\\") + 1));
                        }
                        else if (hrefNodeValue.Contains("/"))
                        {
                            linkRef.add(hrefNodeValue.Substring(hrefNodeValue.LastIndexOf("/") + 1));
                        }
                        else
                        {
                            linkRef.add(hrefNodeValue);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // Also adds linkbase documents whose first extended link has a local name containing
            // definition (a case-sensitive substring test); a failure on one document skips only
            // that document.
            for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
            {
                try
                {
                    java.util.List arrExtendedLink = ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
                    // Documents with no extended links are never added by this route.
                    if (arrExtendedLink.size() > 0)
                    {
                        // Only the first extended link is examined; later ones do not affect the
                        // test.
                        string sName = ((ExtendedLink)arrExtendedLink.get(0)).getLocalName();
                        if (sName.Contains("definition"))
                        {
                            // Adds the document's own file name, which is then matched against the
                            // same list at the end.
                            linkRef.add(((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getFileName());
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }

            // Iterates in HashSet order, which is unspecified, so the result order need not follow
            // the order of the input lists.
            java.util.Iterator iterator = linkRef.iterator();
            while (iterator.hasNext())
            {
                linkbaseDocument.setFileName((string)iterator.next());
                // LinkbaseDocument's equals, applied against the probe, decides whether a loaded
                // document matches; indexOf returns the first equal element, so duplicates in the
                // list yield only one entry.
                if (arrLinkbaseDocument.contains(linkbaseDocument))
                {
                    arrDefinitionLinkbaseDocument.add(arrLinkbaseDocument.get(arrLinkbaseDocument.indexOf(linkbaseDocument)));
                }
            }

            // Names with no matching loaded document are dropped, so the list is empty when
            // nothing matches.
            return arrDefinitionLinkbaseDocument;
        }
    }
}
#pragma warning restore 1591
