using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.brarozo.xbrl.validator.dao
{
	[Serializable]
	[Implements(new string[] {"java.io.Serializable"})]
	public class ComplexType : java.lang.Object, java.io.Serializable.__Interface
	{
		// Holds XsdElement items. It starts as an empty ArrayList, and setXsdElementlist can
		// replace it with any list, including null.
		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/XsdElement;>;")]
		private java.util.List xsdElementlist;

		private bool attributeFlag;

		private bool prohibitedattributeFlag;

		// Holds string values. Being a set, it keeps each value once, so adding a value already
		// present leaves it unchanged.
		[Signature("Ljava/util/HashSet<Ljava/lang/String;>;")]
		private java.util.HashSet valuesSet;

		private bool mixedAttrFlag;

		// Backs both complexAttrRefFlag overloads: the overload with no argument reads it and the
		// bool overload writes it.
		private bool tl;

		private bool extensionFlag;

		private string complexTypeName;

		private string complexAttrRefName;

		private string attribute;

		private string @base;

		// Stays 0 until setLinenumber is called, since the constructor never assigns it.
		private int linenumber;

		public virtual string getComplexTypeName()
		{
			return complexTypeName;
		}

		public virtual string getBase()
		{
			return @base;
		}

		public virtual bool isAttributeFlag()
		{
			return attributeFlag;
		}

		public virtual bool isProhibitedattributeFlag()
		{
			return prohibitedattributeFlag;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/XsdElement;>;")]
		public virtual java.util.List getXsdElementlist()
		{
			return xsdElementlist;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public ComplexType()
		{
			ComplexType complexType = this;
			xsdElementlist = new java.util.ArrayList();
			attributeFlag = false;
			prohibitedattributeFlag = false;
			complexType.valuesSet = new java.util.HashSet();
			mixedAttrFlag = false;
			tl = false;
			extensionFlag = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((complexTypeName == null) ? 0 : java.lang.String.instancehelper_hashCode(this.complexTypeName));
			return num;
		}

		[Signature("()Ljava/util/HashSet<Ljava/lang/String;>;")]
		public virtual java.util.HashSet getValuesSet()
		{
			return valuesSet;
		}

		[Signature("(Ljava/util/HashSet<Ljava/lang/String;>;)V")]
		public virtual void setValuesSet(java.util.HashSet valuesSet)
		{
			this.valuesSet = valuesSet;
		}

		public virtual bool isMixedAttrFlag()
		{
			return mixedAttrFlag;
		}

		public virtual void setMixedAttrFlag(bool mixedAttrFlag)
		{
			this.mixedAttrFlag = mixedAttrFlag != false;
		}

		public virtual string getComplexAttrRefName()
		{
			return complexAttrRefName;
		}

		public virtual void setComplexAttrRefName(string complexAttrRefName)
		{
			this.complexAttrRefName = complexAttrRefName;
		}

		// Reads the same field its bool overload writes, and unlike the other flag getters it has
		// no "is" prefix.
		public virtual bool complexAttrRefFlag()
		{
			return tl;
		}

		public virtual void complexAttrRefFlag(bool complexAttrRefFlag)
		{
			tl = complexAttrRefFlag != false;
		}

		public virtual string getAttribute()
		{
			return attribute;
		}

		public virtual void setAttribute(string attribute)
		{
			this.attribute = attribute;
		}

		public virtual bool isExtensionFlag()
		{
			return extensionFlag;
		}

		public virtual void setExtensionFlag(bool extensionFlag)
		{
			this.extensionFlag = extensionFlag != false;
		}

		public virtual void setProhibitedattributeFlag(bool prohibitedattributeFlag)
		{
			this.prohibitedattributeFlag = prohibitedattributeFlag != false;
		}

		public virtual void setAttributeFlag(bool attributeFlag)
		{
			this.attributeFlag = attributeFlag != false;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/XsdElement;>;)V")]
		public virtual void setXsdElementlist(java.util.List xsdElementlist)
		{
			this.xsdElementlist = xsdElementlist;
		}

		public virtual void setBase(string @base)
		{
			this.@base = @base;
		}

		public virtual void setComplexTypeName(string complexTypeName)
		{
			this.complexTypeName = complexTypeName;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}
	}
}
