/*
 * Holds one role-type record (id, role URI, definition, two string lists and a line number) as a
 * mutable, serializable bean whose getters and setters read and write fields directly. Getters
 * return the live lists, so callers add to them in place. equals(RoleType) compares only part of
 * the state, and whole-object serialization goes through the IKVM runtime helpers.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
namespace com.brarozo.xbrl.validator.dao
{
	[Implements(new string[] {
"java.io.Serializable"})]
	[Serializable]
	public class RoleType : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		// Allocated empty by the constructor; setUsedOnNamespaceList swaps in the caller's list
		// reference rather than copying it.
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private java.util.List usedOnNamespaceList;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private java.util.List usedOnList;

		private string id;

		private string roleURI;

		private string definition;

		// The constructor leaves this unset, so it reads 0 until setLinenumber is called.
		private int linenumber;

		public virtual string getId()
		{
			return id;
		}

		public virtual string getRoleURI()
		{
			return roleURI;
		}

		public virtual string getDefinition()
		{
			return definition;
		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual java.util.List getUsedOn()
		{
			return usedOnList;
		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual java.util.List getUsedOnNamespaceList()
		{
			return usedOnNamespaceList;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setUsedOnNamespaceList(java.util.List usedOnNamespaceList)
		{
			this.usedOnNamespaceList = usedOnNamespaceList;
		}

		// The strings start as empty rather than null, so a fresh instance can be compared by
		// equals straight away.
		public RoleType()
		{
			usedOnList = new java.util.ArrayList();
			usedOnNamespaceList = new java.util.ArrayList();
			id = "";
			roleURI = "";
			definition = "";
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual void setRoleURI(string roleURI)
		{
			this.roleURI = roleURI;
		}

		public virtual void setDefinition(string definition)
		{
			this.definition = definition;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setUsedOn(java.util.List usedOn)
		{
			usedOnList = usedOn;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		// This overloads equals rather than overriding equals(object), and it ignores id,
		// linenumber and usedOnNamespaceList. List equality is element by element in order, so
		// usedOn ["a","b"] and ["b","a"] make two otherwise equal roles unequal.
		public virtual bool equals(RoleType roleType)
		{
			if (java.lang.String.instancehelper_equals(roleURI, roleType.roleURI) && java.lang.String.instancehelper_equals(definition, roleType.definition) && usedOnList.equals(roleType.usedOnList))
			{
				return true;
			}
			return false;
		}

		public static implicit operator java.io.Serializable(RoleType roleType)
		{
			java.io.Serializable result = default(java.io.Serializable);
			result.__ref = roleType;
			return result;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		// This is the .NET deserialization path: fields come from the IKVM reader, and the empty
		// defaults set by the public constructor are not applied.
		[HideFromJava]
		protected RoleType(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
