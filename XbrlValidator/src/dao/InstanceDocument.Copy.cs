/*
 * Holds everything parsed from one XBRL instance file as plain fields with getters and setters.
 * Nothing here validates or copies the stored values. The validator reads the lists straight
 * through the getters, casts their items to the element types named in the Signature attributes,
 * and reads the root and base-attribute flags to decide whether to report errors. Like FootNote,
 * it supports both Java and .NET serialization by handing itself to IKVM's serialization helpers.
 */
using ikvm.@internal;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace com.brarozo.xbrl.validator.dao
{
	/// <summary>
	/// Root model of one XBRL instance file, holding its contexts, facts, units, tuples,
	/// references, roles and namespaces. The list fields start as empty lists, while orderMap,
	/// nameSpaceList and nameSpaceListNotUsed stay null until their setters are called.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[global::System.Serializable]
	public class InstanceDocument : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		// The getters return the stored list itself, so adding to or removing from the result
		// changes this document. The Signature attribute only records the Java element type. The
		// .NET type is the raw java.util.List, so callers cast each item, as the validator does
		// with (Context).
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;")]
		public virtual global::java.util.List getArrContext()
		{
			return this.arrContext;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/InsElement;>;")]
		public virtual global::java.util.List getArrElement()
		{
			return this.arrElement;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Unit;>;")]
		public virtual global::java.util.List getArrUnit()
		{
			return this.arrUnit;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Tuple;>;")]
		public virtual global::java.util.List getTupleElement()
		{
			return this.tupleElement;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			168,
			232,
			81,
			235,
			102,
			103,
			103,
			103,
			231,
			7,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107
		})]
		public InstanceDocument()
		{
			// fileName is also the toString result, so it starts as an empty string rather than
			// null.
			this.fileName = "";
			// isBaseAttribute, isRoot, isFirstChild and isInvalidChild return these four flags:
			// isRoot reads ke, isFirstChild reads kf and isInvalidChild reads kg. Each therefore
			// reports false until its setter is called.
			this.baseAttribute = false;
			this.ke = false;
			this.kf = false;
			this.kg = false;
			this.fileName = "";
			// Lists start empty so callers can add to them or iterate over them without a null
			// check. The setters replace the list itself rather than copying it, so the caller and
			// this object then share one list.
			this.arrContext = new global::java.util.ArrayList();
			this.arrSchemaRef = new global::java.util.ArrayList();
			this.arrElement = new global::java.util.ArrayList();
			this.arrUnit = new global::java.util.ArrayList();
			this.arrLinkBaseRef = new global::java.util.ArrayList();
			this.arrFootNoteLink = new global::java.util.ArrayList();
			this.tupleElement = new global::java.util.ArrayList();
			this.arrArcRoleRef = new global::java.util.ArrayList();
			this.arrRoleRef = new global::java.util.ArrayList();
		}

		public virtual global::System.String getFileName()
		{
			return this.fileName;
		}

		public virtual void setFileName(global::System.String fileName)
		{
			this.fileName = fileName;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;)V")]
		public virtual void setArrContext(global::java.util.List arrContext)
		{
			// Replaces the list rather than adding to it. A null argument is stored as well, and
			// getArrContext then returns null.
			this.arrContext = arrContext;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaRef;>;")]
		public virtual global::java.util.List getArrSchemaRef()
		{
			return this.arrSchemaRef;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaRef;>;)V")]
		public virtual void setArrSchemaRef(global::java.util.List arrSchemaRef)
		{
			this.arrSchemaRef = arrSchemaRef;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/InsElement;>;)V")]
		public virtual void setArrElement(global::java.util.List arrElement)
		{
			this.arrElement = arrElement;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Unit;>;)V")]
		public virtual void setArrUnit(global::java.util.List arrUnit)
		{
			this.arrUnit = arrUnit;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/FootNoteLink;>;")]
		public virtual global::java.util.List getArrFootNoteLink()
		{
			return this.arrFootNoteLink;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/FootNoteLink;>;)V")]
		public virtual void setArrFootNoteLink(global::java.util.List arrFootNoteLink)
		{
			this.arrFootNoteLink = arrFootNoteLink;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Tuple;>;)V")]
		public virtual void setTupleElement(global::java.util.List tupleElement)
		{
			this.tupleElement = tupleElement;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkBaseRef;>;")]
		public virtual global::java.util.List getArrLinkBaseRef()
		{
			return this.arrLinkBaseRef;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkBaseRef;>;)V")]
		public virtual void setArrLinkBaseRef(global::java.util.List arrLinkBaseRef)
		{
			this.arrLinkBaseRef = arrLinkBaseRef;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;")]
		public virtual global::java.util.List getArrArcRoleRef()
		{
			return this.arrArcRoleRef;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;)V")]
		public virtual void setArrArcRoleRef(global::java.util.List arrArcRoleRef)
		{
			this.arrArcRoleRef = arrArcRoleRef;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;")]
		public virtual global::java.util.List getArrRoleRef()
		{
			return this.arrRoleRef;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;)V")]
		public virtual void setArrRoleRef(global::java.util.List arrRoleRef)
		{
			this.arrRoleRef = arrRoleRef;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		public virtual global::java.util.HashMap getOrderMap()
		{
			// May be null; nothing in this class creates the map.
			return this.orderMap;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;)V")]
		public virtual void setOrderMap(global::java.util.HashMap orderMap)
		{
			// Keeps the caller's map itself, so later changes made through either reference are
			// seen by both.
			this.orderMap = orderMap;
		}

		public override global::System.String toString()
		{
			// Returns an empty string for a new document and null if setFileName was given null.
			return this.fileName;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getNameSpaceList()
		{
			// May be null; nothing in this class creates this list.
			return this.nameSpaceList;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setNameSpaceList(global::java.util.List nameSpaceList)
		{
			this.nameSpaceList = nameSpaceList;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/Set<Ljava/lang/String;>;")]
		public virtual global::java.util.Set getNameSpaceListNotUsed()
		{
			// May be null; nothing in this class creates this set.
			return this.nameSpaceListNotUsed;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/Set<Ljava/lang/String;>;)V")]
		public virtual void setNameSpaceListNotUsed(global::java.util.Set nameSpaceListNotUsed)
		{
			this.nameSpaceListNotUsed = nameSpaceListNotUsed;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		// When this is true, the validator reports the instance file once with an empty detail.
		public virtual global::System.Boolean isBaseAttribute()
		{
			return this.baseAttribute;
		}

		public virtual void setBaseAttribute(global::System.Boolean baseAttribute)
		{
			// The flag value passes through an int and is stored unchanged.
			int num = baseAttribute ? 1 : 0;
			this.baseAttribute = (num != 0);
		}

		// validateRoot reports the instance file whenever this is false, so a document whose
		// setRoot(true) was never called is reported.
		public virtual global::System.Boolean isRoot()
		{
			return this.ke;
		}

		public virtual void setRoot(global::System.Boolean isRoot)
		{
			int num = isRoot ? 1 : 0;
			this.ke = (num != 0);
		}

		public virtual global::System.Boolean isFirstChild()
		{
			return this.kf;
		}

		public virtual void setFirstChild(global::System.Boolean isFirstChild)
		{
			int num = isFirstChild ? 1 : 0;
			this.kf = (num != 0);
		}

		public virtual global::System.Boolean isInvalidChild()
		{
			return this.kg;
		}

		public virtual void setInvalidChild(global::System.Boolean isInvalidChild)
		{
			int num = isInvalidChild ? 1 : 0;
			this.kg = (num != 0);
		}

		// Wraps this object in a java.io.Serializable struct by reference, so Java-facing code can
		// take it without a cast.
		public static implicit operator global::java.io.Serializable(global::com.brarozo.xbrl.validator.dao.InstanceDocument o)
		{
			global::java.io.Serializable serializable;
			serializable.__ref = o;
			return serializable;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Writing is left to IKVM's Serialization.writeObject. The protected constructor below
			// does the reading with readObject.
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// This explicit interface member forwards to the protected virtual method, so a
			// subclass can override serialization in one place.
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected InstanceDocument(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization does not run the public constructor, so the empty lists and the
			// default file name are not created here. The fields hold only what readObject
			// restores.
			ikvm.@internal.Serialization.readObject(this, info);
		}

		// The validator uses this as the key for the instance's error map. It also checks the name
		// against its dash-and-underscore file-name pattern.
		private global::System.String fileName;

		private bool baseAttribute;

		private bool ke;

		private bool kf;

		private bool kg;

		// Identifier used by Java serialization to match stored data to this class; changing it
		// makes previously stored objects unreadable.
		private const long serialVersionUID = -7954336658905146024L;

		// Each list field holds items of the type in its Signature attribute. Nothing here checks
		// that, because only the raw list type exists at run time.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;")]
		private global::java.util.List arrContext;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaRef;>;")]
		private global::java.util.List arrSchemaRef;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/InsElement;>;")]
		private global::java.util.List arrElement;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Unit;>;")]
		private global::java.util.List arrUnit;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkBaseRef;>;")]
		private global::java.util.List arrLinkBaseRef;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/FootNoteLink;>;")]
		private global::java.util.List arrFootNoteLink;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Tuple;>;")]
		private global::java.util.List tupleElement;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;")]
		private global::java.util.List arrArcRoleRef;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;")]
		private global::java.util.List arrRoleRef;

		// Keyed by string with integer values, per its Signature attribute. This class neither
		// creates nor reads the map.
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		private global::java.util.HashMap orderMap;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private global::java.util.List nameSpaceList;

		[global::IKVM.Attributes.Signature("Ljava/util/Set<Ljava/lang/String;>;")]
		private global::java.util.Set nameSpaceListNotUsed;

		// Source line of the document element. It stays 0 until setLinenumber is called.
		private int linenumber;
	}
}
