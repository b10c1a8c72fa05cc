/*
 * Helpers of the runnable USGAAPValidator that query the taxonomy held by a LocalDAO:
 * definition-linkbase lookups for locators, schema lookups by href for abstract or tuple elements
 * and substitution groups, target-namespace counting, file-name rules and walks over arcs. The
 * constructor caches the DAO's schema, instance and linkbase documents and obtains two
 * error-detail objects. run() calls startValidation and then sets the DAO's Edgar flag. Most
 * checks return 0 for found or passing and 1 for not found or failing. Lookups pass probe objects
 * that carry only an id or file name to contains/indexOf, so matching depends on those classes'
 * equals.
 */
using System;

namespace com.brarozo.xbrl.validator.process{

    using IKVM.Attributes;

    using org.apache.log4j;

    using List = java.util.List;
    using ArrayList = java.util.ArrayList;
    using HashMap = java.util.HashMap;

    using LocalDAO = com.brarozo.xbrl.validator.dao.LocalDAO;
    using InstanceDocument = com.brarozo.xbrl.validator.dao.InstanceDocument;
    using ErrorModel = com.brarozo.xbrl.validator.datamodel.ErrorModel;
    using LinkbaseDocument = com.brarozo.xbrl.validator.dao.LinkbaseDocument;
    using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;
    using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;
    using Locator = com.brarozo.xbrl.validator.dao.Locator;
    using Arcs = com.brarozo.xbrl.validator.dao.Arcs;
    using XsdElement = com.brarozo.xbrl.validator.dao.XsdElement;

	public partial class USGAAPValidator : java.lang.Object, java.lang.Runnable {

