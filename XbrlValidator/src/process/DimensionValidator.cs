/*
 * Runs the dimensional checks of an XBRL validation pass as a Runnable. It reads the instance,
 * schema and definition linkbase documents that a LocalDAO already holds, and writes error codes
 * under a "Dimension" section of the DAO's error detail. The constructor caches the documents and
 * creates that section; run flags the DAO and calls startValidation, which picks the checks to
 * run. Instance-only runs check contexts and instance facts; other runs check those too when an
 * instance is loaded and, unless the input is inline XBRL, also check definition arcs and schema
 * elements. Each check gets a per-file error map from ErrorModel.addFile and records codes with a
 * detail string, mostly "id!!linenumber". Exceptions are printed and swallowed, so a failure ends
 * only the method or inner block in which it occurs.
 */
using java.util;
using org.apache.log4j;
using org.apache.commons.lang;
using ikvm.extensions;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.util;
using com.brarozo.xbrl.validator.common;
using HyperCube = com.brarozo.xbrl.validator.common.HyperCube;
using com.brarozo.xbrl.validator.ElementValidators;

namespace com.brarozo.xbrl.validator.process {

/// <summary>
/// Implements java.lang.Runnable through the IKVM bridge, so run is the entry point when the
/// validator is handed to a thread.
/// </summary>
public class DimensionValidator : java.lang.Object, java.lang.Runnable {
    
    /// <summary>
    /// Shared by all instances and assigned in the static constructor at the end of the class,
    /// before any constructor logs with it.
    /// </summary>
    private static Logger DimensionValidatorlogger;
    
    private LocalDAO localDAO;
    
    /// <summary>
    /// The document lists are taken from the DAO once, in the constructor. validateXsdElement and
    /// validateArcRoleType iterate the schema list, and validateArcs iterates the definition
    /// linkbase list.
    /// </summary>
    private List arrSchemaDocument;
    
    private List arrDefinitionLinkBaseDocument;
    
    private List arrLinkBaseDocument;
    
    /// <summary>
    /// Can be null outside instance-only runs; startValidation tests it in that branch before
    /// calling the two instance checks, which both dereference it.
    /// </summary>
    private InstanceDocument instanceDocument;
    
    /// <summary>
    /// The "Dimension" section of the DAO's error detail. Every check passes it to
    /// ErrorModel.addFile to get the map for one file's errors.
    /// </summary>
    private HashMap localErrorDetail;
    
    /// <summary>
    /// Reads everything from the DAO up front, so the DAO must already hold the parsed documents
    /// when the validator is constructed.
    /// </summary>
    public DimensionValidator(LocalDAO localDAO) {
        this.localDAO = localDAO;
        DimensionValidatorlogger.log(Level.INFO, "Entering Constructor method for DimensionValidator");
        arrSchemaDocument = localDAO.getArrSchemaDocument();
        arrDefinitionLinkBaseDocument = localDAO.getArrDefinitionLinkbaseDocument();
        arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
        instanceDocument = localDAO.getInstanceDocument();
        localErrorDetail = ErrorModel.addErrorType("Dimension", localDAO.getErrorDetail());
        DimensionValidatorlogger.log(Level.INFO, "Exiting Constructor method for DimensionValidator");
    }
    
    public virtual void run() {
        DimensionValidatorlogger.log(Level.INFO, "Entering Run method of DimensionValidator.");
        // Prints wall-clock seconds (milliseconds integer-divided by 1000), so the start and end
        // lines can be compared to time the pass.
        java.lang.System.@out.println("Dimension Validaion start: " + java.lang.System.currentTimeMillis() / 1000);
        // The flag is set before any check runs. Nothing here clears it, and every check catches
        // its own exceptions.
        localDAO.setDimension(true);
        startValidation();
        java.lang.System.@out.println("Dimension Validation end: " + java.lang.System.currentTimeMillis() / 1000);
        DimensionValidatorlogger.log(Level.INFO, "Exiting Run method of DimensionValidator.");
    }
    
