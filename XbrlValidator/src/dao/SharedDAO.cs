/*
 * Process-wide static store for state shared across validation: language details, a general
 * hashtable, item types, currency codes, taxonomy details, href, namespace and arcrole lists,
 * label linkbase documents and two maps. Getters return the live collections, so callers fill them
 * in place, and setters replace them wholesale. clear() empties and then nulls only the first
 * five, while the remaining lists and maps keep their contents. The error-category and error-type
 * strings are public, mutable statics.
 */
using java.util;

namespace com.brarozo.xbrl.validator.dao
{
	public class SharedDAO : object
	{
		private static HashMap langDetail = new HashMap();
		private static Hashtable sharedHash = new Hashtable();
		private static Set itemType = new HashSet();
		private static List arrCurrencyCode = new ArrayList();
		/// <summary>
		/// Unlike the other collections this starts null, so getTaxonomiesDetail returns null until
		/// setTaxonomiesDetail is called.
		/// </summary>
		private static List taxonomiesDetail = null;
		private static List HrefList = new ArrayList();
		private static List nameSpaceList = new ArrayList();
		private static List arcroleList = new ArrayList();
		private static List labelLinkbaseDocuments = new ArrayList();
		private static HashMap finalMap = new HashMap();
		private static HashMap dimensionKeyMap = new HashMap();
		/// <summary>
		/// Category labels for reported errors. Being non-readonly statics, any assignment changes
		/// them for every caller.
		/// </summary>
		public static string dimErrorCode = "Dimension";
		public static string FRISErrorCode = "FRIS";
		public static string FRTAErrorCode = "FRTA";
		public static string XBRLErrorCode = "XBRL";
		public static string USGAAPErrorCode = "USGAAP";
		/// <summary>
		/// ErrorType and ErrorType1 label severity: "Error" versus "Warning".
		/// </summary>
		public static string ErrorType = "Error";
		public static string ErrorType1 = "Warning";
		/// <summary>
		/// Both paths stay null until their setters run.
		/// </summary>
		private static string APPPATH;
		private static string ERRORPATH;



		public static List getTaxonomiesDetail()
		{

			return taxonomiesDetail;
		}

		public static List getArrCurrencyCode()
		{

			return arrCurrencyCode;
		}

		public static Set getItemType()
		{

			return itemType;
		}

		public static Hashtable getSharedHash()
		{

			return sharedHash;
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


		public static void setSharedHash(Hashtable sharedHash)
		{
			SharedDAO.sharedHash = sharedHash;
		}

		public static HashMap getLangDetail()
		{
			return langDetail;
		}

		public static void setLangDetail(HashMap langDetail)
		{
			SharedDAO.langDetail = langDetail;
		}

		public static void setItemType(Set itemType)
		{
			SharedDAO.itemType = itemType;
		}

		public static void setArrCurrencyCode(List arrCurrencyCode)
		{
			SharedDAO.arrCurrencyCode = arrCurrencyCode;
		}

		public static void setTaxonomiesDetail(List taxonomiesDetail)
		{
			SharedDAO.taxonomiesDetail = taxonomiesDetail;
		}

		/// <summary>
		/// Each collection is emptied before its field is nulled, so any reference obtained earlier
		/// from a getter also sees an empty collection. After this call those five fields are null,
		/// and another clear() or any use of them needs the setters to assign new collections
		/// first.
		/// </summary>
		public static void clear()
		{
			langDetail.clear();
			sharedHash.clear();
			itemType.clear();
			arrCurrencyCode.clear();
			// Guarded because this field may never have been set, whereas the other four are
			// assumed non-null here.
			if (taxonomiesDetail != null)
			{
				taxonomiesDetail.clear();
			}
			langDetail = null;
			sharedHash = null;
			itemType = null;
			arrCurrencyCode = null;
			taxonomiesDetail = null;
		}

		public static List getHrefList()
		{
			return HrefList;
		}

		public static void setHrefList(List hrefList)
		{
			SharedDAO.HrefList = hrefList;
		}

		public static List getNameSpaceList()
		{
			return nameSpaceList;
		}

		public static void setNameSpaceList(List nameSpaceList)
		{
			SharedDAO.nameSpaceList = nameSpaceList;
		}

		public static List getArcroleList()
		{
			return arcroleList;
		}

		public static void setArcroleList(List arcroleList)
		{
			SharedDAO.arcroleList = arcroleList;
		}

		/// <summary>
		/// There is no setter, so contents change only through the returned list, and clear()
		/// leaves it untouched.
		/// </summary>
		public static List getLabelLinkbaseDocuments()
		{
			return labelLinkbaseDocuments;
		}

		/// <summary>
		/// Like getDimensionKeyMap below, this has no setter and is not reset by clear(), so
		/// entries persist for the process lifetime unless callers remove them.
		/// </summary>
		public static HashMap getFinalMap()
		{
			return finalMap;
		}

		public static HashMap getDimensionKeyMap()
		{
			return dimensionKeyMap;
		}
	}
}
