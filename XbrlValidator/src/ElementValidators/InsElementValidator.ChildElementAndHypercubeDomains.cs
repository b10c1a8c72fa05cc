/*
 * Validates XBRL facts against the calculation, presentation and definition linkbases and contexts
 * held by localDAO, and walks trees of HyperCube nodes. getChildElement visits every calculation
 * link, gets a child list from getChildElement1 and passes it to validateReportValue, which fills
 * the caller's error maps. The other public methods each answer one question, such as whether a
 * concept sits on a presentation arc, how share-count facts are dimensioned, whether labels
 * repeat, or whether a dimension has a default. The first findelement overload keeps its result in
 * the findElement field, so a true result carries into later calls. Errors go into the caller's
 * TreeMap through ErrorModel.addErrorCode.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator : java.lang.Object
    {
        /// <summary>
        /// Runs once for every extended link whose local name contains "calculationLink", across
        /// every linkbase from localDAO. A fact is therefore validated once per matching link, not
        /// once overall. Each pass builds a new child list. The two error maps are passed through
        /// unchanged for validateReportValue to fill.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;Ljava/lang/String;Ljava/lang/String;DLcom/brarozo/xbrl/validator/dao/InsElement;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;Ljava/lang/String;)V")]
        public virtual void getChildElement(java.util.TreeMap localErrorHash, java.util.TreeMap localErrorHashMCA, string element, string contextRef, double reportValue, com.brarozo.xbrl.validator.dao.InsElement insElement, java.util.List arrSchemaDocument, string ele_type)
        {
            InsElementValidator.logger.log(org.apache.log4j.Level.INFO, (object)"Entering getChildElement method which takes ywo String  & double as parameter,of " +
                    "InsElementValidator");
            java.util.List linkbaseDocument = this.localDAO.getArrLinkbaseDocument();
            
            for (int i = 0; i < linkbaseDocument.size(); i++)
            {
                
                for (int j = 0; j < ((com.brarozo.xbrl.validator.dao.LinkbaseDocument)linkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
                {
                    
                    // This is a substring test, so any local name that contains "calculationLink"
                    // selects the link, not only an exact match.
                    if (((com.brarozo.xbrl.validator.dao.ExtendedLink)((com.brarozo.xbrl.validator.dao.LinkbaseDocument)linkbaseDocument.@get(
                                i)).getArrExtendedLink().@get(j)).getLocalName().Contains(
                            "calculationLink"))
                    {   

                        
                        // A new empty ArrayList is supplied on each pass, so nothing from an
                        // earlier link comes in through that argument.
                        java.util.ArrayList childEleList = this.getChildElement1(element, (com.brarozo.xbrl.validator.dao.ExtendedLink)
                            ((com.brarozo.xbrl.validator.dao.LinkbaseDocument)linkbaseDocument.@get(i)).getArrExtendedLink().@get(j), new java.util.ArrayList(), arrSchemaDocument, ele_type);
                        
                        // The contains test uses InsElement equality against the instance's
                        // element list. Facts found there go to the seven-argument overload. All
                        // other facts go to the overload that also takes the instance's tuple
                        // elements.
                        if ((localDAO.getInstanceDocument()).getArrElement().contains(insElement))
                        {
                            this.validateReportValue(localErrorHash, localErrorHashMCA, element, contextRef, reportValue, childEleList, insElement);
                        }
                        else
                        {
                            this.validateReportValue(localErrorHash, localErrorHashMCA, element, contextRef, reportValue, childEleList, insElement,(localDAO.getInstanceDocument()).getTupleElement());
                        }
                    }
                }
            }
            InsElementValidator.logger.log(org.apache.log4j.Level.INFO, (object)"Exiting getChildElement method which returns String childelement,of InsElementVa" +
                    "lidator");
        }
        
        /// <summary>
        /// Returns 0 as soon as id matches a locator in some presentation link and that locator's
        /// label is the from or to end of a non-prohibited arc there. Otherwise it returns 1.
        /// elementList is not cleared between links, so labels gathered in earlier links are also
        /// checked against the arcs of later links.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkPresentation(string id)
        {
            InsElementValidator.logger.log(org.apache.log4j.Level.INFO, (object)"Entering USGAAPchkPresentation method which takes String  as parameter,of Ins" +
                    "ElementValidator");
            java.util.List linkbaseDocumentHandlerContext = this.localDAO.getArrLinkbaseDocument();
            java.util.ArrayList elementList = new java.util.ArrayList();
            com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator();
            locator.setHref(id);
            
            for (int i = 0; i < linkbaseDocumentHandlerContext.size(); i++)
            {
                java.util.ArrayList extendedLinkList = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument)linkbaseDocumentHandlerContext.@get(i)).getArrExtendedLink();
                
                for (int j = 0; j < extendedLinkList.size(); j++)
                {   
                    if (((com.brarozo.xbrl.validator.dao.ExtendedLink)extendedLinkList.@get(j)).getLocalName().Contains("presentationLink"))
                    {
                        java.util.ArrayList locatorList = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extendedLinkList.@get(j)).getArrLocators();
                        java.util.ArrayList arcsList = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extendedLinkList.@get(j)).
                            getArrArcs();
                        for (int k = 0; k < locatorList.size(); k++)
                        {
                            // Compares only the part of the href after '#'. For
                            // "doc.xsd#us-gaap_Assets" the compared text is "us-gaap_Assets". If
                            // there is no '#', IndexOf gives -1, the start index becomes 0, and
                            // the whole href is compared.
                            string tempHrefId = ((com.brarozo.xbrl.validator.dao.Locator)locatorList.@get(k)).getHref().Substring(
                                    ((com.brarozo.xbrl.validator.dao.Locator)locatorList.@get(k)).getHref().IndexOf('#') + 1);
                            if (id.Equals(tempHrefId))
                            {
                                elementList.@add(((com.brarozo.xbrl.validator.dao.Locator)locatorList.@get(k)).
                                        getLabel());
                            }
                        }
                        // The arc scan is skipped while no label has been found yet, which avoids
                        // walking arcs that cannot match.
                        if (elementList.size() > 0)
                        {
                            for (int k = 0; k < arcsList.size(); k++)
                            {
                                // Arcs whose use attribute is "prohibited" do not count as a
                                // presentation. getUse must not return null here.
                                if (!((com.brarozo.xbrl.validator.dao.Arcs)arcsList.@get(k)).getUse().Equals("prohibited"))
                                {   
                                    if (elementList.contains(((com.brarozo.xbrl.validator.dao.Arcs)arcsList.@get(k)).getTo()) ||
                                            elementList.contains(((com.brarozo.xbrl.validator.dao.Arcs)arcsList.@get(k)).getFrom()))
                                    {
                                        // This early exit returns before the exit log line, so
                                        // only the not-found path logs its result.
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            InsElementValidator.logger.log(org.apache.log4j.Level.INFO, (object)"Exitntering USGAAPchkPresentation method which takes String  as parameter,of " +
                    "InsElementValidator, return 1");
            return 1;
        }
        
        /// <summary>
        /// Checks the dei:EntityCommonStockSharesOutstanding facts against the contexts. In the
        /// first pass, each fact's contextRef is paired with every context. A pair listed in the
        /// instance's sequal list adds error 60526. A context whose id exactly equals the
        /// contextRef is collected into mclist. The second pass then branches on how many contexts
        /// were collected: none, one, or several.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/InsElement;>;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        public virtual void checkEntityCommonStockSharesOutstanding(java.util.List insElements, java.util.List contexts, java.util.TreeMap localErrorHash)
        {
            java.util.List deiList = new java.util.ArrayList();
            java.util.List mclist = new java.util.ArrayList();
            
            // Matches on the full prefixed local name, so a fact written with a different prefix
            // is not collected.
            for (int i = 0; i < insElements.size(); i++)
            {
                if (((com.brarozo.xbrl.validator.dao.InsElement)insElements.@get(i)).getLocalName().Equals(
                        "dei:EntityCommonStockSharesOutstanding"))
                {
                    deiList.@add((com.brarozo.xbrl.validator.dao.InsElement)insElements.@get(i));
                }
            }
            // When no such fact exists, mclist stays empty and the final else branch records the
            // missing-fact error.
            if (deiList.size() > 0)
            {
                for (int i = 0; i < deiList.size(); i++)
                {
                    string contextRef = ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(i)).getContextRef();  
                    for (int j = 0; j < contexts.size(); j++)
                    {   
                        // Sequal entries are strings of the form "a $ b", so the pair is checked
                        // in both orders. An id counts as a match only when neither order is
                        // listed, because of the else-if that follows.
                        if (localDAO.getInstanceDocument().getSequal_list().contains(
                                    contextRef + " $ " + ((com.brarozo.xbrl.validator.dao.Context)
                                        contexts.@get(j)).getId()) || localDAO.getInstanceDocument().getSequal_list(
                                    ).contains(((com.brarozo.xbrl.validator.dao.Context)contexts.@get(j)).getId() +
                                    " $ " + contextRef))
                        {
                            com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60526",
                                localErrorHash, ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(0)).getLocalName()
                                    + " value: " + ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(0)).getReportValue() +
                                    "!!" + ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(0)).getLinenumber());
                            
                        }
                        else if (contextRef.Equals(((com.brarozo.xbrl.validator.dao.Context)contexts.@get(j)).getId()))
                        {
                            // mclist can hold the same context more than once if several facts
                            // share that contextRef.
                            mclist.@add((com.brarozo.xbrl.validator.dao.Context)contexts.@get(j));
                        }
                    }
                }
            }
            
            // With exactly one collected context, any explicit member on it raises 60526. In other
            // words, a lone share count must be undimensioned.
            if (mclist.size() == 1)
            {
                if (((com.brarozo.xbrl.validator.dao.Context)mclist.@get(0)).getEntity().getSegment().getArrExplicitMember().size() > 0)
                {
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60526", localErrorHash,
                        ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(0)).getLocalName() + " value: " + ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(0)).getReportValue() +
                        "!!" + ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(0)).getLinenumber());
                }
            }
            else if (mclist.size() > 1)
            {
                // With several contexts, the check runs once per collected context. The branch
                // depends on whether that context has explicit members.
                for (int i = 0; i < mclist.size(); i++)
                {   
                    // When this context is undimensioned, every StatementClassOfStockAxis member
                    // in any collected context adds one 60526 entry. For example, two contexts
                    // with that axis add two entries.
                    if (((com.brarozo.xbrl.validator.dao.Context)mclist.@get(i)).getEntity().getSegment().getArrExplicitMember().size() == 0)
                    {
                        
                        for (int j = 0; j < mclist.size(); j++)
                        {
                            for (int m = 0; m < ((com.brarozo.xbrl.validator.dao.Context)mclist.@get(
                                        j)).getEntity().getSegment().getArrExplicitMember().size(); m++)
                            {
                                // The dimension name is compared ordinally and case-insensitively,
                                // so "US-GAAP:StatementClassOfStockAxis" also matches.
                                if (string.Equals(((com.brarozo.xbrl.validator.dao.ExplicitMember)((com.brarozo.xbrl.validator.dao.Context)
                                                mclist.@get(j)).getEntity().getSegment().getArrExplicitMember().@get(
                                        m)).getDimensionName(), "us-gaap:StatementClassOfStockAxis", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode(
                                        "60526", localErrorHash, ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(i)).getLocalName() +
                                        " value: " + ((com.brarozo.xbrl.validator.dao.InsElement)
                                            deiList.@get(i)).getReportValue() + "!!" + ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(i)).getLinenumber());
                                }
                            }
                        }
                    }
                    else if (((com.brarozo.xbrl.validator.dao.Context)mclist.@get(i)).getEntity().getSegment().getArrExplicitMember().size() >= 0)
                    {
                        // Counts StatementClassOfStockAxis members across all collected contexts.
                        // An error is raised only when the count is exactly 1. Counts of 0, or of
                        // 2 and more, pass. For example, two class-of-stock contexts give
                        // memberAxis 2 and no error.
                        int memberAxis = 0;
                        for (int j = 0; j < mclist.size(); j++)
                        {
                            for (int m = 0; m < ((com.brarozo.xbrl.validator.dao.Context)mclist.@get(
                                        j)).getEntity().getSegment().getArrExplicitMember().size(); m++)
                            {
                                if (string.Equals(((com.brarozo.xbrl.validator.dao.ExplicitMember)((com.brarozo.xbrl.validator.dao.Context)
                                                mclist.@get(j)).getEntity().getSegment().getArrExplicitMember().@get(
                                        m)).getDimensionName(), "us-gaap:StatementClassOfStockAxis", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    memberAxis++;
                                }
                            }
                        }
                        if (memberAxis < 2 && memberAxis != 0)
                        {
                            com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60526",
                                localErrorHash, ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(i)).getLocalName() +
                                " value: " + ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(i)).
                                    getReportValue() + "!!" + ((com.brarozo.xbrl.validator.dao.InsElement)deiList.@get(
                                        i)).getLinenumber());
                        }
                    }
                }
            }
            else
            {
                // This is reached when mclist is empty, including when facts matched only through
                // the sequal list. The message carries a fixed name with no value or line number
                // after "!!".
                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60526", localErrorHash,
                    "dei:CommonStockSharesOutstanding!!");
            }
        }
        
        /// <summary>
        /// For each resource, counts the resources with the same role and language, itself
        /// included. It returns the count as soon as that count passes 1, so any duplicate gives 2
        /// and no duplicate gives 1. An empty list also gives 1. For example, with [A/en, B/en,
        /// A/en], i=0 counts j=0 and then j=2, and returns 2. Role and language must not be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Resources;>;)I")]
        public virtual int chkduplicateLabel(java.util.List resourcesList)
        {
            int count = 0;
            
            for (int i = 0; i < resourcesList.size(); i++)
            {   
                for (int j = 0; j < resourcesList.size(); j++)
                {   
                    if (((com.brarozo.xbrl.validator.dao.Resources)resourcesList.@get(i)).getRole().Equals(((com.brarozo.xbrl.validator.dao.Resources)
                        resourcesList.@get(j)).getRole()) && ((com.brarozo.xbrl.validator.dao.Resources)resourcesList.@get(i)).getLang().Equals(((com.brarozo.xbrl.validator.dao.Resources)resourcesList.@get(j)).getLang()))
                    {
                        count++;
                    }
                    if (count > 1)
                    {
                        return count;
                    }
                }
                // The count is reset for each outer resource so that matches are not summed across
                // resources.
                count = 0;
            }
            return 1;
        }
        /// <summary>
        /// Compares two dash-separated year-month-day strings field by field. It returns 1 when
        /// date1 is later than date2 and 0 when date1 is the same or earlier. The dash positions
        /// are taken from date1 and used for both strings, so both must share the same layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal virtual int chkDate(string date1, string date2)
        {
            int pos_date1 = date1.IndexOf('-');
            try
            {
                // Substring takes a start and a length, so (pos_date1) - (0) is the length of the
                // year part.
                int year1 = java.lang.Integer.parseInt(date1.Substring(0, (pos_date1) - (0)));
                int year2 = java.lang.Integer.parseInt(date2.Substring(0, (pos_date1) - (0)));
                int pos_date2 = date1.IndexOf('-', pos_date1 + 1);
                int month1 = java.lang.Integer.parseInt(date1.Substring(pos_date1 + 1, (pos_date2) - (pos_date1 + 1)));
                int month2 = java.lang.Integer.parseInt(date2.Substring(pos_date1 + 1, (pos_date2) - (pos_date1 + 1)));
                int day1 = java.lang.Integer.parseInt(date1.Substring(pos_date2 + 1, (date1.Length) - (pos_date2 + 1)));
                int day2 = java.lang.Integer.parseInt(date2.Substring(pos_date2 + 1, (date2.Length) - (pos_date2 + 1)));
                // Years are compared first. Months are compared only when the years are equal, and
                // days only when the months are also equal. For example, equal years with months 5
                // and 4 return 1 without looking at the days.
                if (year1 > year2)
                {
                    return 1;
                }
                if (year1 == year2)
                {
                    if (month1 > month2)
                    {
                        return 1;
                    }
                    if (month1 == month2)
                    {
                        if (day1 > day2)
                        {
                            return 1;
                        }
                    }
                }
            }
            catch (java.lang.NumberFormatException)
            {
                // Only number-parse failures are caught, and they return 1, the same value as
                // "later".
                return 1;
            }
            // Equal dates fall through to here, so only a strictly later date1 gives 1.
            return 0;
        }
        /// <summary>
        /// Returns the dimension name of the first explicit member of the first context whose id
        /// equals contextRef and has at least one explicit member. Any further members are ignored.
        /// It returns null when no such context exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;)Ljava/lang/String;")]
        public virtual string getDimension(string contextRef, java.util.List contexts)
        {
            for (int i = 0; i < contexts.size(); i++)
            {   
                if (((com.brarozo.xbrl.validator.dao.Context)contexts.@get(i)).getEntity().getSegment().getArrExplicitMember().size() > 0 && ((com.brarozo.xbrl.validator.dao.Context)
                    contexts.@get(i)).getId().Equals(contextRef))
                {   
                    return ((com.brarozo.xbrl.validator.dao.ExplicitMember)((com.brarozo.xbrl.validator.dao.Context)
                        contexts.@get(i)).getEntity().getSegment().getArrExplicitMember().@get(0)).getDimensionName();
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true when some namespace map key has "iso4217" after its last '/' and its mapped
        /// value contains reportvalue_prefix as a substring. The loop does not stop early, and
        /// count only works as a found flag. An empty map returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool chkPrefix(string reportvalue_prefix, com.brarozo.xbrl.validator.dao.InstanceDocument inobj)
        {
            int count = 0;
            java.util.Iterator nameSpaces = inobj.getNameSpaceMap().keySet().iterator();
            while (nameSpaces.hasNext())
            {
                string nameSpace = (string) nameSpaces.next();
                string namespaceValue = (string) inobj.getNameSpaceMap().@get(nameSpace);
                if (nameSpace.Substring(nameSpace.LastIndexOf('/') + 1).Equals("iso4217"))
                {
                    if (namespaceValue.Contains(reportvalue_prefix))
                    {
                        count = 1;
                    }
                }
            }
            return count != 0;
        }
        /// <summary>
        /// Searches the given set and, recursively, each node's children for a node whose value
        /// matches hyperCube's value ordinally and case-insensitively. The result lives in the
        /// findElement field, so the recursive call's return value is not used. Once the field is
        /// true, every call returns true at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lcom/brarozo/xbrl/validator/common/HyperCube;Ljava/util/HashSet<Lcom/brarozo/xbrl/validator/common/HyperCube;>;)Z")]
        public virtual bool findelement(com.brarozo.xbrl.validator.common.HyperCube hyperCube, java.util.HashSet hyperCubes)
        {
            java.util.Iterator it = hyperCubes.iterator();
            if (findElement)
            {
                return findElement;
            }
            while (it.hasNext())
            {
                com.brarozo.xbrl.validator.common.HyperCube cube = (com.brarozo.xbrl.validator.common.HyperCube) it.next();
                if (string.Equals(hyperCube.getValue(), cube.getValue(), System.StringComparison.OrdinalIgnoreCase))
                {
                    findElement = true;
                    // The break ends only the current level. The parent levels keep iterating, but
                    // each further recursive call returns immediately through the field check.
                    break;
                }
                findelement(hyperCube, cube.getChild());
            }
            return findElement;
        }
        
        /// <summary>
        /// Walks the tree in pre-order from hyperCubes. From each node's self-arc list it appends
        /// the arcs whose arcrole equals arcRole to hypercubeList. Nodes whose arcrole collection
        /// contains the hypercube-dimension arcrole are added to hypercubeSet. Because the list is
        /// never deduplicated, a node reached twice adds its arcs twice. The set keeps one copy per
        /// HyperCube equality.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lcom/brarozo/xbrl/validator/common/HyperCube;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;Ljava/util/HashSet<Lcom/brarozo/xbrl/validator/common/HyperCube;>;Ljava/lang/String;)V")]
        public virtual void findelement(com.brarozo.xbrl.validator.common.HyperCube hyperCubes, java.util.List hypercubeList, java.util.HashSet hypercubeSet, string arcRole)
        {
            for (int i = 0; i < hyperCubes.getSelfArcList().size(); i++)
            {
                if (((com.brarozo.xbrl.validator.dao.Arcs) hyperCubes.getSelfArcList().@get(i)).getArcRole().Equals(arcRole))
                {
                    hypercubeList.@add((com.brarozo.xbrl.validator.dao.Arcs)hyperCubes.getSelfArcList().@get(i));
                }
            }
            if (hyperCubes.getArcrole().contains("http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
            {
                hypercubeSet.@add(hyperCubes);
            }
            java.util.Iterator it = hyperCubes.getChild().iterator();
            while (it.hasNext())
            {
                com.brarozo.xbrl.validator.common.HyperCube tempHyperCube = (com.brarozo.xbrl.validator.common.HyperCube)it.next();
                findelement(tempHyperCube, hypercubeList, hypercubeSet, arcRole);
            }
        }
        /// <summary>
        /// Adds the value of every descendant of hyperCube to domainSet, but not hyperCube's own
        /// value. A child listed in unusableList is skipped together with its whole subtree,
        /// because the continue also skips the recursion. For example, in A→B→C with B unusable, C
        /// is never added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Lcom/brarozo/xbrl/validator/common/HyperCube;Ljava/util/HashSet<Ljava/lang/String;>;Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void getDomainSet(com.brarozo.xbrl.validator.common.HyperCube hyperCube, java.util.HashSet domainSet, java.util.List unusableList)
        {
            java.util.Iterator it = hyperCube.getChild().iterator();
            while (it.hasNext())
            {   
                com.brarozo.xbrl.validator.common.HyperCube cube = (com.brarozo.xbrl.validator.common.HyperCube) it.next();
                if (unusableList.contains(cube.getValue()))
                    continue;
                domainSet.@add(cube.getValue());
                getDomainSet(cube, domainSet, unusableList);
            }
        }
        /// <summary>
        /// Returns true when, in any extended link of the definition linkbases, an arc with the
        /// dimension-default arcrole starts from one of the labels that getLabelList returns for
        /// the dimension. The links are not filtered by name, so every extended link in those
        /// documents is searched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool getDefaultFlag(string dimension)
        {
            java.util.List definitionLinkbaseDocs = localDAO.getArrDefinitionLinkbaseDocument();
            com.brarozo.xbrl.validator.dao.Locator locator = new com.brarozo.xbrl.validator.dao.Locator();
            locator.setHref(dimension);
            
            for (int i = 0; i < definitionLinkbaseDocs.size(); i++)
            {
                java.util.ArrayList extendedLinkList = ((com.brarozo.xbrl.validator.
                    dao.LinkbaseDocument)definitionLinkbaseDocs.@get(i)).getArrExtendedLink();
                
                for (int j = 0; j < extendedLinkList.size(); j++)
                {
                    java.util.ArrayList locatorList = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extendedLinkList.@get(j)).
                        getArrLocators();
                    // The label list is built from each link's own locators, so labels are matched
                    // only against arcs of the same link.
                    java.util.List labelList = getLabelList(dimension, locatorList);
                    java.util.ArrayList arcsList = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extendedLinkList.@get(j))
                        .getArrArcs();
                    for (int k = 0; k < arcsList.size(); k++)
                    {   
                        if (labelList.contains(((com.brarozo.xbrl.validator.dao.Arcs)arcsList.@get(k)).getFrom()) && ((com.brarozo.xbrl.validator.dao.Arcs)
                            arcsList.@get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-default"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Returns true when any entry in the dimension set ends with dim, after each ':' in dim is
        /// turned into '_'. For example, "us-gaap:FooAxis" becomes "us-gaap_FooAxis" and matches an
        /// entry ending "#us-gaap_FooAxis". The test is an ordinal suffix test, so a dim without a
        /// prefix can match any longer name ending in the same text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/HashSet<Ljava/lang/String;>;Ljava/lang/String;)Z")]
        public virtual bool chkDimension(java.util.HashSet dimension, string dim)
        {
            InsElementValidator.logger.log(org.apache.log4j.Level.INFO, (object)"Entering chkDimension method whch takes ArrayList and String as parameters,of" +
                    " InsElementValidator");
            string tempDim;
            if (dim.Contains(":"))
            {
                tempDim = dim.Replace(":", "_");
            }
            else
            {
                tempDim = dim;
            }
            java.util.Iterator it = dimension.iterator();
            
            while (it.hasNext())
            {   
                if (((string) it.next()).EndsWith(tempDim, System.StringComparison.Ordinal))
                {
                    InsElementValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting chkDimension which returns true,of InsElementValidator");
                    return true;
                }
            }
            
            InsElementValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting chkDimension method which returns false,of InsElementValidator");
            return false;
        }
    }
}
