/*
 * Represents one parsed linkbase file. It holds the file's id, file name and schema location, its
 * role references, arcrole references and extended links, several boolean markers, and an optional
 * map from strings to integers. Most members only store values. setFlag(true) also publishes the
 * document in the shared map from SharedDAO under its current file name, so setFileName must come
 * first. toString returns the file name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using ikvm.runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;

using Enum = System.Enum;
namespace com.brarozo.xbrl.validator.dao
{
	[Serializable]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class LinkbaseDocument : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string id;

		private string fileName;

		// The constructor creates these lists empty. The getters return the live lists, and the
		// setters replace them outright.
		[Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;")]
		private java.util.ArrayList arrRoleref;

		[Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;")]
		private java.util.ArrayList arrExtendedLink;

		[Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;")]
		private java.util.ArrayList arrArcRoleRef;

		// These markers carry no logic of their own. requiredFlag starts true and the others start
		// false, and each changes only through its setter.
		private bool requiredFlag;

		private bool parentReferenceFlag;

		private bool elementDefinition;

		private bool isbaseAttribute;
		// Starts as a new empty string, so getSchemaLocation returns "" rather than null until it
		// is set.
		private string schemaLocation;

		private bool invalidElement;

		private bool root;

		// Becomes true once setFlag(true) has run. setFlag(false) clears it but leaves in place
		// any entry already put into the shared map.
		private bool flag;

		// The constructor does not create this map, so getOrderMap returns null until setOrderMap
		// is called.
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		private java.util.HashMap orderMap;

		private int linenumber;

		// getSerialVersionUID returns this value unchanged. Java serialization uses such a value
		// to match stored objects to this class.
		private const long serialVersionUID = 1505475628747167893L;

		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;")]
		public virtual java.util.ArrayList getArrExtendedLink()
		{
			return this.arrExtendedLink;
		}

		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;")]
		public virtual java.util.ArrayList getArrRoleref()
		{
			return this.arrRoleref;
		}

		public override string toString()
		{
			return this.fileName;
		}

		public virtual bool isFlag()
		{
			return flag;
		}

		// Sets up empty lists and the marker defaults, and id and fileName end as empty strings.
		// As a result, a document passed to setFlag(true) before setFileName is keyed under the
		// empty string in the shared map.
		[LineNumberTable(new byte[]
		{
			159,
			166,
			232,
			74,
			171,
			171,
			171,
			171,
			235,
			73,
			167,
			135,
			103,
			103,
			107,
			103,
			231,
			25,
			107,
			139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkbaseDocument()
		{
			this.id = "";
			this.fileName = "";
			this.arrRoleref = new java.util.ArrayList();
			this.arrExtendedLink = new java.util.ArrayList();
			this.arrArcRoleRef = new java.util.ArrayList();
			this.requiredFlag = true;
			this.parentReferenceFlag = false;
			this.elementDefinition = false;
			this.isbaseAttribute = false;
			this.schemaLocation = java.lang.String.newhelper();
			this.invalidElement = false;
			this.root = false;
			this.id = "";
			this.fileName = "";
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getFileName()
		{
			return this.fileName;
		}

		public virtual void setFileName(string fileName)
		{
			this.fileName = fileName;
		}

		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;)V")]
		public virtual void setArrRoleref(java.util.ArrayList arrRoleref)
		{
			this.arrRoleref = arrRoleref;
		}

		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;)V")]
		public virtual void setArrExtendedLink(java.util.ArrayList arrExtendedLink)
		{
			this.arrExtendedLink = arrExtendedLink;
		}

		public static long getSerialVersionUID()
		{
			return 1505475628747167893L;
		}

		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;")]
		public virtual java.util.ArrayList getArrArcRoleRef()
		{
			return this.arrArcRoleRef;
		}

		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;)V")]
		public virtual void setArrArcRoleRef(java.util.ArrayList arrArcRoleRef)
		{
			this.arrArcRoleRef = arrArcRoleRef;
		}

		// Example: setFileName("a.xml") followed by setFlag(true) stores this object under "a.xml"
		// in the shared map. A later document with the same file name replaces it, because
		// HashMap.put keeps one value per key. Renaming the document afterwards does not move its
		// entry.
		[LineNumberTable(new byte[]
		{
			159,
			97,
			131,
			103,
			102,
			146
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setFlag(bool flag)
		{
			// The bool goes through an int here, but only the stored flag and the choice to put
			// depend on it, and the put runs only for true.
			int num = flag ? 1 : 0;
			this.flag = num != 0;
			if (num != 0)
			{
				SharedDAO.getSharedHash().put((object)fileName, (object)this);
			}
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		public virtual java.util.HashMap getOrderMap()
		{
			return this.orderMap;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;)V")]
		public virtual void setOrderMap(java.util.HashMap orderMap)
		{
			this.orderMap = orderMap;
		}

		public virtual bool isRequiredFlag()
		{
			return requiredFlag;
		}

		public virtual void setRequiredFlag(bool requiredFlag)
		{
			int num = requiredFlag ? 1 : 0;
			this.requiredFlag = num != 0;
		}

		public virtual bool isParentReferenceFlag()
		{
			return parentReferenceFlag;
		}

		public virtual void setParentReferenceFlag(bool parentReferenceFlag)
		{
			int num = parentReferenceFlag ? 1 : 0;
			this.parentReferenceFlag = num != 0;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual bool isElementDefinition()
		{
			return elementDefinition;
		}

		public virtual void setElementDefinition(bool isElementDefinition)
		{
			int num = isElementDefinition ? 1 : 0;
			this.elementDefinition = num != 0;
		}

		public virtual bool isIsbaseAttribute()
		{
			return isbaseAttribute;
		}

		public virtual void setIsbaseAttribute(bool isbaseAttribute)
		{
			int num = isbaseAttribute ? 1 : 0;
			this.isbaseAttribute = num != 0;
		}

		public virtual string getSchemaLocation()
		{
			return schemaLocation;
		}

		public virtual void setSchemaLocation(string schemaLocation)
		{
			this.schemaLocation = schemaLocation;
		}

		public virtual bool isInvalidElement()
		{
			return invalidElement;
		}

		public virtual void setInvalidElement(bool isInvalidElement)
		{
			int num = isInvalidElement ? 1 : 0;
			this.invalidElement = num != 0;
		}

		public virtual bool isRoot()
		{
			return root;
		}

		public virtual void setRoot(bool isRoot)
		{
			int num = isRoot ? 1 : 0;
			this.root = num != 0;
		}

		// Wraps the document in the Serializable struct for use where the Java interface type is
		// expected. The struct refers to this same object.
		public static implicit operator Serializable(LinkbaseDocument A_0)
		{
			Serializable result = default(Serializable);
			result.__ref = A_0;
			return result;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo A_1, StreamingContext A_2)
		{
			Serialization.writeObject((object)this, A_1);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		// Deserialization constructor. The runtime serializer fills the fields from info.
		[HideFromJava]
		protected LinkbaseDocument(SerializationInfo A_1, StreamingContext A_2)
		{
			Serialization.readObject((object)this, A_1);
		}
	}
}