    public virtual void startValidation() {
        DimensionValidatorlogger.log(Level.INFO, "Entering startValidation method of DimensionValidator.");
        // java.util.List.remove(Object) with null drops only the first null entry in the DAO's
        // linkbase list, if there is one.
        localDAO.getArrLinkbaseDocument().remove(null);
        // In instance-only mode, only the context and instance-fact checks run; the arc and schema
        // checks are left out.
        if (localDAO.isInstance()) {
            validateContext();
            validateInsElement();
        } 
        else {
          if (instanceDocument != null) {
             validateContext();
             validateInsElement();
          }
          // Arc and schema-element checks are skipped for inline XBRL input; the instance checks
          // above still run when an instance is loaded.
          if (!localDAO.isIxbrl()) {
            //Arcs validation
            java.lang.System.@out.println("Arcs Validaion start: " + java.lang.System.currentTimeMillis() / 1000);
            validateArcs();
            java.lang.System.@out.println("Arcs Validaion end: " + java.lang.System.currentTimeMillis() / 1000);
            //Xsd Element validation
            validateXsdElement();
          }
        }
        DimensionValidatorlogger.log(Level.INFO, "Exiting startValidation method of DimensionValidator.");
    }
    
    /// <summary>
    /// For each context, checks for repeated dimensions, checks typed members against their
    /// dimension's declared type, checks member values against domains, and checks the segment
    /// dimensions, recording dim_context_* codes. One outer try covers the whole loop, so an
    /// exception in any context ends the scan of all later contexts. Explicit-member failures are
    /// caught per member.
    /// </summary>
    public virtual void validateContext() {
        DimensionValidatorlogger.log(Level.INFO, "Entering validateContext method of DimensionValidator");
        int i;
        try {
            var contextValidator = new ContextValidator();
            var arrContext = instanceDocument.getArrContext();
            var segmentValidator = new SegmentValidator(localDAO);
            var localErrorHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
            i = 0;
            for (; i < arrContext.size(); i++) {
                // Reported with the context id alone, without the line number that the other
                // context codes carry.
                if (contextValidator.chkRepeatedDimensionInInstanceError((Context)arrContext.get(i)) == 1)
                    ErrorModel.addErrorCode("dim_context_1", localErrorHash, ((Context)arrContext.get(i)).getId());
                int j = 0;
                // Typed members are read through getEntity().getSegment(), while the explicit
                // members below come from getSegm().
                for (; j < ((Context)arrContext.get(i)).getEntity().getSegment().getArrTypedMember().size(); j++) {
                    var localTypedMember = (TypedMember)((Context)arrContext.get(i)).getEntity().getSegment().getArrTypedMember().get(j);
                    // Entries whose local name contains typedMember get the typed-dimension
                    // checks; any other entry in this list gets the domain check instead.
                    if (localTypedMember.getLocalName().Contains("typedMember")) {
                        // A null result means the named dimension is not a typed dimension, which
                        // is reported as dim_context_2. Otherwise the result is the type name that
                        // the member's child element must match.
                        var type = segmentValidator.chkTypedMemberNotTypedDimensionError(localTypedMember.getDimensionName());
                        // The child's prefix is dropped before a case-insensitive compare: display
                        // name "ns:Amount" gives "Amount", which matches type "amount". With no
                        // colon, IndexOf returns -1, so Substring(0) keeps the whole name.
                        if (type == null)
                            ErrorModel.addErrorCode("dim_context_2", localErrorHash, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
                        else if (!string.Equals(localTypedMember.getChildNode().getDisplayName().Substring(localTypedMember.getChildNode().getDisplayName().IndexOf(':') + 1), type, System.StringComparison.OrdinalIgnoreCase))
                            ErrorModel.addErrorCode("dim_illegalTypedDimensionContent", localErrorHash, localTypedMember.getChildNode().getDisplayName() + "!!" + localTypedMember.getLinenumber());
                    } else if (segmentValidator.checkSegmentDomain(localTypedMember.getTextContent()) == 1) {
                        ErrorModel.addErrorCode("dim_context_4", localErrorHash, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
                    }
                }
                j = 0;
                for (; j < ((Context)arrContext.get(i)).getSegm().getArrExplicitMember().size(); j++) {
                    // This try is per member, so a failing explicit member is skipped silently and
                    // the loop moves on to the next one.
                    try {
                        var localExplicitMember = (ExplicitMember)((Context)arrContext.get(i)).getSegm().getArrExplicitMember().get(j);
                        // Entries whose local name contains typedMember are left out, so only the
                        // remaining members get the domain check.
                        if (!localExplicitMember.getLocalName().Contains("typedMember") && segmentValidator.checkSegmentDomain(localExplicitMember.getTextContent()) == 1)
                            ErrorModel.addErrorCode("dim_context_4", localErrorHash, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
                    } catch (System.Exception) {
                    }
                }
                // getDimension fills these three lists in place from the context's segment and
                // entity; only arrSegment is read afterwards.
                var arrSegment = new ArrayList();
                var arrScenario = new ArrayList();
                var arrExplicitMemberObj = new ArrayList();
                ((Context)arrContext.get(i)).getDimension(((Context)arrContext.get(i)).getSegm(), ((Context)arrContext.get(i)).getEntity(), arrSegment, arrScenario, arrExplicitMemberObj);
                for (int k = 0; k < arrSegment.size(); k++) {
                    // Each failing segment entry adds its own dim_context_3, so one context can be
                    // reported several times.
                    if (segmentValidator.checkSegment((string)arrSegment.get(k)) == 1) {
                        ErrorModel.addErrorCode("dim_context_3", localErrorHash, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
                    }
                }
            }
        } catch (System.Exception ex) {
            // The exception is printed and swallowed. Contexts after the failing one are not
            // checked, and the exit is still logged.
            ex.printStackTrace();
        }
        DimensionValidatorlogger.log(Level.INFO, "Exiting validateContext method of DimenionValidator");
    }
    
    /// <summary>
    /// Collects the all and notAll hypercubes together with the primary items found while walking
    /// them, then passes them to InsElementValidator.chkPrimaryItemUpdated, which records the
    /// errors for the instance facts. For entry points matching uk-ifrs, uk-char or uk-gaap, the
    /// hypercubes come from prebuilt serialized files. For any other entry point, they are built
    /// from the loaded definition linkbases.
    /// </summary>
    public virtual void validateInsElement() {
        DimensionValidatorlogger.log(Level.INFO, "Entering validateInsElement method of DimensionValidator");
        try {
            var insElementValidator = new InsElementValidator(localDAO);
            var arrElement = instanceDocument.getArrElement();
            var localErrorHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
            // These stay empty when neither source yields hypercubes; chkPrimaryItemUpdated is
            // still called with the empty lists.
            List arrHyperCubeAll = new ArrayList();
            List arrHyperCubeNotAll = new ArrayList();
            // Re-read from the DAO into a local that hides the cached field of the same name.
            var arrDefinitionLinkBaseDocument = localDAO.getArrDefinitionLinkbaseDocument();
            ExtendedLink localExtendedLink = null;
            // Holds the roles already merged, so each role's extended links are combined only once
            // even when several linkbases declare that role.
            var localHash = new HashSet();
            var arcsValidator = new ArcsValidator(localDAO);
            // Shared by every getAllChildHypercubePrimary call, so it accumulates primary items
            // across all hypercubes and roles.
            var listOfPrimary = new ArrayList();
            //Locator
            var tempLocator = new Locator();
            // Only the first schemaRef is used. With none, get(0) throws, and the outer catch
            // skips the whole primary-item check.
            var _href = ((SchemaRef)localDAO.getInstanceDocument().getArrSchemaRef().get(0)).getHref();
            string _scheme;
            // Keeps the last path segment of the href, splitting on backslash first and then on
            // slash: "dir/uk-gaap-main.xsd" gives "uk-gaap-main.xsd". An href with neither
            // separator is used whole.
            if (_href.Contains(@"\"))
                _scheme = _href.Substring(_href.LastIndexOf('\\') + 1);
            else if (_href.Contains("/"))
                _scheme = _href.Substring(_href.LastIndexOf('/') + 1);
            else
                _scheme = _href;
            // A substring match on the file name, so any entry point whose name contains one of
            // these markers takes the prebuilt path and the linkbases are not walked.
            if (_scheme.Contains("uk-ifrs") || _scheme.Contains("uk-char") || _scheme.Contains("uk-gaap")) {
                // Looks up scheme + "All.scr.scr" under the application path; for
                // "uk-gaap-main.xsd" that name is "uk-gaap-main.xsdAll.scr.scr".
                var localallScrPath = FileStructure.listFilesAndFolders(SharedDAO.getAPPPATH(), _scheme + "All.scr.scr");
                // When the lookup returns the string "NULL", neither file is read, and both
                // hypercube lists and listOfPrimary stay empty.
                if (!localallScrPath.Equals("NULL")) {
                    arrHyperCubeAll = SerializeObj.DeSerializeHypercube(localallScrPath);
                    arrHyperCubeNotAll = SerializeObj.DeSerializeHypercube(FileStructure.listFilesAndFolders(SharedDAO.getAPPPATH(), _scheme + "notAll.scr.scr"));
                }
            } else {
                var linkbaseIterator = arrDefinitionLinkBaseDocument.iterator();
                while (linkbaseIterator.hasNext()) {
                    var localLinkbaseDocument = (LinkbaseDocument)linkbaseIterator.next();
                    var arrExtendedLink = localLinkbaseDocument.getArrExtendedLink();
                    for (int i = 0; i < arrExtendedLink.size(); i++) {
                        // The first extended link seen for a role triggers a merge. A fresh
                        // ExtendedLink takes this link's name and line number, and
                        // findEqualExtendedLink appends the arcs and locators of every same-role
                        // link in all definition linkbases. The role is then recorded so that
                        // later links with it are not merged again.
                        if (!localHash.contains(((ExtendedLink)arrExtendedLink.get(i)).getRole())) {
                            localExtendedLink = new ExtendedLink();
                            localExtendedLink.setLocalName(((ExtendedLink)arrExtendedLink.get(i)).getLocalName());
                            localExtendedLink.setLinenumber(((ExtendedLink)arrExtendedLink.get(i)).getLinenumber());
                            findEqualExtendedLink(((ExtendedLink)arrExtendedLink.get(i)).getRole(), localExtendedLink);
                            localExtendedLink.setRole(((ExtendedLink)arrExtendedLink.get(i)).getRole());
                            localHash.add(((ExtendedLink)arrExtendedLink.get(i)).getRole());
                        }
                        // Arcs come from the merged link held in localExtendedLink rather than
                        // from the current link of the loop.
                        ArrayList arrArcs = localExtendedLink.getArrArcs();
                        for (int j = 0; j < arrArcs.size(); j++) {
                            // Exact string compare with the all arcrole; the resulting hypercube
                            // goes into arrHyperCubeAll.
                            if (((Arcs)arrArcs.get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all")) {
                                //create hypercube object
                                HyperCube hyperCube = new HyperCube();
                                var localSet = new HashSet();
                                // The arc's from label names the primary item's locator, which is
                                // looked up among the merged link's locators.
                                tempLocator.setLabel(((Arcs)arrArcs.get(j)).getFrom());
                                // If no locator carries that label, indexOf returns -1 and get(-1)
                                // throws. The catch only prints it, and the hypercube is still
                                // added with whatever the walk filled in, possibly an empty child
                                // set.
                                try {
                                    // Walks from the primary item through the merged link, filling
                                    // hyperCube, the child set localSet and the shared
                                    // listOfPrimary.
                                    arcsValidator.getAllChildHypercubePrimary(listOfPrimary, hyperCube, localExtendedLink, (Locator)localExtendedLink.getArrLocators().get(localExtendedLink.getArrLocators().indexOf(tempLocator)), localSet);
                                }
                                catch (System.Exception ex) {
                                    ex.printStackTrace();
                                }
                                // The child set and the link's role are attached only after the
                                // walk, including when the walk threw.
                                hyperCube.setChildElementSet(localSet);
                                hyperCube.setExtendedLinkRole(localExtendedLink.getRole());
                                arrHyperCubeAll.add(hyperCube);
                            }
                            // Same construction as for all arcs, but collected into
                            // arrHyperCubeNotAll.
                            if (((Arcs)arrArcs.get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll")) {
                                //create hypercube object
                                HyperCube hyperCube = new HyperCube();
                                var localSet = new HashSet();
                                tempLocator.setLabel(((Arcs)arrArcs.get(j)).getFrom());
                                try {
                                    arcsValidator.getAllChildHypercubePrimary(listOfPrimary, hyperCube, localExtendedLink, (Locator)localExtendedLink.getArrLocators().get(localExtendedLink.getArrLocators().indexOf(tempLocator)), localSet);
                                }
                                catch (System.Exception ex) {
                                    ex.printStackTrace();
                                }
                                hyperCube.setChildElementSet(localSet);
                                hyperCube.setExtendedLinkRole(localExtendedLink.getRole());
                                arrHyperCubeNotAll.add(hyperCube);
                            }
                        }
                    }
                }
            }
            java.lang.System.@out.println("primaryItem validation start: " + java.lang.System.currentTimeMillis() / 1000);
            // Runs once, after all hypercubes are collected, so it sees the complete lists; that
            // call records the instance-fact errors into this file's map.
            insElementValidator.chkPrimaryItemUpdated(arrElement, instanceDocument, localErrorHash, arrHyperCubeAll, arrHyperCubeNotAll, listOfPrimary);
            java.lang.System.@out.println("primaryItem validation end: " + java.lang.System.currentTimeMillis() / 1000);
            
        }
        catch (System.Exception ex) {
            ex.printStackTrace();
        }
        DimensionValidatorlogger.log(Level.INFO, "Exiting validateInsElement method of DimenionValidator");
    }
    
    /// <summary>
    /// Checks each arc in the definition linkbases against the dimension arcrole rules and records
    /// dim_arc_* codes under the linkbase's file. The checks cover the concept types at each end,
    /// default members, cycles, target roles and usability. Locators are resolved by label only
    /// within the arc's own extended link.
    /// </summary>
    public virtual void validateArcs() {
        DimensionValidatorlogger.log(Level.INFO, "Entering validateArcs method of DimensionValidator");
        // Holds an ArcsValidator, which performs every arc check below.
        var xsdElementValidator = new ArcsValidator(localDAO);
        var tempLocator = new Locator();
        try {
            // Every extended link from every definition linkbase, including flagged ones skipped
            // below. Only the dimension-domain check reads it, so that check can look beyond the
            // current link.
            var arrExtendedLink = new ArrayList();
            for (int m = 0; m < arrDefinitionLinkBaseDocument.size(); m++) {
                arrExtendedLink.addAll(((LinkbaseDocument)arrDefinitionLinkBaseDocument.get(m)).getArrExtendedLink());
            }
            for (int i = 0; i < arrDefinitionLinkBaseDocument.size(); i++) {
                // Linkbases with their flag set are checked only when localDAO.isIMPORT() is true.
                if (((LinkbaseDocument)arrDefinitionLinkBaseDocument.get(i)).isFlag()) {
                    if (!localDAO.isIMPORT())
                        continue;
                }
                TreeMap localErrorHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)arrDefinitionLinkBaseDocument.get(i)).getFileName()), localErrorDetail);
                ArrayList arrExtendedLink1 = ((LinkbaseDocument)arrDefinitionLinkBaseDocument.get(i)).getArrExtendedLink();
                for (int j = 0; j < arrExtendedLink1.size(); j++) {
                    ArrayList arrArcs = ((ExtendedLink)arrExtendedLink1.get(j)).getArrArcs();
                    ArrayList arrLocators = ((ExtendedLink)arrExtendedLink1.get(j)).getArrLocators();
                    // The role-specific checks in the if/else chain come first; the target-role
                    // and usable checks after the chain run for every arc.
                    for (int k = 0; k < arrArcs.size(); k++) {
                        // all and notAll arcs share the polymorphism and context-element checks
                        // before their own type checks.
                        if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll") || ((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all")) {
                            xsdElementValidator.chkPrimaryItemPolymorphism((Arcs)arrArcs.get(k), (ExtendedLink)arrExtendedLink1.get(j), (LinkbaseDocument)arrDefinitionLinkBaseDocument.get(i), localErrorHash);
                            //Error check for context element usable
                            int context_result = xsdElementValidator.chkContextElement((Arcs)arrArcs.get(k));
                            // chkContextElement returns 1 or 2 for its two failure kinds, giving
                            // dim_arc_9 or dim_arc_10; any other value adds nothing.
                            if (context_result == 1) {
                                ErrorModel.addErrorCode("dim_arc_9", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                            if (context_result == 2) {
                                ErrorModel.addErrorCode("dim_arc_10", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                            if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all")) {
                                // If no locator carries a label, indexOf returns -1 and get(-1)
                                // throws. The single outer catch handles that, ending the checks
                                // of every remaining arc and linkbase.
                                tempLocator.setLabel(((Arcs)arrArcs.get(k)).getFrom());
                                // The source must pass the item check with prefix xbrli
                                // (dim_arc_1), and the target must pass the hypercubeItem check
                                // (dim_arc_2).
                                if (xsdElementValidator.chkDimensionItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "xbrli", "item") == 1) {
                                    ErrorModel.addErrorCode("dim_arc_1", localErrorHash, ((Arcs)arrArcs.get(k)).getFrom() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                                }
                                tempLocator.setLabel(((Arcs)arrArcs.get(k)).getTo());
                                if (xsdElementValidator.chkDimensionItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "", "hypercubeItem") == 1) {
                                    ErrorModel.addErrorCode("dim_arc_2", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                                }
                            }
                            // Same source and target checks as for all arcs, reported as dim_arc_3
                            // and dim_arc_4.
                            if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll")) {
                                tempLocator.setLabel(((Arcs)arrArcs.get(k)).getFrom());
                                if (xsdElementValidator.chkDimensionItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "xbrli", "item") == 1) {
                                    ErrorModel.addErrorCode("dim_arc_3", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                                }
                                tempLocator.setLabel(((Arcs)arrArcs.get(k)).getTo());
                                if (xsdElementValidator.chkDimensionItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "", "hypercubeItem") == 1) {
                                    ErrorModel.addErrorCode("dim_arc_4", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                                }
                            }
                        } 
                        else if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member")) {
                            tempLocator.setLabel(((Arcs)arrArcs.get(k)).getTo());
                            tempLocator.setLabel(((Arcs)arrArcs.get(k)).getFrom());
                            // Both ends of a domain-member arc must pass the item check: the from
                            // end gives dim_arc_14, and the to end gives dim_arc_15.
                            if (xsdElementValidator.chkDimensionItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "xbrli", "item") == 1) {
                                ErrorModel.addErrorCode("dim_arc_14", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                            tempLocator.setLabel(((Arcs)arrArcs.get(k)).getTo());
                            if (xsdElementValidator.chkDimensionItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "xbrli", "item") == 1) {
                                ErrorModel.addErrorCode("dim_arc_15", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                        } 
                        else if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain")) {
                            // Receives every extended link gathered above and records its own
                            // errors into localErrorHash.
                            xsdElementValidator.chkUSGAAPCyclesAllowedN((Arcs)arrArcs.get(k), (ExtendedLink)arrExtendedLink1.get(j), arrExtendedLink, localErrorHash);
                            tempLocator.setLabel(((Arcs)arrArcs.get(k)).getFrom());
                            // Only the source end is checked here, using
                            // chkDimensionSourceItemType against dimensionItem.
                            if (xsdElementValidator.chkDimensionSourceItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "", "dimensionItem") == 1) {
                                ErrorModel.addErrorCode("dim_arc_7", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                        } 
                        else if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension")) {
                            // The source must be a hypercube item (dim_arc_5, reported with the
                            // from label), and the target must be a dimension item (dim_arc_6).
                            tempLocator.setLabel(((Arcs)arrArcs.get(k)).getFrom());
                            if (xsdElementValidator.chkDimensionItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "", "hypercubeItem") == 1) {
                                ErrorModel.addErrorCode("dim_arc_5", localErrorHash, ((Arcs)arrArcs.get(k)).getFrom() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                            tempLocator.setLabel(((Arcs)arrArcs.get(k)).getTo());
                            if (xsdElementValidator.chkDimensionItemType(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getConcept(), "", "dimensionItem") == 1) {
                                ErrorModel.addErrorCode("dim_arc_6", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                        } 
                        else if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-default")) {
                            tempLocator.setLabel(((Arcs)arrArcs.get(k)).getFrom());
                            // Uses the source locator's href rather than its concept. The detail
                            // string reads like "from: a to: b!!12".
                            if (xsdElementValidator.chkTooManyDefaultMembers(((Locator)arrLocators.get(arrLocators.indexOf(tempLocator))).getHref(), (Arcs)arrArcs.get(k), (LinkbaseDocument)arrDefinitionLinkBaseDocument.get(i)) == 1) {
                                ErrorModel.addErrorCode("dim_arc_16", localErrorHash, "from: " + ((Arcs)arrArcs.get(k)).getFrom() + " to: " + ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                            if (xsdElementValidator.chkDimensionSource((Arcs)arrArcs.get(k), (LinkbaseDocument)arrDefinitionLinkBaseDocument.get(i)) == 1) {
                                ErrorModel.addErrorCode("dim_arc_17", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                            // Takes the instance document from the DAO, which the constructor also
                            // cached; this check records its own errors.
                            xsdElementValidator.chkDefaultValueUsedInInstance((Arcs)arrArcs.get(k), (LinkbaseDocument)arrDefinitionLinkBaseDocument.get(i), localDAO.getInstanceDocument(), localErrorHash);
                        }
                        // Runs for every arc whatever its role. Result 1 reports the targetRole
                        // value (dim_arc_13a), and result 2 reports the arc's to label
                        // (dim_arc_13).
                        int result = xsdElementValidator.chkTargetRole((Arcs)arrArcs.get(k), (LinkbaseDocument)arrDefinitionLinkBaseDocument.get(i));
                        if (result == 1) {
                            ErrorModel.addErrorCode("dim_arc_13a", localErrorHash, ((Arcs)arrArcs.get(k)).getTargetRole() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                        }
                        if (result == 2) {
                            ErrorModel.addErrorCode("dim_arc_13", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                        }
                        if (xsdElementValidator.chkUsable((Arcs)arrArcs.get(k)) == 1) {
                            ErrorModel.addErrorCode("dim_arc_19", localErrorHash, ((Arcs)arrArcs.get(k)).getTo() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                        }
                        // The cycle check applies only to hypercube-dimension arcs and runs after
                        // the generic checks.
                        if (((Arcs)arrArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension")) {
                            if (xsdElementValidator.chkCycles((Arcs)arrArcs.get(k)) == 1) {
                                ErrorModel.addErrorCode("dim_arcroletype_1", localErrorHash, ((Arcs)arrArcs.get(k)).getArcRole() + "!!" + ((Arcs)arrArcs.get(k)).getLinenumber());
                            }
                        }
                    }
                }
            }
        } catch (System.Exception ex) {
            ex.printStackTrace();
        }
        DimensionValidatorlogger.log(Level.INFO, "Exiting validateArcRoleType method of DimenionValidator.");
    }
    
    /// <summary>
    /// Checks each schema element for dimension declaration rules and records dim_xsd_element_*
    /// codes under the schema's file. The typed-dimension checks run only for elements whose
    /// typedDomainRef is not empty.
    /// </summary>
    public virtual void validateXsdElement() {
        DimensionValidatorlogger.log(Level.INFO, "Entering validateXsdElement method of DimensionValidator");
        int i;
        try {
            var xsdElementValidator = new XsdElementValidator(localDAO);
            i = 0;
            for (; i < arrSchemaDocument.size(); i++) {
               // Flagged schemas follow the same rule as flagged linkbases in validateArcs: they
               // are checked only when localDAO.isIMPORT() is true.
               if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag()) {
                   if (!localDAO.isIMPORT())
                      continue;
               }

               TreeMap localErrorHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(i)).getFileName()), localErrorDetail);

               List arrXsdElement = ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement();

               int j = 0;
               for (; j < arrXsdElement.size(); j++) {

                  // The first two checks run on every element, and each reports the element id
                  // with its line number.
                  if (xsdElementValidator.chkDimensionElementIsNotAbstract((XsdElement)arrXsdElement.get(j)) == 1) {
                     ErrorModel.addErrorCode("dim_xsd_element_1", localErrorHash, ((XsdElement)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)arrXsdElement.get(j)).getLinenumber());
                  }

                  if (xsdElementValidator.dimension_chkhypercubeElement((XsdElement)arrXsdElement.get(j)) == 1) {
                     ErrorModel.addErrorCode("dim_xsd_element_2", localErrorHash, ((XsdElement)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)arrXsdElement.get(j)).getLinenumber());
                  }

                  // A null typedDomainRef would throw on Equals and, through the outer catch, end
                  // the checks for all later elements and schemas.
                  if (!((XsdElement)arrXsdElement.get(j)).getTypedDomainRef().Equals("")) {
                     // Reported with the typedDomainRef value rather than the element id.
                     if (xsdElementValidator.chkOutOfDTSSchema((XsdElement)arrXsdElement.get(j)) == 1) {
                        ErrorModel.addErrorCode("dim_xsd_element_3", localErrorHash, ((XsdElement)arrXsdElement.get(j)).getTypedDomainRef() + "!!" + ((XsdElement)arrXsdElement.get(j)).getLinenumber());
                     }

                     if (xsdElementValidator.chkTypedDimensionfURI((XsdElement)arrXsdElement.get(j)) == 1) {
                        ErrorModel.addErrorCode("dim_xsd_element_4", localErrorHash, ((XsdElement)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)arrXsdElement.get(j)).getLinenumber());
                     }

                     if (xsdElementValidator.chkTypedDomainRef((XsdElement)arrXsdElement.get(j)) == 1) {
                        ErrorModel.addErrorCode("dim_xsd_element_5", localErrorHash, ((XsdElement)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)arrXsdElement.get(j)).getLinenumber());
                     }

                     if (xsdElementValidator.chkTypedDomainRefURI((XsdElement)arrXsdElement.get(j)) == 1) {
                        ErrorModel.addErrorCode("dim_xsd_element_6", localErrorHash, ((XsdElement)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)arrXsdElement.get(j)).getLinenumber());
                     }

                     // Only this check has its own try, so a failure here skips just this
                     // element's dim_xsd_element_7 check. Failures in the other checks reach the
                     // outer catch and stop the whole scan.
                     try {
                        if (xsdElementValidator.chkTypedDimensionError((XsdElement)arrXsdElement.get(j), (SchemaDocument)arrSchemaDocument.get(i)) == 1) {
                           ErrorModel.addErrorCode("dim_xsd_element_7", localErrorHash, ((XsdElement)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)arrXsdElement.get(j)).getLinenumber());
                        }
                     } 
                     catch (System.Exception ex) {
                        ex.printStackTrace();
                     }
                  }
               }
            }
        } catch (System.Exception ex) {
            ex.printStackTrace();
        }
        DimensionValidatorlogger.log(Level.INFO, "Exiting validateXsdElement method of DimenionValidator");
    }
    
    /// <summary>
    /// Visits each schema under the same flag rule as the other schema checks and obtains its error
    /// map. The method records no error code itself.
    /// </summary>
    public virtual void validateArcRoleType() {
        DimensionValidatorlogger.log(Level.INFO, "Entering validateArcRoleType method of DimensionValidator");
        var arcRoleTypeValidator = new ArcRoleTypeValidator();
        int i;
        try
        {
           for (i = 0; i < arrSchemaDocument.size(); i++) {
              if (((SchemaDocument)arrSchemaDocument.get(i)).isFlag()) {
                 if (!localDAO.isIMPORT()) {
                    continue;
                 }
              }

              ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(i)).getFileName()), localErrorDetail);
              ((SchemaDocument)arrSchemaDocument.get(i)).getArrArcRoleType();
           }
        } catch (System.Exception ex) {
           ex.printStackTrace();
        }

        DimensionValidatorlogger.log(Level.INFO, "Exiting validateArcRoleType method of DimenionValidator");
    }
    
    /// <summary>
    /// Appends to extendedLink the arcs and locators of every extended link whose role equals role,
    /// across all definition linkbases, and returns the object it was given. Example: role R in two
    /// files with 3 and 2 arcs leaves 5 arcs in extendedLink. Duplicate locators are kept, so
    /// indexOf finds the first match.
    /// </summary>
    public virtual ExtendedLink findEqualExtendedLink(string role, ExtendedLink extendedLink) {
        List arrDefinitionLinkbaseDocument = localDAO.getArrDefinitionLinkbaseDocument();
        Iterator linkbaseIterator = arrDefinitionLinkbaseDocument.iterator();
        var visitedFiles = new HashSet();
        while (linkbaseIterator.hasNext()) {
            var localLinkbaseDocument = (LinkbaseDocument)linkbaseIterator.next();
            // A linkbase whose file name was already visited is skipped, so a file listed twice is
            // merged only once.
            if (!visitedFiles.contains(localLinkbaseDocument.getFileName())) {
                ArrayList arrExtendedLink = localLinkbaseDocument.getArrExtendedLink();
                for (int i = 0; i < arrExtendedLink.size(); i++) {
                    if (((ExtendedLink)arrExtendedLink.get(i)).getRole().Equals(role)) {
                        extendedLink.getArrArcs().addAll(((ExtendedLink)arrExtendedLink.get(i)).getArrArcs());
                        extendedLink.getArrLocators().addAll(((ExtendedLink)arrExtendedLink.get(i)).getArrLocators());
                    }
                }
                // The file is marked only after its links are scanned, so several same-role links
                // within one file are all merged.
                visitedFiles.add(localLinkbaseDocument.getFileName());
            }
        }
        return extendedLink;
    }
    
    /// <summary>
    /// Runs before the first instance is created, so the constructor's logging finds the logger
    /// already set.
    /// </summary>
    static DimensionValidator() {
        DimensionValidatorlogger = Logger.getLogger(typeof(DimensionValidator));
    }
}
}
