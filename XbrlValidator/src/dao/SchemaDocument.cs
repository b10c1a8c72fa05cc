/*
 * Gathers what is known about one schema document: its file name, lists of includes, imports,
 * linkbase references, elements, role types, arc-role types and complex types, a set of boolean
 * markers and five string slots. Both constructors allocate every list empty and set every marker
 * false except rv, which starts true. The object's identity is its file name: equals compares it
 * case-insensitively, toString returns it, and setFlag(true) registers the object under it in the
 * map from SharedDAO.getSharedHash(). Setters store the caller's list references directly, and
 * getters return the live lists.
 */
using System;
using System.Runtime.Serialization;
using com.brarozo.xbrl.validator;
using IKVM.Attributes;
namespace com.brarozo.xbrl.validator.dao
{
	[Implements(new string[] {
"java.io.Serializable"})]
	[Serializable]
	public class SchemaDocument : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		// Like every list here, it starts empty; a caller that adds to the list from
		// getIncludeElementList changes this document.
		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Include;>;")]
		private java.util.List includeElementList;

		// Null until setPrefix, because neither constructor assigns it.
		private string prefix;

		// rv backs isXSDDocument and setXSDDocument, and it is the only marker that both
		// constructors set true.
		private bool rv;

		private bool rw;

		private bool rx;

		private bool ry;

		private bool rz;

		private bool isinvalidSchemaElement;

		// sa backs isFormAttribute and setFormAttribute.
		private bool sa;

		private bool inavlidSchemaFlag;

		private string fileName;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private java.util.List arrAddInfo;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkBaseRef;>;")]
		private java.util.List arrlinkBaseRef;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Import;>;")]
		private java.util.List arrImport;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/XsdElement;>;")]
		private java.util.List arrXsdElement;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/RoleType;>;")]
		private java.util.List arrRoleType;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ComplexType;>;")]
		private java.util.List arrComplexType;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ArcRoleType;>;")]
		private java.util.List arrArcRoleType;

		private bool redefineFlag;

		private bool includeFlag;

		// Read through isInInvalidElement but written through setIsInvalidElement; the accessor
		// names differ.
		private bool inInvalidElement;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private java.util.List embedded_list;

		private bool baseAttribute;

		// se backs isRoot and setRoot.
		private bool se;

		// Null until setRootObj; neither constructor creates a RootXsd.
		private RootXsd rootObj;

		// Defaults to false and changes only through setFlag, which also handles registration in
		// the shared map.
		private bool flag;

		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		private java.util.HashMap orderMap;

		// The five str_ fields stay null until their setters run.
		private string str_cal;

		private string str_def;

		private string str_pre;

		private string str_lab;

		private string str_ref;

