namespace com.brarozo.xbrl.validator.dao
{
	using ArrayList = java.util.ArrayList;
	using List = java.util.List;

	/// <summary>
	/// <complexType name= 'element' >
	/// <simpleContent>
	/// <extension base= 'xsd:string' >
	/// <attribute name= 'id' id= 'e-attr-id' type= 'xsd:string' use= 'optional' />
	/// <attribute name= 'name' id= 'e-attr-name' type= 'xsd:token' use= 'optional' />
	/// <attribute name= 'ref' id= 'e-attr-ref' type= 'xsd:QName' use= 'optional' />
	/// <attribute name= 'type' id= 'e-attr-type' type= 'xsd:QName' use= 'optional' />
	/// <attribute name= 'substitutionGroup' id= 'e-attr-substitutionGroup' type= 'xsd:QName' use= 'optional' />
	/// <attribute name= 'default' id= 'e-attr-default' type= 'xsd:string' use= 'optional' />
	/// <attribute name= 'fixed' id= 'e-attr-fixed' type= 'xsd:string' use= 'optional' />
	/// <attribute name= 'form' id= 'e-attr-form' use= 'optional' >
	/// <simpleType>
	/// <restriction base= 'xsd:NMTOKEN' >
	/// <enumeration value= 'qualified' />
	/// <enumeration value= 'unqualified' />
	/// </restriction>
	/// </simpleType>
	/// </attribute>
	/// <attribute name= 'nillable' type= 'xsd:boolean' use= 'optional' default= 'false' />
	/// <attribute name= 'abstract' type= 'xsd:boolean' use= 'optional' default= 'false' />
	/// <attribute name= 'block' use= 'optional' >
	/// <simpleType>
	/// <restriction base= 'blockSet' >
	/// <enumeration value= 'all' />
	/// </restriction>
	/// </simpleType>
	/// </attribute>
	/// <attribute name= 'final' use= 'optional' >
	/// <simpleType>
	/// <restriction base= 'finalSet' >
	/// <enumeration value= 'all' />
	/// </restriction>
	/// </simpleType>
	/// </attribute>
	/// <attribute name= 'maxOccurs' type= 'allNNI' use= 'optional' default= '1' />
	/// <attribute name= 'minOccurs' type= 'nonNegativeInteger' use= 'optional' default= '1' />
	/// <attribute ref= 'id' use= 'optional' />
	/// <anyAttribute namespace= '##other' processContents= 'lax' />
	/// </extension>
	/// </simpleContent>
	/// </complexType>
	/// </summary>
	[System.Serializable()]
	public class XsdElement : java.lang.Object, java.io.Serializable.__Interface
	{
		private bool sn; //space for inserting blank schemaElement in list - required when user add new element
		private string attrId;
		private bool extensionFlag;
		private string baseType;
		private bool prohibitedattributeFlag;
		private bool allFlag;
		private bool attrIdFlag;
		private string attrNamespace;
		private bool refAttrIdFlag;
		private List sequenceRefList = new java.util.ArrayList();

		/// <summary>
		/// Attribute values are kept as raw strings, so callers compare exact text. For example,
		/// abstract must be "true", not "1".
		/// </summary>
		private string minOccurs;
		private string maxOccurs;
		private string @ref;
		private string localName;
		private string abstrct;
		private string id;
		private string name;
		private string nillable;
		private string substitutionGroup;
		private string type;
		private string balance;
		private string periodType;
		private string form;
		private string typedDomainRef;
		private string depricated;
		private int linenumber;

		public virtual string getSubstitutionGroup()
		{
			return substitutionGroup;
		}

		/// <summary>
		/// Every other string attribute stays null here. name is copied from Id, so equals and
		/// toString go by that id. Callers that call string methods on the null getters, such as
		/// getTypedDomainRef, throw.
		/// </summary>
		public XsdElement(string Id)
		{
			localName = null;
			abstrct = null;
			id = null;
			name = null;
			nillable = null;
			substitutionGroup = null;
			type = null;
			balance = null;
			periodType = null;
			form = null;
			typedDomainRef = null;
			depricated = null;
			minOccurs = "1";
			sequenceRefList = new java.util.ArrayList();
			baseType = null;
			allFlag = false;
			prohibitedattributeFlag = false;
			extensionFlag = false;
			attrIdFlag = false;
			refAttrIdFlag = false;
			// Both constructors start maxOccurs as "" while minOccurs starts as "1".
			maxOccurs = "";
			@ref = null;
			this.id = Id;
			name = id;
		}

		public virtual string getTypedDomainRef()
		{
			return typedDomainRef;
		}

		public virtual string getType()
		{
			return type;
		}

