using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using java.lang;
using java.util;

#if ikvm
using StringReader = java.io.StringReader;
using StringWriter = java.io.StringWriter;
#else
using StringReader = System.IO.StringReader;
using StringWriter = System.IO.StringWriter;
#endif

namespace com.brarozo.xbrl.validator.dao
{
	//Referred Schema Object
	[Serializable]
	public class SchemaDocument : java.lang.Object, java.io.Serializable.__Interface {

		private string fileName = "";
		private java.util.List arrAddInfo = new java.util.ArrayList();
		private java.util.List arrlinkBaseRef = new java.util.ArrayList();
		private java.util.List arrImport = new java.util.ArrayList();
		private java.util.List arrXsdElement = new java.util.ArrayList();
		private java.util.List arrRoleType = new java.util.ArrayList();
		private java.util.List arrComplexType = new java.util.ArrayList();
		private java.util.List arrArcRoleType = new java.util.ArrayList();

		private bool redefineFlag = false;
		private bool includeFlag = false;
		private bool inInvalidElement = false;
		private java.util.List embedded_list = new java.util.ArrayList();
		private bool baseAttribute = false;
		private bool jx = false;
		private RootXsd rootObj;

		private bool flag = false;

		private java.util.HashMap orderMap;

		private string str_cal;
        private string str_def;
        private string str_pre;
        private string str_lab;
        private string str_ref;

		private const long serialVersionUID = 2709018805151127295L;

		public SchemaDocument(string fileName)
		{

			this.fileName = fileName;

		}

		public override string toString()
		{

			return fileName;

		}

		public virtual bool isFlag()
		{
			return flag;
		}
		public SchemaDocument()
		{
		}
		public virtual java.util.List getEmbedded_list()
		{
			return embedded_list;
		}

		public virtual java.util.List getArrRoleType()
		{
			return arrRoleType;
		}

        public virtual java.util.List getArrArcRoleType()
        {
            return arrArcRoleType;
        }

		public virtual string getFileName()
		{
			return fileName;
		}

		public virtual java.util.List getArrXsdElement()
		{
			return arrXsdElement;
		}

		public virtual RootXsd getRootObj() {
			return rootObj;

		}

		public virtual java.util.List getArrComplexType()
		{
			return arrComplexType;
		}

		public virtual void setFileName(string fileName)
		{
			this.fileName = fileName;
		}

		public virtual void setRootObj(RootXsd rootObj)
		{
			this.rootObj = rootObj;

		}

		public virtual java.util.List getArrAddInfo()
		{
			return arrAddInfo;
		}

		public virtual void setArrAddInfo(java.util.List arrAddInfo)
		{
			this.arrAddInfo = arrAddInfo;
		}

		public virtual java.util.List getArrlinkBaseRef()
		{
			return arrlinkBaseRef;
		}

		public virtual void setArrlinkBaseRef(java.util.List arrlinkBaseRef)
		{
			this.arrlinkBaseRef = arrlinkBaseRef;
		}

		public virtual java.util.List getArrImport()
		{
			return arrImport;
		}

		public virtual void setArrImport(java.util.List arrImport)
		{
			this.arrImport = arrImport;
		}

		public virtual void setArrXsdElement(java.util.List arrXsdElement)
		{
			this.arrXsdElement = arrXsdElement;
		}

		public virtual void setArrRoleType(java.util.List arrRoleType)
		{
			this.arrRoleType = arrRoleType;
		}

		public virtual void setArrComplexType(java.util.List arrComplexType)
		{
			this.arrComplexType = arrComplexType;
		}

        public virtual void setArrArcRoleType(java.util.List arrArcRoleType)
        {
            this.arrArcRoleType = arrArcRoleType;
        }



		public static long getSerialVersionUID()
		{
			return serialVersionUID;
		}


		public virtual void setFlag(bool flag)
		{
			this.flag = flag;
			if (flag == true)
			{
                SharedDAO.getSharedHash().put(fileName, this);

			}

		}

		public virtual java.util.HashMap getOrderMap()
		{
			return orderMap;
		}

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

			return jx;
		}

		public virtual void setRoot(bool isRoot)
		{

			jx = isRoot;
		}

		public override bool equals(object o)
		{
			if (o is com.brarozo.xbrl.validator.dao.SchemaDocument && ((com.brarozo.xbrl.validator.dao.SchemaDocument)o).getFileName().Equals(getFileName())) return true;
			return false;
		}
	}
}
