/*
 * Keeps process-wide validator state in static fields: two path strings, a string-to-string map, a
 * string-to-object table, a string set, three string lists and fixed labels for error categories
 * and severities. The static constructor creates the empty collections and sets the labels.
 * Getters hand out the live collection objects, so anything one caller adds is seen by every other
 * caller. Setters swap the reference for all later getter calls. clear() resets four of the
 * collections; the two path strings and the href and namespace lists survive it.
 */
using System.Collections.Generic;

namespace com.brarozo.xbrlXQuery.validator.dao
{
    public class SharedDAO : global::java.lang.Object
    {
        /// <summary>
        /// Null until setAPPPATH is called; nothing in this class gives it another value.
        /// </summary>
        private static string APPPATH;

        private static string ERRORPATH = null;

        /// <summary>
        /// setLangDetail and clear() replace this object rather than reuse it, so a reference taken
        /// earlier from a getter can go stale.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
            private static global::java.util.HashMap langDetail;

        /// <summary>
        /// Hashtable methods are synchronized, unlike those of the other collections held here.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;")]
            private static global::java.util.Hashtable sharedHash;

        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Set<Ljava/lang/String;>;")]
            private static global::java.util.Set itemType;

        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
            private static global::java.util.List arrCurrencyCode;

        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
            private static global::java.util.List HrefList;

        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
            private static global::java.util.List nameSpaceList;

        /// <summary>
        /// These labels are plain public static fields, not constants, so an assignment anywhere
        /// changes what every later reader sees.
        /// </summary>
        public static string dimErrorCode;

        public static string FRISErrorCode;

        public static string FRTAErrorCode;

        public static string XBRLErrorCode;

        public static string USGAAPErrorCode;

        public static string ErrorType;

        public static string ErrorType1;


        /// <summary>
        /// Runs once, before the first use of any static member, so the collection getters return
        /// non-null objects unless a setter has stored null.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 162, 170, 170, 175, 170, 106, 234, 82, 170, 170, 170, 170, 170, 170, 234, 12 })]
        static SharedDAO()
        {
            langDetail = new global::java.util.HashMap();
            sharedHash = new global::java.util.Hashtable();
            itemType = new global::java.util.HashSet();
            arrCurrencyCode = new global::java.util.ArrayList();
            HrefList = new global::java.util.ArrayList();
            nameSpaceList = new global::java.util.ArrayList();
            dimErrorCode = "Dimension";
            FRISErrorCode = "FRIS";
            FRTAErrorCode = "FRTA";
            XBRLErrorCode = "XBRL";
            USGAAPErrorCode = "USGAAP";
            ErrorType = "Error";
            ErrorType1 = "Warning";
        }

        /// <summary>
        /// Instances carry no state; every member is static, so all instances share the same data.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 27, 102 })]
        public SharedDAO()
            : base()
        {
        }

        public static string getAPPPATH()
        {
            return APPPATH;
        }

        public static void setAPPPATH(string apppath)
        {
            APPPATH = apppath;
        }

        public static string getERRORPATH()
        {
            return ERRORPATH;
        }

        public static void setERRORPATH(string errorpath)
        {
            ERRORPATH = errorpath;
        }

        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;")]
        public static global::java.util.Hashtable getSharedHash()
        {
            return sharedHash;
        }

        /// <summary>
        /// A null argument is stored as is, and a later clear() then fails with a
        /// NullPointerException when it empties this table; the same holds for the setters of
        /// langDetail, itemType and arrCurrencyCode.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public static void setSharedHash(global::java.util.Hashtable sharedHash)
        {
           SharedDAO.sharedHash = sharedHash;
        }

        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        public static global::java.util.HashMap getLangDetail()
        {
            return langDetail;
        }

        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        public static void setLangDetail(global::java.util.HashMap langDetail)
        {
            SharedDAO.langDetail = langDetail;
        }

        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/Set<Ljava/lang/String;>;")]
        public static global::java.util.Set getItemType()
        {
            return itemType;
        }

        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Set<Ljava/lang/String;>;)V")]
        public static void setItemType(global::java.util.Set itemType)
        {
            SharedDAO.itemType = itemType;
        }

        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public static global::java.util.List getArrCurrencyCode()
        {
            return arrCurrencyCode;
        }

        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public static void setArrCurrencyCode(global::java.util.List arrCurrencyCode)
        {
           SharedDAO.arrCurrencyCode = arrCurrencyCode;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 84, 106, 106, 106, 170, 102, 102, 102, 134 })]
        public static void clear()
        {
            // Emptying the old objects first means callers that kept a reference from a getter
            // also see them empty, but they keep the old object and miss anything added to the new
            // one.
            langDetail.clear();
            sharedHash.clear();
            itemType.clear();
            arrCurrencyCode.clear();
            // After this, the four getters return new empty collections, so a second clear also
            // works. HrefList and nameSpaceList are left as they are.
            langDetail = new global::java.util.HashMap();
            sharedHash = new global::java.util.Hashtable();
            itemType = new global::java.util.HashSet();
            arrCurrencyCode = new global::java.util.ArrayList();
        }

        /// <summary>
        /// clear() does not touch this list, so its entries persist across clears until setHrefList
        /// replaces it; getNameSpaceList behaves the same way.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public static global::java.util.List getHrefList()
        {
            return HrefList;
        }

        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public static void setHrefList(global::java.util.List hrefList)
        {
           SharedDAO. HrefList = hrefList;
        }

        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public static global::java.util.List getNameSpaceList()
        {
            return nameSpaceList;
        }

        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public static void setNameSpaceList(global::java.util.List nameSpaceList)
        {
            SharedDAO.nameSpaceList = nameSpaceList;
        }
    }
}
