/*
 * Adds to ArcsValidator a set of US-GAAP checks over XBRL linkbase arcs, each returning an int
 * code where 0 means no violation and a nonzero value (1, or 2 for a duplicate order) reports one.
 * The checks read shared state from localDAO: the instance document's element list and the list of
 * linkbase documents, whose extended links carry locators, arcs and resources. A concept is
 * matched across documents by taking the part of a locator href after '#' and comparing it with an
 * instance element name whose ':' has been swapped for '_' (or the reverse). Extended links are
 * chosen by a substring of their local name, such as "presentationLink" or "labelLink", and
 * several checks then also match links by role.
 */
using System;
namespace com.brarozo.xbrl.validator.ElementValidators{
    using Level=org.apache.log4j.Level;
    using ArrayList=java.util.ArrayList;
    using HashSet=java.util.HashSet;
    using List=java.util.List;
    using Arcs=com.brarozo.xbrl.validator.dao.Arcs;
    using ExtendedLink=com.brarozo.xbrl.validator.dao.ExtendedLink;
    using InsElement=com.brarozo.xbrl.validator.dao.InsElement;
    using Locator=com.brarozo.xbrl.validator.dao.Locator;
    using LinkbaseDocument=com.brarozo.xbrl.validator.dao.LinkbaseDocument;
    using Resources=com.brarozo.xbrl.validator.dao.Resources;
    public partial class ArcsValidator {
        /**
	 * This method is used to validate "USGAAP Missing dimensional relationship among axes defined arc in definition linkbase" violation.
	 * This method validate axes Specified for definition axes should be under same hierarchy.
	 * 
	 * @param First Locator
	 * @param Second Locator
	 * @return errorFound(int) 1-if violation found ,0 no violation
	 */
        public virtual int USGAAPchkRelationship(Locator locator,Locator locator2){
            ArcsValidatorLogger.log(Level.INFO, "Entering USGAAPchkRelationship, with arcs,String and Arcs parameters,  of ArcsValidator.");
            int flagLocator=0;
            int flagLocator2=0;
            List reqLabel=new ArrayList();
            List reqLabel2=new ArrayList();
            // Keeps only the fragment after '#': "x.xsd#us-gaap_Assets" gives "us-gaap_Assets";
            // with no '#', IndexOf is -1 and Substring(0) keeps the whole href.
            String locatorHref=locator.getHref().Substring(locator.getHref().IndexOf('#')+1);
            String locator2Href=locator2.getHref().Substring(locator2.getHref().IndexOf('#')+1);
            List reqArcs=new ArrayList();
            List reqLocators=new ArrayList();
            List insElement=null;
            // If the instance document or its element list cannot be read, the check reports no
            // violation rather than failing.
            try{
                insElement=localDAO.getInstanceDocument().getArrElement();
            }catch(System.Exception){
                return 0;
            }
            if(insElement!=null){
                for(int i=0;i < insElement.size();i++){
                    String tempContextRef;
                    // A prefixed name such as us-gaap:Assets becomes us-gaap_Assets so it can
                    // match an href fragment.
                    String elementValue=((InsElement)insElement.get(i)).getLocalName().Replace(':','_');
                    // Because of the else-if, an element matching both fragments only sets
                    // flagLocator; when both locators name the same concept flagLocator2 is never
                    // set and the method ends with 0.
                    if(elementValue.Equals(locatorHref)){
                        //dim element context check
                        tempContextRef=((InsElement)insElement.get(i)).getContextRef();
                        flagLocator=1;
                    }else if(elementValue.Equals(locator2Href)){
                        //dim element context check
                        tempContextRef=((InsElement)insElement.get(i)).getContextRef();
                        flagLocator2=1;
                    }
                    // The flags persist across elements, so this branch runs once, at the first
                    // element that completes the pair (the two concepts may sit on different
                    // elements); it always returns, so later elements are not examined.
                    if(flagLocator==1 && flagLocator2==1){
                        for(int j=0;j < localDAO.getArrLinkbaseDocument().size();j++){
                            ArrayList list=((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(j)).getArrExtendedLink();
                            for(int l=0;l < list.size();l++){
                                // Each presentation link is tried as a seed; its group is every
                                // extended link in the same document with the same local name and
                                // role, itself included, so arcs and locators split over several
                                // links of one role are judged together.
                                if(((ExtendedLink)list.get(l)).getLocalName().Contains("presentationLink")){
                                    // Collections and flags are reset per seed, so one group's
                                    // matches never carry into the next.
                                    reqLabel.clear();
                                    reqLabel2.clear();
                                    reqArcs.clear();
                                    reqLocators.clear();
                                    int flagLocator3=0;
                                    int flagLocator4=0;
                                    int flagArcsfrom=0;
                                    int flagArcsInArcsSet2=0;
                                    int k=0;
                                    for(;k < list.size();k++){
                                        if(((ExtendedLink)list.get(k)).getLocalName().Equals(((ExtendedLink)list.get(l)).getLocalName()) && ((ExtendedLink)list.get(k)).getRole().Equals(((ExtendedLink)list.get(l)).getRole())){
                                            reqArcs.addAll(((ExtendedLink)list.get(k)).getArrArcs());
                                            reqLocators.addAll(((ExtendedLink)list.get(k)).getArrLocators());
                                        }
                                    }
                                    k=0;
                                    // Collects every locator label pointing at each concept, since
                                    // one concept can have several locators in a group.
                                    for(;k < reqLocators.size();k++){
                                        String locatorHref2=((Locator)reqLocators.get(k)).getHref();
                                        String tempFileName=locatorHref2.Substring(locatorHref2.IndexOf('#')+1);
                                        if(tempFileName.Equals(locatorHref)){
                                            flagLocator3=1;
                                            reqLabel.add(((Locator)reqLocators.get(k)).getLabel());
                                        }
                                        if(tempFileName.Equals(locator2Href)){
                                            flagLocator4=1;
                                            reqLabel2.add(((Locator)reqLocators.get(k)).getLabel());
                                        }
                                    }
                                    // Both concepts must have a locator in the group before any
                                    // arc is examined.
                                    if(flagLocator3==1 && flagLocator4==1){
                                        k=0;
                                        for(;k < reqArcs.size();k++){
                                            // The two flags can be set by different arcs: it is
                                            // enough that each concept is the source or target of
                                            // some arc in the group, not that one arc joins them.
                                            if(reqLabel.contains((((Arcs)reqArcs.get(k)).getTo())) || reqLabel.contains(((Arcs)reqArcs.get(k)).getFrom())){
                                                flagArcsfrom=1;
                                            }
                                            if(reqLabel2.contains((((Arcs)reqArcs.get(k)).getFrom())) || reqLabel2.contains(((Arcs)reqArcs.get(k)).getTo())){
                                                flagArcsInArcsSet2=1;
                                            }
                                        }
                                    }
                                    // One qualifying group in any document is enough to report no
                                    // violation.
                                    if(flagArcsfrom==1 && flagArcsInArcsSet2==1){
                                        ArcsValidatorLogger.log(Level.INFO, "Exiting USGAAPchkRelationship, with arcs,String and Arcs parameters,  of ArcsValidator, return 0");
                                        return 0;
                                    }
                                }
                            }
                        }
                        // Both concepts are in the instance but no presentation role group has
                        // both of them connected by arcs, which is the reported violation.
                        ArcsValidatorLogger.log(Level.INFO, "Exiting USGAAPchkRelationship, with arcs,String and Arcs parameters, from first of ArcsValidator, return 1");
                        return 1;
                    }
                }
                if(flagLocator==1 && flagLocator2==1){
                    return 1;
                }
            }
            // Reached when there is no element list or the instance does not hold both concepts.
            return 0;
        }

        /**
	 * This method is used to validate "USGAAP incorrect all arc" violation.
	 * This method validate all arc should be under same source element.
	 * 
	 * @param To-In Locator
	 * @param extendedLink(In) - The Calculation Link Arcs List.
	 * @return errorFound(int) 1-if violation found ,0 no violation
	 */
        public virtual int USGAAPchknotAllArcs(String to,ExtendedLink extendedLink){
            ArcsValidatorLogger.log(Level.INFO, "Entering USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator");
            List locatorConceptList=extendedLink.getArrLocators();
            // The locator is found through Locator's equality against new Locator(to); if none
            // matches, indexOf gives -1 and get(-1) throws, so to must name a locator of this
            // link.
            Locator locator=(Locator)locatorConceptList.get(locatorConceptList.indexOf(new Locator(to)));
            List requiredArcsSet2=extendedLink.getArrArcs();
            for(int i=0;i < locatorConceptList.size();i++){
                // Every locator sharing the found locator's href is checked, since one concept may
                // appear under several labels in the link.
                if(locator.getHref().Equals(((Locator)locatorConceptList.get(i)).getHref())){
                    String label=((Locator)locatorConceptList.get(i)).getLabel();
                    for(int j=0;j < requiredArcsSet2.size();j++){
                        // Returns 1 as soon as the concept is the target of an arc whose arcrole
                        // equals the dimensional all arcrole exactly; only arcs of this one
                        // extended link are searched.
                        if(label.Equals(((Arcs)requiredArcsSet2.get(j)).getTo()) && ((Arcs)requiredArcsSet2.get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all")){
                            ArcsValidatorLogger.log(Level.INFO, "Exiting USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator, return 0");
                            return 1;
                        }
                    }
                }
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting USGAAPchknotAllArcs, with LinkBaseDocument & String parameter, of ArcsValidator, return 1");
            // No locator for the concept is the target of an all arc.
            return 0;
        }

        /**
	 * This method is used to check the child elements of an optional summation item arc.
	 * 
	 * @param =Arcs Child to Check
	 * @param =ExtendedLink holding the arc
	 * @return errorFound(int) 1 if violation found ,0 no violation
	 */
        public virtual int USGAAPchksummationItem(Arcs ar,ExtendedLink extendedLink){
            ArcsValidatorLogger.log(Level.INFO, "Entering USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator");
            ArrayList chListForSummationItem=new ArrayList();
            int ccount=0;
            // ccount becomes 1 only for a use of "optional" in any letter case; it is an int
            // passed by value, so getChildElement1 cannot change it here.
            if(ar.getUse().Equals("optional", StringComparison.OrdinalIgnoreCase)){
                ccount++;
            }
            // The walk starts at the arc's from label with a fresh empty list; a returned entry
            // equal to that same label is what triggers the violation.
            List elementList=getChildElement1(ar.getFrom(),extendedLink,chListForSummationItem,ccount);
            for(int i=0;i < elementList.size();i++){
                // For a non-optional arc ccount stays 0, so the result is 0 whatever the list
                // holds.
                if(((String)elementList.get(i)).Equals(ar.getFrom()) && ccount > 0){
                    ArcsValidatorLogger.log(Level.INFO, "Exiting USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator,return 1");
                    return 1;
                }
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator, return 0");
            return 0;
        }
        //--------------------------------------------------------
        // This method is used to validate "USGAAP Incorrect order attribute between DTS and Instance" violation.
        // This method take order attribute and from attribute & compare with other linkbase document Later on order in calclist is compared with all presentation linkbase Doc.
        // 
        // @param Arc
        // @param ExtendedLink
        // @return errorFound( int) 1 if violation found ,0  no violation
        //--------------------------------------------------------
        public virtual int chkUSGAAPOrder(Arcs arcs,ExtendedLink extendedLink){
            List requiredArc=new ArrayList();
            List locator=new ArrayList();
            String attribVal=null;
            Locator tempLocator=new Locator(arcs.getFrom());
            // The from label is resolved through Locator's equality; if none is found attribVal
            // stays null, and the Substring for fromHref then throws as soon as a same-role
            // presentation link has any locator.
            int foundLoc=extendedLink.getArrLocators().indexOf(tempLocator);
            if(foundLoc != -1){
                attribVal=((Locator)extendedLink.getArrLocators().get(foundLoc)).getHref();
            }
            int errorFound=0;
            for(int i=0;i < localDAO.getArrLinkbaseDocument().size();i++){
                //Extendedlink iterate
                List tempList=((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
                for(int j=0;j < tempList.size();j++){
                    int flag=0;
                    // Only presentation links whose role equals the given link's role are
                    // searched, across every linkbase document.
                    if(((ExtendedLink)tempList.get(j)).getLocalName().Contains("presentationLink")){
                        if(((ExtendedLink)tempList.get(j)).getRole().Equals(extendedLink.getRole())){
                            List arrLocator=((ExtendedLink)tempList.get(j)).getArrLocators();
                            for(int k=0;k < arrLocator.size();k++){
                                String hrefVal=((Locator)arrLocator.get(k)).getHref();
                                String afterHref=hrefVal.Substring(hrefVal.IndexOf('#')+1);
                                String fromHref=attribVal.Substring(attribVal.IndexOf('#')+1);
                                // Comparison is on the href fragment only, so locators from
                                // different files naming the same concept match.
                                if(afterHref.Equals(fromHref)){
                                    // Labels from all matching links are pooled in one list, and
                                    // each link holding the concept contributes all of its arcs,
                                    // not only those starting at the concept.
                                    locator.add(((Locator)arrLocator.get(k)).getLabel());
                                    flag=1;
                                }
                            }
                        }
                    }
                    if(flag == 1){
                        requiredArc.addAll(((ExtendedLink)tempList.get(j)).getArrArcs());
                    }
                }
            }
            int countTemp=0;
            List reqArc=new ArrayList();
            for(int i=0;i < requiredArc.size();i++){
                String strTemp=((Arcs)requiredArc.get(i)).getFrom();
                // Order is compared as a string, so "1" and "1.0" are different orders; the from
                // label is trimmed before lookup.
                if(locator.contains(strTemp.Trim()) && arcs.getOrder().Equals(((Arcs)requiredArc.get(i)).getOrder())){
                    reqArc.add(((Arcs)requiredArc.get(i)));
                }
            }
            // A single prohibited arc among the matches ends the check with 0, even if other
            // matches came before it.
            for(int i=0;i < reqArc.size();i++){
                String strTemp=((Arcs)reqArc.get(i)).getFrom();
                if(!((Arcs)reqArc.get(i)).getUse().Equals("prohibited") && locator.contains(strTemp.Trim())){
                    countTemp++;
                }else if(((Arcs)reqArc.get(i)).getUse().Equals("prohibited")){
                    return 0;
                }
            }
            // Example: two presentation arcs from the parent's label, both with order "2" and
            // neither prohibited, give countTemp 2 and a result of 1; a single match gives 0.
            if(countTemp > 1){
                return 1;
            }else{
                return 0;
            }
        }
        //--------------------------------------------------------
        // This method is used to validate whether order attribute is Not present in calllist.
        // 
        // @param Arc
        // @return errorFound( int) 1 if violation found ,0  no violation
        //--------------------------------------------------------
        public virtual int chkUSGAAPOrderPresent(Arcs arcs){
            // A whitespace-only order such as " " counts as present.
            if(arcs.getOrder() == null || arcs.getOrder().Equals("")){
                return 1;
            }else{
                return 0;
            }
        }
        //--------------------------------------------------------
        // This method is used to validate if Order Attribute is present holder of Definitionlink but not present in calclink
        // 
        // @param Arc
        // @param ExtendedLink
        // @return errorFound( int) 1 if order is missing, 2 if order is duplicated ,0  no violation
        //--------------------------------------------------------
        public virtual int chkUSGAAPDefinitionOrder(Arcs arcs,ExtendedLink extendedLink){
            // A missing order yields 1 and is checked before duplicates, so such an arc never
            // yields 2.
            if(arcs.getOrder() == null || arcs.getOrder().Equals("")){
                return 1;
            }
            List reqArc=extendedLink.getArrArcs();
            int countTemp=0;
            for(int i=0;i < reqArc.size();i++){
                // The given arc, when it belongs to this link, matches itself once, so a second
                // arc with the same from and the same order string is needed to reach 2.
                if(arcs.getFrom().Equals(((Arcs)reqArc.get(i)).getFrom()) && arcs.getOrder().Equals(((Arcs)reqArc.get(i)).getOrder())){
                    countTemp++;
                }
                // Example: arcs from loc_A with orders "1", "2", "1" reach a count of 2 at the
                // third arc and return 2 without scanning further.
                if(countTemp > 1){
                    return 2;
                }
            }
            return 0;
        }
        /**
	 * This method is used to validate all presentation relationship of same child should have different Preferred Label.
	 * 
	 * @param elementId(String parameter)
	 * @param Arcs
	 * @return errorFound(int) 1 if violation found ,0  no violation
	 */
        public virtual int chkUSGAAPPreferredlabel(String elementid,Arcs ar){
            List presentationList=new ArrayList();
            // A name such as us-gaap:Assets becomes us-gaap_Assets to match href fragments.
            elementid=elementid.Replace(':','_');
            // hrefFrom is cleared for each presentation link, so only labels found in that link
            // are matched.
            List hrefFrom=new ArrayList();
            List linkbaseDocument=localDAO.getArrLinkbaseDocument();
            // Every presentation link in every linkbase document is gathered first, whatever its
            // role.
            for(int i=0;i < linkbaseDocument.size();i++){
                for(int j=0;j < ((LinkbaseDocument)linkbaseDocument.get(i)).getArrExtendedLink().size();j++){
                    if(((ExtendedLink)((LinkbaseDocument)linkbaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("presentationLink")){
                        presentationList.add(((ExtendedLink)((LinkbaseDocument)linkbaseDocument.get(i)).getArrExtendedLink().get(j)));
                    }
                }
            }
            for(int i=0;i < presentationList.size();i++){
                hrefFrom.clear();
                List tempLocator=((ExtendedLink)presentationList.get(i)).getArrLocators();
                List tempArcs=((ExtendedLink)presentationList.get(i)).getArrArcs();
                for(int j=0;j < tempLocator.size();j++){
                    String href=((Locator)tempLocator.get(j)).getHref();
                    if(elementid.Equals(href.Substring(href.IndexOf('#')+1))){
                        hrefFrom.add(((Locator)tempLocator.get(j)).getLabel());
                    }
                }
                int count=0;
                // Counts arcs in this one link that point at the concept and carry the same
                // preferred label as ar, ar itself included if it is in the link.
                for(int j=0;j < tempArcs.size();j++){
                    if(hrefFrom.contains(((Arcs)tempArcs.get(j)).getTo())){
                        if(ar.getPreferedLabel().Equals(((Arcs)tempArcs.get(j)).getPreferedLabel())){
                            count++;
                        }
                    }
                }
                // Counts restart per link, so one arc with the same preferred label in each of two
                // links gives no violation, while two such arcs in one link give 1.
                if(count > 1){
                    return 1;
                }
            }
            return 0;
        }
        public virtual int chkUSGAAPPreferredEnglishLabel(Arcs ar,List locatorList){
            String locatorHref=null;
            int insElementFound=0;
            // The probe locator carries only the arc's from label and is matched through Locator's
            // equality; if nothing matches, locatorHref stays null and the next Substring throws.
            Locator tempLocator=new Locator();
            tempLocator.setLabel(ar.getFrom());
            int indexPos=locatorList.indexOf(tempLocator);
            if(indexPos != -1){
                locatorHref=((Locator)locatorList.get(indexPos)).getHref();
            }
            // Every underscore becomes a colon, so us-gaap_Assets turns into us-gaap:Assets for
            // comparison with instance element names.
            String findFileName=locatorHref.Substring(locatorHref.IndexOf('#')+1).Replace('_',':');
            // Without an instance document insElementFound stays 0 and the method returns 0.
            if(localDAO.getInstanceDocument() != null){
                List insElementList=localDAO.getInstanceDocument().getArrElement();
                for(int i=0;i < insElementList.size();i++){
                    if(findFileName.Equals(((InsElement)insElementList.get(i)).getLocalName())){
                        insElementFound=1;
                    }
                }
            }
            if(insElementFound != 0){
                // Returns 0 at the first English label in the preferred role; getting through all
                // label links without one gives 1.
                for(int i=0;i < localDAO.getArrLinkbaseDocument().size();i++){
                    ArrayList extendedLinkList=((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
                    for(int j=0;j < extendedLinkList.size();j++){
                        if(((ExtendedLink)extendedLinkList.get(j)).getLocalName().Contains("labelLink")){
                            List arrResource=((ExtendedLink)extendedLinkList.get(j)).getArrResources();
                            List arrArcs=((ExtendedLink)extendedLinkList.get(j)).getArrArcs();
                            List arrLocators=((ExtendedLink)extendedLinkList.get(j)).getArrLocators();
                            // The same probe now also carries the href and is looked up in each
                            // label link's own locators.
                            tempLocator.setHref(locatorHref);
                            indexPos=arrLocators.indexOf(tempLocator);
                            if(indexPos != -1){
                                for(int k=0;k < arrArcs.size();k++){
                                    if(((Locator)arrLocators.get(indexPos)).getLabel().Equals(((Arcs)arrArcs.get(k)).getFrom())){
                                        for(int l=0;l < arrResource.size();l++){
                                            // A match needs the resource label to be the arc's
                                            // target, its role to equal ar's preferred label, and
                                            // its lang to start with "en" by ordinal comparison,
                                            // so "en" and "en-US" qualify but "EN" does not.
                                            if(((Arcs)arrArcs.get(k)).getTo().Equals(((Resources)arrResource.get(l)).getLabel()) && ar.getPreferedLabel().Equals(((Resources)arrResource.get(l)).getRole()) && ((Resources)arrResource.get(l)).getLang().StartsWith("en", StringComparison.Ordinal)){
                                                return 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // end loop
                return 1;
            }// end inselementfound !=0
            else{//not existing in instance document
                // Concepts absent from the instance are not checked.
                return 0;
            }
        }

        //--------------------------------------------------------
        // This method is used to validate "USGAAP Missing All Arc" violation.
        // This method reports a violation when more than one non-prohibited arc with "http://xbrl.org/int/dim/arcrole/all" role starts from the same single from value.
        // 
        // @param arcsList(List of Arcs)
        // @return errorFound( int) 1 if violation found ,0  no violation
        //--------------------------------------------------------
        public virtual int chkUSGAAPAllArcs(List arcsList){
            int count=0;
            HashSet hashSet=new HashSet();
            for(int i=0;i < arcsList.size();i++){
                // The use test is an exact, case-sensitive comparison with "prohibited", and the
                // arcrole must match exactly.
                if(!((Arcs)arcsList.get(i)).getUse().Equals("prohibited") && ((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all")){
                    hashSet.add(((Arcs)arcsList.get(i)).getFrom());
                    count++;
                }
            }
            // Example: two qualifying arcs both from label A give count 2 and one distinct from,
            // so 1; froms A and B give a set of size 2 and 0; a single arc gives 0.
            if(count > 1 && hashSet.size() == 1){
                return 1;
            }
            return 0;
        }
    }
}