        // Check Equal 
        [Signature("(Lcom/brarozo/xbrl/validator/dao/Locator;Lcom/brarozo/xbrl/validator/dao/ExtendedLink;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;)I")]
        public virtual int chkelementinDefinition(Locator dimLocator, ExtendedLink extendedLink, List linkbaseDocuments)
        {
            // Only linkbases whose first extended link has a local name containing
            // "definitionLink" and that hold extendedLink are searched, so each linkbase needs at
            // least one extended link. The method returns 0 at the first arc pointing at the
            // locator's label and 1 if none does.
            for (int i = 0; i < linkbaseDocuments.size(); i++)
            {
                List arrExtendedLink = ((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink();
                string documentType = ((ExtendedLink)arrExtendedLink.get(0)).getLocalName();
                if (documentType.Contains("definitionLink") && arrExtendedLink.contains(extendedLink))
                {
                    // The matching link is read from the linkbase's own list through indexOf, so
                    // its locators and arcs are used rather than the argument's.
                    ExtendedLink link = (ExtendedLink)arrExtendedLink.get(arrExtendedLink.indexOf(extendedLink));
                    List LocatorSet = link.getArrLocators();
                    List arcSet = link.getArrArcs();
                    if (LocatorSet.contains(dimLocator))
                    {
                        Locator loc = (Locator)LocatorSet.get(LocatorSet.indexOf(dimLocator));
                        string label = loc.getLabel();
                        for (int j = 0; j < arcSet.size(); j++)
                        {
                            // Only the arc's to side is compared, so a locator that appears only
                            // as an arc source does not count here, unlike in
                            // chkDimElementinDefinition.
                            if (((Arcs)arcSet.get(j)).getTo().Equals(label))
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
            return 1;
        }

        //Check DimensionAspectElement presence in Definition
        [Signature("(Lcom/brarozo/xbrl/validator/dao/Locator;Lcom/brarozo/xbrl/validator/dao/ExtendedLink;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;)I")]
        public virtual int chkDimElementinDefinition(Locator dimLocator, ExtendedLink extendedLink, List linkbaseDocuments)
        {
            for (int i = 0; i < linkbaseDocuments.size(); i++)
            {
                List arrExtendedLink = ((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink();
                string documentType = ((ExtendedLink)arrExtendedLink.get(0)).getLocalName();
                if (documentType.Contains("definitionLink") && arrExtendedLink.contains(extendedLink))
                {
                    ExtendedLink link = (ExtendedLink)arrExtendedLink.get(arrExtendedLink.indexOf(extendedLink));
                    List LocatorSet = link.getArrLocators();
                    List arcSet = link.getArrArcs();
                    if (LocatorSet.contains(dimLocator))
                    {
                        Locator loc = (Locator)LocatorSet.get(LocatorSet.indexOf(dimLocator));
                        string label = loc.getLabel();
                        for (int j = 0; j < arcSet.size(); j++)
                        {
                            // Either end of an arc counts, so a locator used only as a parent also
                            // returns 0.
                            if (((Arcs)arcSet.get(j)).getTo().Equals(label) || ((Arcs)arcSet.get(j)).getFrom().Equals(label))
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns 0 when the element named by the locator's href is declared abstract or is in the
        /// xbrli:tuple substitution group in a loaded schema whose file name matches. Otherwise it
        /// returns 1.
        /// </summary>
        public virtual int chkAxisChildAbstract(Locator locator)
        {
            List SchemaDoc = localDAO.getArrSchemaDocument();
            // The href is split at '#': "dir/abc.xsd#abc_Item" gives the file "dir/abc.xsd" and
            // the id "abc_Item", and the file is later cut to "abc.xsd". An href without '#' makes
            // Substring throw.
            string locatorFile = locator.getHref().Substring(0, locator.getHref().IndexOf("#"));
            string locatorId = locator.getHref().Substring(locator.getHref().IndexOf("#") + 1);
            XsdElement checkElement = new XsdElement();
            checkElement.setId(locatorId);
            string fileSubStr;
            // Backslash is tested first, so a path containing both separators is cut after its
            // last backslash.
            if(locatorFile.Contains("\\"))
            {
                fileSubStr = locatorFile.Substring(locatorFile.LastIndexOf("\\") + 1);
            }
            else
            {
                if(locatorFile.Contains("/"))
                {
                    fileSubStr = locatorFile.Substring(locatorFile.LastIndexOf("/") + 1);
                }
                else
                {
                    fileSubStr = locatorFile;
                }
            }
            for (int i = 0; i < SchemaDoc.size(); i++)
            {
                 // File names are compared ignoring case here, whereas chkSubGrp matches through
                 // SchemaDocument equality.
                 if (((SchemaDocument)SchemaDoc.get(i)).getFileName().Equals(fileSubStr, StringComparison.OrdinalIgnoreCase))
                {
                    List get = ((SchemaDocument)SchemaDoc.get(i)).getArrXsdElement();
                    for (int j = 0; j < get.size(); j++)
				    {
					    if (get.contains(checkElement))
					    {
						    XsdElement xsdElement = (XsdElement) get.get(get.indexOf(checkElement));
						    // Both tests are exact string comparisons, so only the literal values
						    // "true" and "xbrli:tuple" return 0.
						    if (xsdElement.getAbstrct().Equals("true"))
						    {
							    return 0;
						    }
						    if (xsdElement.getSubstitutionGroup().Equals("xbrli:tuple"))
						    {
							    return 0;
						    }
					    } 
				    }
                }
            }
            return 1;
        }

		/// <summary>
		/// Returns the substitution group of the element the href points to, or "" when no loaded
		/// schema or element matches. The href is split at '#' as in chkAxisChildAbstract.
		/// </summary>
		private string chkSubGrp(string href)
		{
            List SchemaDoc = localDAO.getArrSchemaDocument();
            string ID = href.Substring(href.IndexOf("#") + 1);
            XsdElement element = new XsdElement();
            element.setId(ID);
            string file = href.Substring(0, href.IndexOf("#"));
            string fileSubStr;
            if (file.Contains("\\"))
            {
                fileSubStr = file.Substring(file.LastIndexOf("\\") + 1);
            }
            else if (file.Contains("/"))
            {
                fileSubStr = file.Substring(file.LastIndexOf("/") + 1);
            }
            else
            {
                // Without a separator this takes the same text as file.
                fileSubStr = href.Substring(0, href.IndexOf("#"));
            }
            SchemaDocument qq = new SchemaDocument();
            qq.setFileName(fileSubStr);
            // The probe carries only the file name, so the lookup relies on SchemaDocument
            // equality.
            if (SchemaDoc.contains(qq))
            {
                int ss = SchemaDoc.indexOf(qq);
                if (((SchemaDocument)SchemaDoc.get(ss)).getArrXsdElement().contains(element))
                {
                    element = (XsdElement)((SchemaDocument)SchemaDoc.get(ss)).getArrXsdElement().get(((SchemaDocument)SchemaDoc.get(ss)).getArrXsdElement().indexOf(element));
                    return element.getSubstitutionGroup();
                }
            }
            return "";
        }

        /**
         * Constructor
         * 
         * @param localDAO
         */
		public USGAAPValidator(LocalDAO localDAO) {
            uriList = new HashMap();
			this.localDAO = localDAO;
			schemaDoc = localDAO.getArrSchemaDocument() ;
			instanceDocument = localDAO.getInstanceDocument() ;
			linkBaseDocument = localDAO.getArrLinkbaseDocument() ;
			// Two error-detail objects are obtained from the DAO's error detail, under the
			// "USGAAP" and "BestPractice" types.
			localErrorDetail = ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
			qualityCheckErrorDetail = ErrorModel.addErrorType("BestPractice", localDAO.getErrorDetail());
		}

		public virtual void  run()
		{
			
			try 
			{ 
				// setEdgar(true) runs both after normal completion and in the catch, so the flag
				// is set whether or not validation throws. The exception itself is discarded.
				startValidation();
				localDAO.setEdgar(true);
			}catch (System.Exception e) 
			{ 
                localDAO.setEdgar(true);
			}
		}

        [Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;)I")]
        public virtual int chkDuplicateTargetNamespace(string targetNameSpace, List schemaList)
        {
            // Counts schemas whose targetNamespace attribute equals the argument. The method
            // returns 1 only when more than one matches: with three schemas, two sharing the
            // value, the count is 2 and the result is 1. The schema being checked is itself
            // counted once.
            int cnt_targetNameSpace = 0;
            for (int i = 0; i < schemaList.size(); i++)
            {
                List arrAttributeName = ((SchemaDocument)schemaList.get(i)).getRootObj().getArrAttributeName();
                // Attribute names and values are parallel lists, so the name's index selects its
                // value.
                int Indx = arrAttributeName.indexOf("targetNamespace");
                if (targetNameSpace.Equals(((SchemaDocument)schemaList.get(i)).getRootObj().getArrAttributeValue().get(Indx)))
                {
                    cnt_targetNameSpace++;
                }
            }
            if (cnt_targetNameSpace > 1)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// This method validates the fileName.
        /// </summary>
        public virtual int chkfileName(string fileName, string suffix, string prefix)
        {
            // Names containing the standard us-gaap taxonomy URL pass at once. Otherwise the path
            // is cut after the last '/', or after the last '\' when there is no '/'.
            if (fileName.Contains("http://taxonomies.xbrl.us/us-gaap"))
            {
                return 0;
            }
            else if (fileName.Contains("/"))
            {
                fileName = fileName.Substring(fileName.LastIndexOf('/') + 1);
            }
            else if (fileName.Contains("\\"))
            {
                fileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);
            }
            LinkbaseDocument qqq = new LinkbaseDocument();
            qqq.setFileName(fileName);
            // A linkbase already loaded with its flag set passes without the naming checks.
            if (localDAO.getArrLinkbaseDocument().contains(qqq) && ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(localDAO.getArrLinkbaseDocument().indexOf(qqq))).isFlag())
            {
                return 0;
            }
            try
            {
                // The text before the first '-' must equal prefix. In "abc-<yyyyMMdd>_pre.xml" the
                // prefix is "abc", the date sits between '-' and '_', and the suffix is "pre". A
                // name without '-' makes Substring throw and returns 1.
                string prefixSubStr = fileName.Substring(0, fileName.IndexOf('-'));
                if (!prefixSubStr.Equals(prefix))
                {
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return 1;
            }
            try
            {
                // With a suffix the date is read between '-' and '_'. Without one, everything
                // after '-' is parsed, and DateFormat.parse need not consume the whole text, so a
                // trailing extension is tolerated.
                if (!suffix.Equals(""))
                {
                    try
                    {
                        new java.text.SimpleDateFormat("yyyyMMdd").parse(fileName.Substring(fileName.IndexOf('-') + 1, fileName.IndexOf('_') - fileName.IndexOf('-') - 1));
                    }
                    catch (System.Exception e)
                    {
                        return 1;
                    }
                }
                else
                {
                    try
                    {
                        new java.text.SimpleDateFormat("yyyyMMdd").parse(fileName.Substring(fileName.IndexOf('-') + 1));
                    }
                    catch (System.Exception e)
                    {
                        return 1;
                    }
                }
            }
            catch (System.Exception e)
            {
                return 1;
            }
            // The suffix is the text between the first '_' and the first '.'. It is compared only
            // when a suffix was supplied.
            string suffixSubStr = fileName.Substring(fileName.IndexOf('_') + 1, fileName.IndexOf('.') - fileName.IndexOf('_') - 1);
            if (!(suffixSubStr.Equals(null)) && !(suffix.Equals("")) && !(suffix.Equals(suffixSubStr)))
            {
                return 1;
            }
            return 0;
        }

        [Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;)Ljava/util/List<Ljava/lang/String;>;")]
        public virtual List getToList(string from, List arcs)
        {
            // Passes repeat until no new target is found, so descendants are found whatever the
            // order of the arcs. With A→B and B→C in either order the result holds B and C. A
            // target reached twice is added once.
            ArrayList toAL = new ArrayList();
            bool added = true;
            while (added)
            {
            added = false;
            for (int i = 0; i < arcs.size(); i++)
            {
                // An arc qualifies when its source is the start or a target already collected. A
                // target is added only once, so every pass adds something or ends the loop, even
                // when the arcs form a cycle.
                if (from.Equals(((Arcs)arcs.get(i)).getFrom()) || toAL.contains(((Arcs)arcs.get(i)).getFrom()))

                {
                    if (!toAL.contains(((Arcs)arcs.get(i)).getTo()))
                    {
                        toAL.add(((Arcs)arcs.get(i)).getTo());
                        added = true;
                    }
                }
            }
            }
            return toAL;
        }

        /// <summary>
        /// A single pass: an arc counts only if its source is the start or was collected from an
        /// earlier arc in the list. So with the arcs B→C before A→B, starting from A, only B is
        /// returned. A target can be added more than once.
        /// </summary>
        [Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;Ljava/util/List<Ljava/lang/Double;>;)Ljava/util/List<Ljava/lang/String;>;")]
        public virtual List getToList(string from, List arcs, List childOrderList)
        {
            ArrayList toAL = new ArrayList();
            for (int i = 0; i < arcs.size(); i++)
            {
                // The order is recorded for every arc before the source test, so childOrderList
                // gains one entry per arc rather than one per returned target. A non-numeric order
                // makes parseDouble throw.
                childOrderList.add(java.lang.Double.valueOf(java.lang.Double.parseDouble(((Arcs)arcs.get(i)).getOrder())));
                if (from.Equals(((Arcs)arcs.get(i)).getFrom()))
                {
                    toAL.add(((Arcs)arcs.get(i)).getTo());
                }
                else if (toAL.contains(((Arcs)arcs.get(i)).getFrom()))
                {
                    toAL.add(((Arcs)arcs.get(i)).getTo());
                }
            }
            return toAL;
        }
	}

}
