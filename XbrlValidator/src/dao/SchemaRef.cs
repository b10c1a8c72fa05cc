/*
 * Holds the data read from one link:schemaRef element: its href, type, an optional role attribute
 * name and value, and the line and column where it was found. The parameterless constructor starts
 * href and type as empty strings, so getHref and getType return "" rather than null until set. The
 * role fields stay null and the position fields stay 0 until set. Instances can be serialized both
 * as Java Serializable objects and through .NET ISerializable, and both paths hand the work to the
 * runtime's object stream helpers.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace com.brarozo.xbrl.validator.dao
{
	[Serializable]
    [global::IKVM.Attributes.Implements(new string[] {
		"java.io.Serializable"
	})]
	public class SchemaRef : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		public virtual string getHref()
		{
			return href;
		}

		public virtual string getType()
		{
			return type;
		}

		public virtual string getRoleAttrName()
		{
			return roleAttrName;
		}

		public virtual string getRoleValue()
		{
			return roleValue;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual int getColumnNumber()
		{
			return columnNumber;
		}

		public virtual void setRoleValue(string roleValue)
		{
			this.roleValue = roleValue;
		}

		public virtual void setRoleAttrName(string roleAttrName)
		{
			this.roleAttrName = roleAttrName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SchemaRef()
		{
			this.href = "";
			this.type = "";
		}

		public virtual void setHref(string href)
		{
			this.href = href;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual void setColumnNumber(int columnNumber)
		{
			this.columnNumber = columnNumber;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Builds a one-line summary such as "link:schemaRef - type: simple - href: a.xsd -
			// Line: 3 - Column: 7"; the role fields are left out.
			return new global::java.lang.StringBuilder("link:schemaRef - type: ").append(getType()).append(" - href: ")
				.append(getHref())
				.append(" - Line: ")
				.append(getLinenumber())
				.append(" - Column: ")
				.append(getColumnNumber())
				.toString();
		}

		public static implicit operator global::java.io.Serializable(SchemaRef schemaref)
		{
			return global::java.io.Serializable.Cast(schemaref);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Explicit interface entry point that forwards to the protected virtual method, so a
		// subclass override also applies when serializing through ISerializable.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected SchemaRef(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		private string roleValue;

		private string roleAttrName;

		private string href;

		private string type;

		// Source position of the element, shown by toString; stays 0 unless a setter is called.
		private int linenumber;

		private int columnNumber;
	}
}
