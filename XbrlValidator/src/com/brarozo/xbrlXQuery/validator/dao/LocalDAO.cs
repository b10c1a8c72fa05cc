/*
 * Holds the settings and results of one validation run, each reached through a plain get/set pair:
 * a file path, flags that pick which checks run (the CHK and IMPORT flags), flags that describe
 * the document being checked, a Saxon XQuery expression, an error-detail table, a map of document
 * paths, a list of documents not found, and error and warning counters. Setters store the
 * reference they are given, so callers and this object then share the same table, map or list. The
 * static targetNamespaceHashtable is shared by every instance and is created once, in the static
 * constructor.
 */
using IKVM.Attributes;
using java.util;
using net.sf.saxon.xqj;

namespace com.brarozo.xbrlXQuery.validator.dao
{
	public class LocalDAO : java.lang.Object
	{
		/// <summary>
		/// The Signature attribute records the Java generic type of this raw table (string keys,
		/// Boolean values). Being static, any entry one validation adds is still seen by every
		/// other instance.
		/// </summary>
		[Signature("Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Boolean;>;")]
		public static Hashtable targetNamespaceHashtable;

		/// <summary>
		/// Maps a string key to an arbitrary object; clearErrors and setErrorDetail replace this
		/// reference.
		/// </summary>
		[Signature("Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;")]
		private Hashtable errorDetail = new Hashtable();

		/// <summary>
		/// Maps a string key to a list of path strings.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/util/ArrayList<Ljava/lang/String;>;>;")]
		private HashMap allDocsPath = new HashMap();

		/// <summary>
		/// Defaults to the four-letter text "NULL", not a null reference, until setFILEPATH is
		/// called.
		/// </summary>
		private string FILEPATH = "NULL";

		/// <summary>
		/// getExpr returns null until setExpr has stored an expression.
		/// </summary>
		private SaxonXQExpression expr = null;

		/// <summary>
		/// All six check flags start false.
		/// </summary>
		private bool CHKUSGAAP = false, CHKXBRL = false, CHKFRIS = false, CHKFRTA = false, CHKDIMENSION = false, IMPORT = false;

		private bool xbrl = false;

		private bool frta = false;

		private bool fris = false;

		private bool dimension = false;

		private bool edgar = false;

		private bool ixbrl = false;

		private bool instance = false;

		[Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
		private ArrayList arrDocNotFound = new ArrayList();

		/// <summary>
		/// Public, so it can be changed directly as well as through setErrorCount.
		/// </summary>
		public int errorCount = 0;

		public int warningCount = 0;

		static LocalDAO()
		{
			targetNamespaceHashtable = new Hashtable();
		}

		public virtual SaxonXQExpression getExpr()
		{
			return expr;
		}

		public virtual void setExpr(SaxonXQExpression expr)
		{
			this.expr = expr;
		}

		public virtual bool isXbrl()
		{
			return this.xbrl;
		}

		public virtual void setXbrl(bool xbrl)
		{
			this.xbrl = xbrl;
		}

		public virtual bool isFrta()
		{
			return frta;
		}

		public virtual void setFrta(bool frta)
		{
			this.frta = frta;
		}

		public virtual bool isFris()
		{
			return fris;
		}

		public virtual void setFris(bool fris)
		{
			this.fris = fris;
		}

		public virtual bool isDimension()
		{
			return dimension;
		}

		public virtual void setDimension(bool dimension)
		{
			this.dimension = dimension;
		}

		public virtual bool isEdgar()
		{
			return edgar;
		}

		public virtual void setEdgar(bool edgar)
		{
			this.edgar = edgar;
		}

		/// <summary>
		/// errorCount and warningCount are left unchanged here.
		/// </summary>
		public virtual void clearErrors()
		{
			errorDetail.clear();
			// Clearing empties the table object itself, so anyone holding it from getErrorDetail
			// sees it emptied; afterwards getErrorDetail returns a fresh empty table until
			// setErrorDetail supplies another.
			errorDetail = new Hashtable();
		}

		[Signature("()Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;")]
		public virtual Hashtable getErrorDetail()
		{
			return errorDetail;
		}

		[Signature("(Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		public virtual void setErrorDetail(Hashtable errorDetail)
		{
			this.errorDetail = errorDetail;
		}

		public virtual string getFILEPATH()
		{
			return FILEPATH;
		}

		public virtual void setFILEPATH(string filepath)
		{
			FILEPATH = filepath;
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

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/util/ArrayList<Ljava/lang/String;>;>;")]
		public virtual HashMap getAllDocsPath()
		{
			return allDocsPath;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/util/ArrayList<Ljava/lang/String;>;>;)V")]
		public virtual void setAllDocsPath(HashMap allDocsPath)
		{
			this.allDocsPath = allDocsPath;
		}

		public virtual bool isCHKUSGAAP()
		{
			return CHKUSGAAP;
		}

		public virtual void setCHKUSGAAP(bool cHKUSGAAP)
		{
			CHKUSGAAP = cHKUSGAAP;
		}

		public virtual bool isCHKXBRL()
		{
			return CHKXBRL;
		}

		public virtual void setCHKXBRL(bool cHKXBRL)
		{
			CHKXBRL = cHKXBRL;
		}

		public virtual bool isCHKFRIS()
		{
			return CHKFRIS;
		}

		public virtual void setCHKFRIS(bool cHKFRIS)
		{
			CHKFRIS = cHKFRIS;
		}

		public virtual bool isCHKFRTA()
		{
			return CHKFRTA;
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

		public virtual bool isIMPORT()
		{
			return IMPORT;
		}

		public virtual void setIMPORT(bool iMPORT)
		{
			IMPORT = iMPORT;
		}

		[Signature("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
		public virtual ArrayList getArrDocNotFound()
		{
			return arrDocNotFound;
		}

		[Signature("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
		public virtual void setArrDocNotFound(ArrayList arrDocNotFound)
		{
			this.arrDocNotFound = arrDocNotFound;
		}
	}
}
