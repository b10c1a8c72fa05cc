using System.Collections;
using System.Collections.Generic;

namespace com.brarozo.xbrl.validator.dao
{
	/// <summary>
	/// Static state shared by the whole process. Setters replace the stored collection reference
	/// rather than copying it.
	/// </summary>
	public class SharedDAO : object
	{
		private static IDictionary<string, string> langDetail = new Dictionary<string, string>();
		private static Hashtable sharedHash = new Hashtable();
		private static ISet<string> itemType = new HashSet<string>();
		private static IList<string> arrCurrencyCode = new List<string>();
		/// <summary>
		/// Stays null until setTaxonomiesDetail is called, so callers must check before they
		/// iterate.
		/// </summary>
		private static IList<TaxonomiesDetail> taxonomiesDetail = null;
		private static IList<string> HrefList = new List<string>();
		private static IList<string> nameSpaceList = new List<string>();
		public static string dimErrorCode = "Dimension";
		public static string FRISErrorCode = "FRIS";
		public static string FRTAErrorCode = "FRTA";
		public static string XBRLErrorCode = "XBRL";
		public static string USGAAPErrorCode = "USGAAP";
		public static string ErrorType = "Error";
		public static string ErrorType1 = "Warning";
		private static string APPPATH;
		private static string ERRORPATH;



		public static IList<TaxonomiesDetail> getTaxonomiesDetail()
		{

			return taxonomiesDetail;
		}

		public static IList<string> getArrCurrencyCode()
		{

			return arrCurrencyCode;
		}

		public static ISet<string> getItemType()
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

		public static IDictionary<string, string> getLangDetail()
		{
			return langDetail;
		}

		public static void setLangDetail(IDictionary<string, string> langDetail)
		{
			SharedDAO.langDetail = langDetail;
		}

		public static void setItemType(ISet<string> itemType)
		{
			SharedDAO.itemType = itemType;
		}

		public static void setArrCurrencyCode(IList<string> arrCurrencyCode)
		{
			SharedDAO.arrCurrencyCode = arrCurrencyCode;
		}

		public static void setTaxonomiesDetail(IList<TaxonomiesDetail> taxonomiesDetail)
		{
			SharedDAO.taxonomiesDetail = taxonomiesDetail;
		}

		/// <summary>
		/// After this call every collection except the href and namespace lists is null, so their
		/// getters return null until the matching setter runs again.
		/// </summary>
		public static void clear()
		{
			langDetail.Clear();
			// The contents are emptied before the fields are dropped, so a caller still holding a
			// returned reference sees an empty collection.
			sharedHash.Clear();
			itemType.Clear();
			arrCurrencyCode.Clear();
			// The taxonomy list starts null and has no default, unlike the other collections.
			if (taxonomiesDetail != null)
			{
				taxonomiesDetail.Clear();
			}
			langDetail = null;
			sharedHash = null;
			itemType = null;
			arrCurrencyCode = null;
			taxonomiesDetail = null;
		}

		public static IList<string> getHrefList()
		{
			return HrefList;
		}

		public static void setHrefList(IList<string> hrefList)
		{
			SharedDAO.HrefList = hrefList;
		}

		public static IList<string> getNameSpaceList()
		{
			return nameSpaceList;
		}

		public static void setNameSpaceList(IList<string> nameSpaceList)
		{
			SharedDAO.nameSpaceList = nameSpaceList;
		}
	}
}