		/// <summary>
		/// attrId and attrNamespace are never set here and stay null.
		/// </summary>
		public XsdElement()
		{
			localName = null;
			abstrct = null;
			id = null;
			name = null;
			nillable = null;
			substitutionGroup = null;
			type = null;
			balance = null;
			periodType = null;
			form = null;
			typedDomainRef = null;
			depricated = null;
			minOccurs = "1";
			sequenceRefList = new java.util.ArrayList();
			baseType = null;
			allFlag = false;
			prohibitedattributeFlag = false;
			extensionFlag = false;
			attrIdFlag = false;
			refAttrIdFlag = false;
			maxOccurs = "";
			@ref = null;
			// The "" assignments must come after the null block. Swapping the order would leave
			// these getters returning null, and string checks such as !typedDomainRef.Equals("")
			// depend on non-null values.
			localName = "";
			abstrct = "";
			id = "";
			name = "";
			nillable = "";
			substitutionGroup = "";
			type = "";
			balance = "";
			periodType = "";
			form = "";
			typedDomainRef = "";
			depricated = "";
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getBalance()
		{
			return balance;
		}

		public virtual string getId()
		{
			return id;
		}

		public virtual string getPeriodType()
		{
			return periodType;
		}

		public virtual string getAbstrct()
		{
			return abstrct;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual string getDepricated()
		{
			return depricated;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual string getRef()
		{
			return @ref;
		}

		public virtual string getMinOccurs()
		{
			return minOccurs;
		}

		public virtual string getMaxOccurs()
		{
			return maxOccurs;
		}

		/// <summary>
		/// The live list is returned and not a copy, so changes made by callers show in this
		/// element.
		/// </summary>
		public virtual List getSequenceRefList()
		{
			return sequenceRefList;
		}

		public virtual string getForm()
		{
			return form;
		}

		public virtual string getNillable()
		{
			return nillable;
		}

		public override string toString()
		{
			// This is null for an element whose name was never set, and "" for one built with the
			// default constructor.
			return getName();
		}

		public virtual bool isExtensionFlag()
		{
			return extensionFlag;
		}

		public virtual void setSequenceRefList(List sequenceRefList)
		{
			// The caller's list is stored as it is, and later changes to it show here.
			this.sequenceRefList = sequenceRefList;
		}

		public virtual void setAttrIdFlag(bool attrIdFlag)
		{
			this.attrIdFlag = attrIdFlag;
		}

		public virtual void setProhibitedattributeFlag(bool prohibitedattributeFlag)
		{
			this.prohibitedattributeFlag = prohibitedattributeFlag;
		}

		public virtual bool isSpace()
		{
			return sn;
		}

		public virtual void setSpace(bool isSpace)
		{
			sn = isSpace;
		}

		public virtual string getAttrId()
		{
			return attrId;
		}

		public virtual void setAttrId(string attrId)
		{
			this.attrId = attrId;
		}

		public virtual void setExtensionFlag(bool extensionFlag)
		{
			this.extensionFlag = extensionFlag;
		}

		public virtual string getBaseType()
		{
			return baseType;
		}

		public virtual void setBaseType(string baseType)
		{
			this.baseType = baseType;
		}

		public virtual bool isProhibitedattributeFlag()
		{
			return prohibitedattributeFlag;
		}

		public virtual bool isAllFlag()
		{
			return allFlag;
		}

		public virtual void setAllFlag(bool allFlag)
		{
			this.allFlag = allFlag;
		}

		public virtual bool isAttrIdFlag()
		{
			return attrIdFlag;
		}

		public virtual string getAttrNamespace()
		{
			return attrNamespace;
		}

		public virtual void setAttrNamespace(string attrNamespace)
		{
			this.attrNamespace = attrNamespace;
		}

		public virtual bool isRefAttrIdFlag()
		{
			return refAttrIdFlag;
		}

		public virtual void setRefAttrIdFlag(bool refAttrIdFlag)
		{
			this.refAttrIdFlag = refAttrIdFlag;
		}

		public virtual void setMinOccurs(string minOccurs)
		{
			this.minOccurs = minOccurs;
		}

		public virtual void setMaxOccurs(string maxOccurs)
		{
			this.maxOccurs = maxOccurs;
		}

		public virtual void setRef(string @ref)
		{
			this.@ref = @ref;
		}

		public virtual string getLocalName()
		{
			return localName;
		}

		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}

		public virtual void setAbstrct(string abstrct)
		{
			this.abstrct = abstrct;
		}

		public virtual void setNillable(string nillable)
		{
			this.nillable = nillable;
		}

		public virtual void setSubstitutionGroup(string substitutionGroup)
		{
			this.substitutionGroup = substitutionGroup;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual void setBalance(string balance)
		{
			this.balance = balance;
		}

		public virtual void setPeriodType(string periodType)
		{
			this.periodType = periodType;
		}

		public virtual void setForm(string form)
		{
			this.form = form;
		}

		public virtual void setTypedDomainRef(string typedDomainRef)
		{
			this.typedDomainRef = typedDomainRef;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual void setDepricated(string depricated)
		{
			this.depricated = depricated;
		}

		/// <summary>
		/// Two elements are equal when their names match ignoring case, or, failing that, when
		/// their ids match ignoring case. "Assets" and "assets" are therefore equal, and list
		/// lookups such as contains match on either field.
		/// </summary>
		public override bool equals(object o)
		{
			if (o is XsdElement && ((XsdElement) o).getName().Equals(getName(), System.StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			// An empty id on the other element is excluded, so two blank ids never make a match on
			// their own.
			if (o is XsdElement && !((XsdElement) o).getId().Equals("") && ((XsdElement) o).getId().Equals(getId(), System.StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			return false;
		}
	}
}
