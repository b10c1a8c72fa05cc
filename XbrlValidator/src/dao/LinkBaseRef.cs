/*
 * Carries the arc role, href, role, type and line number of a linkbase reference, with paired
 * getters and setters and IKVM-backed serialization. The InstLinkBaseRefValidator checks read its
 * type, href and arc role.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using com.brarozo.xbrl.validator.dao;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.brarozo.xbrl.validator.dao
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	public class LinkBaseRef : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		private string arcRole;

		private string href;

		private string role;

		private string type;

		private int linenumber;

		public virtual string getType()
		{
			return type;
		}

		public virtual string getHref()
		{
			return href;
		}

		public virtual string getArcRole()
		{
			return arcRole;
		}

		public virtual string getRole()
		{
			return role;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 168, 104, 107, 107, 107, 107
		})]
		public LinkBaseRef()
			: base()
		{
			// String fields start empty rather than null, so the validators' empty-string tests
			// see an unset field as blank. linenumber stays 0 until it is set.
			this.arcRole = "";
			this.href = "";
			this.role = "";
			this.type = "";
		}

		public virtual void setArcRole(string arcRole)
		{
			this.arcRole = arcRole;
		}

		public virtual void setHref(string href)
		{
			this.href = href;
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(114)]
		public override string toString()
		{
			// The printed form is the href alone, so two references with the same href but
			// different roles print the same.
			return this.getHref();
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Serialization is handed to the IKVM helper; the protected constructor below reads
			// the same data back.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		[HideFromJava]
		protected LinkBaseRef(SerializationInfo info, StreamingContext context)
			: base()
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
	}
}
