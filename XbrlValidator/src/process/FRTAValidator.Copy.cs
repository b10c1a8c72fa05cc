/*
 * Runs a fixed series of FRTA rule checks over the schema and linkbase documents held by a
 * LocalDAO, and records each failure as a rule code under an "FRTA" error type. The constructor
 * takes the two document lists from the DAO and gets the FRTA error map. Each check then walks one
 * list, gets a map for one file from ErrorModel.addFile, and adds codes such as frta_root_1 to it.
 * The detail string for a code is often an id or label, then "!!", then a line number. run is the
 * Runnable entry point: it calls startValidation, which runs the checks in sequence, and then sets
 * the DAO's frta flag. The checks share only the fields set in the constructor.
 */
using com.brarozo.xbrl.validator.ElementValidators;
using com.brarozo.xbrl.validator.dao;
using System;
using System.Collections;
using com.brarozo.xbrl.validator.datamodel;
using java.lang;
using IKVM.Attributes;

namespace com.brarozo.xbrl.validator.process
{
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using IKVM.Runtime;
    using System.Linq;
    using java.util;
    /// <summary>
    /// The class implements java.lang.Runnable, so an instance can be passed to a Java thread, and
    /// run does the whole pass.
    /// </summary>
    [Implements(new string[] { "java.lang.Runnable" })]
    public class FRTAValidator : global::java.lang.Object, global::java.lang.Runnable
    {
        // Shared by every instance; it is set once in the static constructor and used for entry
        // and exit messages at INFO level.
        private static org.apache.log4j.Logger FRTAValidatorlogger;
        // Supplies the document lists, the error detail map and the IMPORT switch, and receives
        // the frta flag when run finishes.
        private global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
        // Schema documents read from the DAO in the constructor; validateRoot, validateRootXsd and
        // validateElement iterate this list by index.
        [Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
        private global::java.util.List arrSchemaDocument;
        // Linkbase documents read from the DAO; linkbaseDocumentValidator, validateExtendedLink,
        // validateArcs and validateResources iterate this list.
        [Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
        private global::java.util.List arrLinkBaseDocument;
        // The map that ErrorModel.addErrorType returned for "FRTA". Each check passes it to
        // ErrorModel.addFile to get the map for one file name, so every FRTA finding is filed
        // under this one entry of the DAO's error detail.
        [Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
        private global::java.util.HashMap localErrorDetail;

        // Runs the seven checks one after another on the calling thread. An exception raised
        // inside one check's document loop is caught in that check, so the checks after it still
        // run.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
		{
			36, 106, 106, 102, 166, 134, 102, 102, 102, 102, 
			106, 138
		})]
        public virtual void startValidation()
        {
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering startValidation method of FRTAValidator.");
            this.validateRoot();
            this.linkbaseDocumentValidator();
            this.validateRootXsd();
            this.validateElement();
            this.validateExtendedLink();
            this.validateArcs();
            this.validateResources();
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting startValidation method of FRTAValidator.");
        }

        [LineNumberTable(new byte[]
		{
			161, 219, 145, 103, 127, 12, 197, 118, 38, 37, 
			161, 113, 106, 240, 54, 255, 46, 79, 97, 166
		})]
        public virtual void validateRoot()
        {
            new RootXsdValidator(this.localDAO);
            try
            {
                for (int i = 0; i < this.arrSchemaDocument.size(); i++)
                {
                    // A document is checked only when its flag is false, unless the DAO's IMPORT
                    // switch is on, in which case every schema document is checked. The same
                    // filter guards the other schema loops and most linkbase loops.
                    if (!((SchemaDocument)this.arrSchemaDocument.@get(i)).isFlag() || this.localDAO.isIMPORT())
                    {
                        // addFile is called for each document that passes the filter, whether or
                        // not an error follows for it.
                        HashMap obj = ErrorModel.addFile(((SchemaDocument)this.arrSchemaDocument.@get(i)).getFileName(), this.localErrorDetail);
                        if (!((SchemaDocument)this.arrSchemaDocument.@get(i)).isRoot())
                        {
                            // A schema document not marked as root gets frta_root_5 with an empty
                            // detail.
                            ErrorModel.addErrorCode("frta_root_5", obj, "");
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                // The try encloses the whole loop, so an exception ends the loop and later
                // documents are not checked by this method. The stack trace is printed and the
                // method returns normally; the other checks handle exceptions the same way.
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        [LineNumberTable(new byte[]
		{
			161, 198, 140, 135, 118, 38, 37, 161, 113, 106,
			240, 58, 255, 43, 74, 97, 134
		})]
        public virtual void linkbaseDocumentValidator()
        {
            new LinkBaseDocumentValidator(this.localDAO);
            try
            {
                // This loop has no flag or IMPORT filter, unlike the other linkbase checks, so
                // every linkbase document is visited and passed to addFile.
                for (int i = 0; i < this.arrLinkBaseDocument.size(); i++)
                {
                    HashMap obj = ErrorModel.addFile(((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName(), this.localErrorDetail);
                    // A true isInvalidElement on the document model adds frta_linkbase_1 with an
                    // empty detail.
                    if (((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).isInvalidElement())
                    {
                        ErrorModel.addErrorCode("frta_linkbase_1", obj, "");
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        [LineNumberTable(new byte[]
		{
			57, 106, 106, 145, 103, 127, 12, 165, 118, 38,
			37, 193, 97, 113, 37, 37, 161, 103, 102, 118,
			16, 170, 103, 102, 118, 16, 229, 69, 114, 60,
			134, 97, 113, 37, 101, 102, 176, 103, 48, 101,
			102, 240, 33, 255, 48, 101, 98, 135, 106, 106
		})]
        public virtual void validateRootXsd()
        {
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateRootXsd method of FRTAValidator ...");
            RootXsdValidator rootXsdValidator = new RootXsdValidator(this.localDAO);
            try
            {
                for (int i = 0; i < this.arrSchemaDocument.size(); i++)
                {
                    if (!((SchemaDocument)this.arrSchemaDocument.@get(i)).isFlag() || this.localDAO.isIMPORT())
                    {
                        HashMap obj = ErrorModel.addFile(((SchemaDocument)this.arrSchemaDocument.@get(i)).getFileName(), this.localErrorDetail);
                        // chkRootXSDElement returns one code. A result of 1 adds frta_root_1
                        // naming elementFormDefault, 2 adds frta_root_2 naming
                        // attributeFormDefault, and any other value adds nothing. The branches
                        // exclude each other, so at most one of the two codes is recorded per
                        // file.
                        int num = rootXsdValidator.chkRootXSDElement(((SchemaDocument)this.arrSchemaDocument.@get(i)).getRootObj());
                        if (num == 1)
                        {
                            ErrorModel.addErrorCode("frta_root_1", obj, "elementFormDefault");
                        }
                        else
                        {
                            if (num == 2)
                            {
                                ErrorModel.addErrorCode("frta_root_2", obj, "attributeFormDefault");
                            }
                        }
                        // chkNamespaceLength is given the file name and the file's error map and
                        // returns nothing, so any finding it makes is recorded inside it and not
                        // here.
                        rootXsdValidator.chkNamespaceLength(((SchemaDocument)this.arrSchemaDocument.@get(i)).getRootObj(), ((SchemaDocument)this.arrSchemaDocument.@get(i)).getFileName(), obj);
                        // Both namespace checks report a failure by returning 1 and run
                        // independently, so one file can get both frta_root_3 and frta_root_4.
                        if (rootXsdValidator.chkTargetNamespaceDuplicate(((SchemaDocument)this.arrSchemaDocument.@get(i)).getRootObj()) == 1)
                        {
                            ErrorModel.addErrorCode("frta_root_3", obj, "");
                        }
                        if (rootXsdValidator.chkTargetNamespace(((SchemaDocument)this.arrSchemaDocument.@get(i)).getRootObj()) == 1)
                        {
                            ErrorModel.addErrorCode("frta_root_4", obj, "");
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateRootXsd method of FRTAValidator.");
        }

        [LineNumberTable(new byte[]
		{
			160, 80, 106, 106, 101, 38, 134, 140, 103, 127,
			12, 165, 118, 38, 37, 193, 136, 99, 127, 3,
			116, 139, 118, 113, 113, 113, 229, 61, 202, 230,
			58, 38, 115, 239, 73, 104, 151, 31, 60, 229,
			49, 38, 120, 236, 99, 232, 71, 103, 60, 101,
			102, 151, 31, 60, 229, 81, 103, 60, 101, 102,
			151, 31, 60, 229, 37, 38, 120, 234, 96, 127,
			91, 240, 159, 178, 255, 48, 160, 85, 98, 135,
			106, 106
		})]
        public virtual void validateElement()
        {
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateElement method of FRTAValidator ...");
            // Both validators are built once per call and reused for every schema document.
            XsdElementValidator xsdElementValidator = new XsdElementValidator(this.localDAO);
            SchemaDocumentValidator schemaDocumentValidator = new SchemaDocumentValidator(this.localDAO);
            try
            {
                for (int i = 0; i < this.arrSchemaDocument.size(); i++)
                {
                    if (!((SchemaDocument)this.arrSchemaDocument.@get(i)).isFlag() || this.localDAO.isIMPORT())
                    {
                        HashMap arrError = ErrorModel.addFile(((SchemaDocument)this.arrSchemaDocument.@get(i)).getFileName(), this.localErrorDetail);
                        // Pairwise scan for duplicate ids. Each element is compared only with the
                        // elements after it, so j stops one short of the end and k starts at j +
                        // 1. With ids A, B, A, the element at index 0 finds one match and is
                        // reported. The element at index 2 is never a j, so a repeated id is
                        // reported at each position except its last.
                        for (int j = 0; j < ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().size() - 1; j++)
                        {
                            // str counts the later elements whose id equals the id of element j.
                            var str = 0;
                            // Elements whose id equals the empty string are skipped, so they are
                            // never compared or reported as duplicates.
                            if (
                                    java.lang.String.instancehelper_equals(
                                            ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(j)).getId(),
                                            (object)"")
                                ) continue;
                            for (int k = j + 1; k < ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().size(); k++)
                            {
                                if (
                                        java.lang.String.instancehelper_equals(
                                                ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(j)).getId(),
                                                (object)
                                                    ((XsdElement)
                                                        ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(k)).getId()))
                                {
                                    str++;
                                }
                            }
                            if (str > 0)
                            {
                                ErrorModel.addErrorCode("frta_xsd_element_1", arrError, 
                                    (((XsdElement)
                                        ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(j)).getId() + "!!" +
                                    ((XsdElement)
                                        ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(j)).getLinenumber())
                                    );
                            }
                        }
                        // A second pass covers every element, including the last. The form check
                        // and the standard-label check each report by returning 1 and are recorded
                        // independently, so one element can get both frta_xsd_element_3 and
                        // frta_xsd_element_6.
                        for (int l = 0; l < ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().size(); l++)
                        {
                            if (xsdElementValidator.chkfrtaform((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(l)) == 1)
                            {
                                ErrorModel.addErrorCode("frta_xsd_element_3", arrError, 
                                    (((XsdElement)
                                        ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(l)).getId() + "!!" +
                                    ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(l)).getLinenumber())
                                    );
                            }
                            if (xsdElementValidator.chkStandardLabel((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(l)) == 1)
                            {
                                ErrorModel.addErrorCode("frta_xsd_element_6", arrError, 
                                    (((XsdElement)
                                        ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(l)).getId() + "!!" +
                                    ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(l)).getLinenumber())
                                    );
                            }
                        }
                        // chkLinkbases receives the document's five linkbase strings (pre, lab,
                        // cal, def, ref). A result of 1 adds frta_linkbase_invalid once for the
                        // file.
                        if (schemaDocumentValidator.chkLinkbases(((SchemaDocument)this.arrSchemaDocument.@get(i)).getStr_pre(), ((SchemaDocument)this.arrSchemaDocument.@get(i)).getStr_lab(), ((SchemaDocument)this.arrSchemaDocument.@get(i)).getStr_cal(), ((SchemaDocument)this.arrSchemaDocument.@get(i)).getStr_def(), ((SchemaDocument)this.arrSchemaDocument.@get(i)).getStr_ref()) == 1)
                        {
                            ErrorModel.addErrorCode("frta_linkbase_invalid", arrError, 
                                ""
                                );
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateElement method of FRTAValidator.");
        }

        [LineNumberTable(new byte[]
		{
			161, 4, 106, 106, 101, 38, 166, 103, 127, 12,
			165, 118, 38, 37, 161, 102, 48, 129, 104, 97,
			50, 130, 109, 127, 4, 114, 111, 31, 7, 234,
			70, 136, 52, 111, 31, 7, 229, 70, 114, 127,
			2, 97, 115, 17, 230, 69, 114, 127, 2, 97,
			115, 17, 198, 114, 127, 2, 97, 115, 17, 230,
			32, 243, 101, 97, 54, 130, 104, 113, 127, 2,
			181, 113, 127, 2, 181, 113, 127, 2, 240, 3,
			255, 48, 160, 70, 98, 135, 106, 106
		})]
        public virtual void validateExtendedLink()
        {
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateExtendedLink method of FRTAValidator ...");
            ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(this.localDAO);
            try
            {
                for (int i = 0; i < this.arrLinkBaseDocument.size(); i++)
                {
                    if (!((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).isFlag() || this.localDAO.isIMPORT())
                    {
                        HashMap arrError = ErrorModel.addFile(((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName(), this.localErrorDetail);
                        // The document's extended links; this list is also read at index 0 after
                        // the loop to pick a code.
                        ArrayList arrayList = ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink();
                        for (int j = 0; j < arrayList.size(); j++)
                        {
                            // chkFRTAOrder returns a string. A length of exactly 1 counts as no
                            // finding; any other length is an order error, and its detail is cut
                            // out of that string.
                            string str = extendedLinkValidator.chkFRTAOrder((ExtendedLink)arrayList.@get(j));
                            if (java.lang.String.instancehelper_length(str) != 1)
                            {
                                // If the string has a dot, the detail is the text from index 1 up
                                // to the first '/', so aitem.one/rest gives item.one. Otherwise it
                                // is the text between the first '/' and the first '~', so
                                // a/label1~b gives label1. If a marker is missing, indexOf returns
                                // -1 and substring throws into the method's catch.
                                if (str.Contains("."))
                                {
                                    ErrorModel.addErrorCode("frta_extendedlink_1", arrError, ((java.lang.String.instancehelper_substring(str, 1, java.lang.String.instancehelper_indexOf(str, '/'))) + "!!" + ((ExtendedLink)arrayList.@get(j)).getLinenumber()));
                                }
                                else
                                {
                                    ErrorModel.addErrorCode("frta_extendedlink_1", arrError, ((java.lang.String.instancehelper_substring(str, java.lang.String.instancehelper_indexOf(str, '/') + 1, java.lang.String.instancehelper_indexOf(str, '~'))) + "!!" + ((ExtendedLink)arrayList.@get(j)).getLinenumber()));
                                }
                            }
                            // The link type is chosen by a substring of the local name, and the
                            // three tests are separate ifs. Each of these checks gets the file
                            // name and the error map and records its own errors.
                            if (((ExtendedLink)arrayList.@get(j)).getLocalName().Contains("definitionLink"))
                            {
                                extendedLinkValidator.chkFRTAArc((ExtendedLink)arrayList.@get(j), ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName(), arrError);
                            }
                            if (((ExtendedLink)arrayList.@get(j)).getLocalName().Contains("calculationLink"))
                            {
                                extendedLinkValidator.chkFRTADistinctArc((ExtendedLink)arrayList.@get(j), ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName(), arrError);
                            }
                            if (((ExtendedLink)arrayList.@get(j)).getLocalName().Contains("presentationLink"))
                            {
                                extendedLinkValidator.chkFRTAPrefferedLabel((ExtendedLink)arrayList.@get(j), ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName(), arrError);
                            }
                        }
                        // chkFRTAExtendedTypeLabel judges the whole document. On a result of 1,
                        // the code depends on the local name of the first extended link:
                        // presentation gives frta_extendedlink_3, calculation gives 4, definition
                        // gives 5, and any other name adds nothing. get(0) needs at least one
                        // extended link; on an empty list it throws into the catch.
                        int num = extendedLinkValidator.chkFRTAExtendedTypeLabel((LinkbaseDocument)this.arrLinkBaseDocument.@get(i));
                        if (num == 1)
                        {
                            if (((ExtendedLink)arrayList.@get(0)).getLocalName().Contains("presentationLink"))
                            {
                                ErrorModel.addErrorCode("frta_extendedlink_3", arrError, " ");
                            }
                            else
                            {
                                if (((ExtendedLink)arrayList.@get(0)).getLocalName().Contains("calculationLink"))
                                {
                                    ErrorModel.addErrorCode("frta_extendedlink_4", arrError, " ");
                                }
                                else
                                {
                                    if (((ExtendedLink)arrayList.@get(0)).getLocalName().Contains("definitionLink"))
                                    {
                                        ErrorModel.addErrorCode("frta_extendedlink_5", arrError, " ");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateExtendedLink method of FRTAValidator.");
        }

        [LineNumberTable(new byte[]
		{
			161, 90, 106, 106, 145, 103, 127, 12, 165, 118, 
			38, 37, 161, 102, 136, 114, 54, 38, 38, 115,
			236, 69, 104, 114, 127, 2, 110, 49, 101, 102,
			102, 63, 35, 229, 59, 243, 50, 255, 48, 103,
			98, 135, 106, 106
		})]
        public virtual void validateArcs()
        {
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateArcs method of FRTAValidator ...");
            ArcsValidator arcsValidator = new ArcsValidator(this.localDAO);
            try
            {
                for (int i = 0; i < this.arrLinkBaseDocument.size(); i++)
                {
                    if (!((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).isFlag() || this.localDAO.isIMPORT())
                    {
                        HashMap arrError = ErrorModel.addFile(((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName(), this.localErrorDetail);
                        // The arcs of every extended link in the document are gathered into one
                        // list, so each arc is checked once against the whole document, whichever
                        // link holds it.
                        List list = new ArrayList();
                        for (int j = 0; j < ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().size(); j++)
                        {
                            list.addAll((Collection)((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrArcs());
                        }
                        for (int k = 0; k < list.size(); k++)
                        {
                            // Only arcs whose local name contains calculationArc are checked for
                            // period type; the && stops chkPeriodType from running for the others.
                            // The detail is the arc's to value, "!!" and its line number.
                            if (
                                    ((Arcs)list.@get(k)).getLocalName().Contains("calculationArc")
                                    && arcsValidator.chkPeriodType((Arcs)list.@get(k), (LinkbaseDocument)this.arrLinkBaseDocument.@get(i)) == 1)
                            {
                                ErrorModel.addErrorCode("frta_arc_3", arrError, 
                                    (((Arcs)list.@get(k)).getTo() + "!!" +
                                    ((Arcs)list.@get(k)).getLinenumber())
                                    );
                            }
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateArcs method of FRTAValidator.");
        }

        [LineNumberTable(new byte[]
		{
			161, 144, 145, 103, 127, 12, 165, 118, 38, 37, 
			161, 102, 136, 114, 54, 38, 38, 115, 204, 104, 
			110, 49, 101, 102, 95, 41, 229, 78, 108, 97, 
			124, 240, 44, 243, 51, 255, 48, 107, 98, 135
		})]
        public virtual void validateResources()
        {
            ResourcesValidator resourcesValidator = new ResourcesValidator(this.localDAO);
            try
            {
                for (int i = 0; i < this.arrLinkBaseDocument.size(); i++)
                {
                    if (!((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).isFlag() || this.localDAO.isIMPORT())
                    {
                        HashMap arrError = ErrorModel.addFile(((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName(), this.localErrorDetail);
                        // Resources from all extended links are gathered into one list, in the
                        // same way validateArcs gathers arcs.
                        List resList = new ArrayList();
                        for (int j = 0; j < ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().size(); j++)
                        {
                            resList.addAll((Collection)((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrResources());
                        }
                        // A document with no resources never enters this loop, so neither resource
                        // code can be added for it.
                        for (int k = 0; k < resList.size(); k++)
                        {
                            // chkUniqueLabel is given the resource and its whole document. A
                            // result of 1 adds frta_resource_1, with the resource's label and line
                            // number as the detail.
                            if (resourcesValidator.chkUniqueLabel((Resources)resList.@get(k), (LinkbaseDocument)this.arrLinkBaseDocument.@get(i)) == 1)
                            {
                                ErrorModel.addErrorCode("frta_resource_1", arrError, 
                                    (((Resources)resList.@get(k)).getLabel() + "!!" +
                                    ((Resources)resList.@get(k)).getLinenumber())
                                    );
                            }
                            if (resList.size() > 0 && resourcesValidator.chkFRTALang((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)) == 1)
                            {
                                ErrorModel.addErrorCode("frta_resource_2", arrError, " ");
                            }
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        [LineNumberTable(new byte[]
        {
            159, 181, 42, 229, 61
        })]
        static FRTAValidator()
        {
            // A logger keyed on this class, created once when the type is first used.
            FRTAValidatorlogger = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.process.FRTAValidator>.Value);
        }

        [LineNumberTable(new byte[]
		{
			9, 104, 103, 116, 108, 108, 118, 116
		})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FRTAValidator(LocalDAO localDAO)
        {
            // The DAO is stored first. The document lists and the FRTA map are then fetched once,
            // and the check methods use these fields without asking the DAO for them again.
            this.localDAO = localDAO;
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering constructor method of FRTAValidator.");
            this.arrSchemaDocument = localDAO.getArrSchemaDocument();
            this.arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
            // addErrorType receives the "FRTA" key and the DAO's error detail, and its result is
            // the map that every check writes into.
            this.localErrorDetail = ErrorModel.addErrorType("FRTA", localDAO.getErrorDetail());
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting constructor method of FRTAValidator.");
        }

        [LineNumberTable(new byte[]
		{
			22, 116, 127, 11, 134, 108, 127, 11, 148
		})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void run()
        {
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering Run method of FRTAValidator.");
            // Start and end times are printed to standard output in whole seconds, because the
            // milliseconds are divided by 1000 with integer division; for example, 12,345 ms
            // prints 12.
            java.lang.System.@out.println("FRTA Validation start: " + java.lang.System.currentTimeMillis() / 1000L);
            this.startValidation();
            // The flag is set after startValidation returns, so it marks that the FRTA pass has
            // ended, not that the pass found no errors.
            this.localDAO.setFrta(true);
            java.lang.System.@out.println("FRTA Validation end: " + java.lang.System.currentTimeMillis() / 1000L);
            FRTAValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting Run method of FRTAValidator.");
        }
    }
}