		// getSerialVersionUID returns the same literal, so a change here must also be made there.
		private const long serialVersionUID = 2709018805151127295L;

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/RoleType;>;")]
		public virtual java.util.List getArrRoleType()
		{
			return arrRoleType;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ArcRoleType;>;")]
		public virtual java.util.List getArrArcRoleType()
		{
			return arrArcRoleType;
		}

		public virtual RootXsd getRootObj()
		{
			return rootObj;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkBaseRef;>;")]
		public virtual java.util.List getArrlinkBaseRef()
		{
			return arrlinkBaseRef;
		}

		// fileName is set to "" first and to the argument last. Passing null therefore leaves it
		// null, whereas the no-argument constructor leaves it as "".
		public SchemaDocument(string fileName)
		{
			this.fileName = "";
			arrAddInfo = new java.util.ArrayList();
			arrlinkBaseRef = new java.util.ArrayList();
			arrImport = new java.util.ArrayList();
			arrXsdElement = new java.util.ArrayList();
			arrRoleType = new java.util.ArrayList();
			arrComplexType = new java.util.ArrayList();
			arrArcRoleType = new java.util.ArrayList();
			includeElementList = new java.util.ArrayList();
			redefineFlag = false;
			includeFlag = false;
			inInvalidElement = false;
			embedded_list = new java.util.ArrayList();
			baseAttribute = false;
			se = false;
			inavlidSchemaFlag = false;
			sa = false;
			isinvalidSchemaElement = false;
			rw = false;
			rv = true;
			rx = false;
			ry = false;
			rz = false;
			this.fileName = fileName;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/XsdElement;>;")]
		public virtual java.util.List getArrXsdElement()
		{
			return arrXsdElement;
		}

		// fileName stays "" until setFileName is called, so two documents built this way compare
		// equal until each gets a name.
		public SchemaDocument()
		{
			fileName = "";
			arrAddInfo = new java.util.ArrayList();
			arrlinkBaseRef = new java.util.ArrayList();
			arrImport = new java.util.ArrayList();
			arrXsdElement = new java.util.ArrayList();
			arrRoleType = new java.util.ArrayList();
			arrComplexType = new java.util.ArrayList();
			arrArcRoleType = new java.util.ArrayList();
			includeElementList = new java.util.ArrayList();
			redefineFlag = false;
			includeFlag = false;
			inInvalidElement = false;
			embedded_list = new java.util.ArrayList();
			baseAttribute = false;
			se = false;
			inavlidSchemaFlag = false;
			sa = false;
			isinvalidSchemaElement = false;
			rw = false;
			rv = true;
			rx = false;
			ry = false;
			rz = false;
		}

		public virtual void setFileName(string fileName)
		{
			this.fileName = fileName;
		}

		// Returns only the file name, so two documents with the same name print identically.
		public override string toString()
		{
			return this.fileName;
		}

		public virtual string getFileName()
		{
			return fileName;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Import;>;")]
		public virtual java.util.List getArrImport()
		{
			return arrImport;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ComplexType;>;")]
		public virtual java.util.List getArrComplexType()
		{
			return arrComplexType;
		}

		public virtual bool isFlag()
		{
			return flag;
		}

		public virtual bool isFormAttribute()
		{
			return sa;
		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual java.util.List getEmbedded_list()
		{
			return embedded_list;
		}

		public virtual bool isXSDDocument()
		{
			return rv;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Include;>;")]
		public virtual java.util.List getIncludeElementList()
		{
			return includeElementList;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Include;>;)V")]
		public virtual void setIncludeElementList(java.util.List includeElementList)
		{
			this.includeElementList = includeElementList;
		}

		public virtual string getPrefix()
		{
			return prefix;
		}

		public virtual void setPrefix(string prefix)
		{
			this.prefix = prefix;
		}

		public virtual void setXSDDocument(bool isXSDDocument)
		{
			rv = isXSDDocument;
		}

		public virtual bool isItemTuple()
		{
			return rw;
		}

		public virtual void setItemTuple(bool isItemTuple)
		{
			rw = isItemTuple;
		}

		public virtual bool isPart()
		{
			return rx;
		}

		public virtual void setPart(bool isPart)
		{
			rx = isPart;
		}

		public virtual bool isRoleType()
		{
			return ry;
		}

		public virtual void setRoleType(bool isRoleType)
		{
			ry = isRoleType;
		}

		public virtual bool isArcRoleType()
		{
			return rz;
		}

		public virtual void setArcRoleType(bool isArcRoleType)
		{
			rz = isArcRoleType;
		}

		public virtual bool isIsinvalidSchemaElement()
		{
			return isinvalidSchemaElement;
		}

		public virtual void setIsinvalidSchemaElement(bool isinvalidSchemaElement)
		{
			this.isinvalidSchemaElement = isinvalidSchemaElement;
		}

		public virtual void setFormAttribute(bool isFormAttribute)
		{
			sa = isFormAttribute;
		}

		public virtual bool isInavlidSchemaFlag()
		{
			return inavlidSchemaFlag;
		}

		public virtual void setInavlidSchemaFlag(bool inavlidSchemaFlag)
		{
			this.inavlidSchemaFlag = inavlidSchemaFlag;
		}

		public virtual void setRootObj(RootXsd rootObj)
		{
			this.rootObj = rootObj;
		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual java.util.List getArrAddInfo()
		{
			return arrAddInfo;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setArrAddInfo(java.util.List arrAddInfo)
		{
			this.arrAddInfo = arrAddInfo;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkBaseRef;>;)V")]
		public virtual void setArrlinkBaseRef(java.util.List arrlinkBaseRef)
		{
			this.arrlinkBaseRef = arrlinkBaseRef;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Import;>;)V")]
		public virtual void setArrImport(java.util.List arrImport)
		{
			this.arrImport = arrImport;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/XsdElement;>;)V")]
		public virtual void setArrXsdElement(java.util.List arrXsdElement)
		{
			this.arrXsdElement = arrXsdElement;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/RoleType;>;)V")]
		public virtual void setArrRoleType(java.util.List arrRoleType)
		{
			this.arrRoleType = arrRoleType;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ComplexType;>;)V")]
		public virtual void setArrComplexType(java.util.List arrComplexType)
		{
			this.arrComplexType = arrComplexType;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ArcRoleType;>;)V")]
		public virtual void setArrArcRoleType(java.util.List arrArcRoleType)
		{
			this.arrArcRoleType = arrArcRoleType;
		}

		public static long getSerialVersionUID()
		{
			return 2709018805151127295L;
		}

		// The boolean makes a round trip through an int without changing meaning. On true, the
		// document is put into the shared map under its current fileName. Call setFileName first:
		// a later rename does not move the entry. setFlag(false) only clears the field and leaves
		// any earlier entry in place.
		public virtual void setFlag(bool flag)
		{
			int num = (flag ? 1 : 0);
			this.flag = num != 0;
			if (num != 0)
			{
				SharedDAO.getSharedHash().put(fileName, this);
			}
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		public virtual java.util.HashMap getOrderMap()
		{
			return orderMap;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;)V")]
		public virtual void setOrderMap(java.util.HashMap orderMap)
		{
			this.orderMap = orderMap;
		}

		public virtual bool isRedefineFlag()
		{
			return redefineFlag;
		}

		public virtual void setRedefineFlag(bool redefineFlag)
		{
			this.redefineFlag = redefineFlag;
		}

		public virtual bool isIncludeFlag()
		{
			return includeFlag;
		}

		public virtual void setIncludeFlag(bool includeFlag)
		{
			this.includeFlag = includeFlag;
		}

		public virtual string getStr_cal()
		{
			return str_cal;
		}

		public virtual void setStr_cal(string str_cal)
		{
			this.str_cal = str_cal;
		}

		public virtual string getStr_def()
		{
			return str_def;
		}

		public virtual void setStr_def(string str_def)
		{
			this.str_def = str_def;
		}

		public virtual string getStr_pre()
		{
			return str_pre;
		}

		public virtual void setStr_pre(string str_pre)
		{
			this.str_pre = str_pre;
		}

		public virtual string getStr_lab()
		{
			return str_lab;
		}

		public virtual void setStr_lab(string str_lab)
		{
			this.str_lab = str_lab;
		}

		public virtual string getStr_ref()
		{
			return str_ref;
		}

		public virtual void setStr_ref(string str_ref)
		{
			this.str_ref = str_ref;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setEmbedded_list(java.util.List embedded_list)
		{
			this.embedded_list = embedded_list;
		}

		public virtual bool isBaseAttribute()
		{
			return baseAttribute;
		}

		public virtual void setBaseAttribute(bool baseAttribute)
		{
			this.baseAttribute = baseAttribute;
		}

		public virtual bool isInInvalidElement()
		{
			return inInvalidElement;
		}

		public virtual void setIsInvalidElement(bool inInvalidElement)
		{
			this.inInvalidElement = inInvalidElement;
		}

		public virtual bool isRoot()
		{
			return se;
		}

		public virtual void setRoot(bool isRoot)
		{
			se = isRoot;
		}

		// Matches on file name without regard to case: "Base.xsd" equals "base.xsd". Lists and
		// markers are not compared. Any object that is not a SchemaDocument, including null, gives
		// false.
		public override bool equals(object o)
		{
			if (o is SchemaDocument && java.lang.String.instancehelper_equalsIgnoreCase(((SchemaDocument)o).getFileName(), getFileName()))
			{
				return true;
			}
			return false;
		}

		public static implicit operator java.io.Serializable(SchemaDocument document)
		{
			java.io.Serializable result = default(java.io.Serializable);
			result.__ref = document;
			return result;
		}

		// Hands the whole object, including every list and the element objects those lists hold,
		// to the IKVM writer.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		// Deserialization path: fields come from the IKVM reader, so none of the constructor
		// defaults, including rv = true, are applied here.
		[HideFromJava]
		protected SchemaDocument(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
