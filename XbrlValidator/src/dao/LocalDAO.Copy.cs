using System;
using java.util;
using java.lang;

#if ikvm
using StringReader = java.io.StringReader;
#else
using StringReader = System.IO.StringReader;
#endif

namespace com.brarozo.xbrl.validator.dao
{

	//Local Dao
	public class LocalDAO : java.lang.Object
	{
		private Hashtable errorDetail = new Hashtable();

		private ArrayList arrDocNotFound = new ArrayList();

		private string FILEPATH = "NULL";
		private bool CHKUSGAAP = false;
		private bool CHKXBRL = false;
		private bool CHKFRIS = false;
		private bool CHKFRTA = false;
		private bool CHKDIMENSION = false;
		private bool IMPORT = false;

		/// <summary>
		/// boolean flags to check xbrl </summary>
		private bool xbrl = false;
		private bool frta = false;
		private bool fris = false;
		private bool dimension = false;
		private bool edgar = false;
		private bool instance = false;
		private bool ixbrl = false;

		public Hashtable targetNamespaceHashtable = new Hashtable();

		public int errorCount = 0;

		public int warningCount = 0;


		private List arrSchemaDocument = new ArrayList();

		private List arrLinkbaseDocument = new ArrayList();

		private InstanceDocument instanceDocument;

		public virtual java.util.List getArrSchemaDocument()
		{
			return arrSchemaDocument;
		}

		public virtual java.util.List getArrLinkbaseDocument()
		{
			return arrLinkbaseDocument;
		}

		public virtual InstanceDocument getInstanceDocument()
		{
			return instanceDocument;
		}

		public virtual bool isCHKUSGAAP()
		{
			return CHKUSGAAP;
		}

		public virtual string getFILEPATH()
		{
			return FILEPATH;
		}

		public virtual bool isIMPORT()
		{
			return IMPORT;
		}

		public LocalDAO() {
			
            errorDetail = new Hashtable();
            arrDocNotFound = new ArrayList();
            FILEPATH = "NULL";
            CHKUSGAAP = false;
            CHKXBRL = false;
            CHKFRIS = false;
            CHKFRTA = false;
            CHKDIMENSION = false;
            IMPORT = false;
            this.xbrl = false;
            frta = false;
            fris = false;
            dimension = false;
            edgar = false;
            instance = false;
            ixbrl = false;
            targetNamespaceHashtable = new Hashtable();
            errorCount = 0;
            warningCount = 0;
            arrSchemaDocument = new ArrayList();
            arrLinkbaseDocument = new ArrayList();
      
        
        }
		//boolean flags to check xbrl
		///	 <returns> xbrl </returns>

		public virtual bool isXbrl()
		{
			return this.xbrl;
		}

		public virtual bool isFrta()
		{
			return frta;

		}

		public virtual bool isFris()
		{
			return fris;
		}

		public virtual bool isDimension()
		{
			return dimension;
		}

		public virtual bool isEdgar()
		{
			return edgar;
		}

		///	 <param name="xbrl">	Entity </param>
		public virtual void setXbrl(bool xbrl)
		{
			this.xbrl = xbrl;
		}

		///	 <seealso> setFrta </seealso>
		///	 <param name="frta">	Entity </param>
		public virtual void setFrta(bool frta)
		{
			this.frta = frta;
		}

		///	 <seealso> setFris </seealso>
		///	 <param name="fris">	Entity </param>
		public virtual void setFris(bool fris)
		{
			this.fris = fris;
		}

		///	 <seealso> setDimension </seealso>
		///	 <param name="dimension">	Entity </param>
		public virtual void setDimension(bool dimension)
		{
			this.dimension = dimension;
		}

		///	 <seealso> setEdgar </seealso>
		///	 <param name="edgar">	Entity </param>
		public virtual void setEdgar(bool edgar)
		{
			this.edgar = edgar;
		}


		public virtual void setArrSchemaDocument(List arrSchemaDocument)
		{
			this.arrSchemaDocument = arrSchemaDocument;
		}

		public virtual void setArrLinkbaseDocument(List arrLinkbaseDocument)
		{
			this.arrLinkbaseDocument = arrLinkbaseDocument;
		}

		public virtual void setInstanceDocument(InstanceDocument instanceDocument)
		{
			this.instanceDocument = instanceDocument;
		}

        public virtual void clearDocs()
        {
            instanceDocument = null;
            arrLinkbaseDocument.clear();
            arrLinkbaseDocument = null;
            arrSchemaDocument.clear();
            arrSchemaDocument = null;
        }

        public virtual void clearErrors()
        {
            errorDetail.clear();
            errorDetail = null;
        }

		///	@return errorDetail
		public virtual Hashtable getErrorDetail()
		{
			return errorDetail;

		}


		///	@param  (set)  errorDetail
		public virtual void setErrorDetail(Hashtable errorDetail)
		{

			this.errorDetail = errorDetail;

		}

		///	@return arrDocNotFound
		public virtual ArrayList getArrDocNotFound()
		{
			return arrDocNotFound;
		}

		///	@param  (set)  arrDocNotFound
		public virtual void setArrDocNotFound(ArrayList arrDocNotFound)
		{
			this.arrDocNotFound = arrDocNotFound;
		}

		public virtual void setFILEPATH(string filepath)
		{
			this.FILEPATH = filepath;
		}

		public virtual void setIMPORT(bool import1)
		{
			this.IMPORT = import1;
		}

		public virtual void setCHKUSGAAP(bool cHKUSGAAP)
		{
			this.CHKUSGAAP = cHKUSGAAP;
		}

		public virtual bool isCHKXBRL()
		{
			return CHKXBRL;
		}

		public virtual void setCHKXBRL(bool cHKXBRL)
		{
			this.CHKXBRL = cHKXBRL;
		}

		public virtual bool isCHKFRIS()
		{
			return CHKFRIS;
		}

		public virtual void setCHKFRIS(bool cHKFRIS)
		{
			this.CHKFRIS = cHKFRIS;
		}

		public virtual bool isCHKFRTA()
		{
			return CHKFRTA;
		}

		public virtual void setCHKFRTA(bool cHKFRTA)
		{
			this.CHKFRTA = cHKFRTA;
		}

		public virtual bool isCHKDIMENSION()
		{
			return CHKDIMENSION;
		}

		public virtual void setCHKDIMENSION(bool cHKDIMENSION)
		{
			this.CHKDIMENSION = cHKDIMENSION;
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

		public virtual bool isIxbrl()
		{
			return ixbrl;
		}

		public virtual void setIxbrl(bool ixbrl)
		{
			this.ixbrl = ixbrl;
		}
	}
}
