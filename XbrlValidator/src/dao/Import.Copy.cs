/*
 * Holds one schema import: its namespace, schema location and line number, with getters, setters
 * and Java-compatible serialization through IKVM. toString returns the schema location, except for
 * a fixed set of standard namespaces, for which it returns an empty string.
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
	public class Import : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		// The three fields have no initializer, so the strings start null and linenumber starts at
		// 0 until the setters run.
		private string @namespace;

		private string schemaLocation;

		private int linenumber;

		public virtual string getNamespace()
		{
			return @namespace;
		}

		public virtual string getSchemaLocation()
		{
			return schemaLocation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(5)]
		public Import()
			: base()
		{
		}

		public virtual void setNamespace(string @namespace)
		{
			this.@namespace = @namespace;
		}

		public virtual void setSchemaLocation(string schemaLocation)
		{
			this.schemaLocation = schemaLocation;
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
		[LineNumberTable(new byte[]
		{
			159, 177, 127, 11, 117, 117, 117, 117,
			134
		})]
		public override string toString()
		{
			// Case-insensitive comparison against six standard XBRL instance, linkbase, XLink and
			// dimension namespaces. A match returns an empty string so those imports print as
			// nothing, and any other namespace returns its schema location.
			if (@java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://www.xbrl.org/2003/instance") || @java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://www.xbrl.org/2003/linkbase") || @java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://www.xbrl.org/2003/XLink") || @java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://www.w3.org/1999/xlink") || @java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://xbrl.org/2006/xbrldi") || @java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://xbrl.org/2005/xbrldt"))
			{
				return "";
			}
			return this.getSchemaLocation();
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Serialization is handed to the IKVM helper, which writes the fields in Java
			// serialization form.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		[HideFromJava]
		protected Import(SerializationInfo info, StreamingContext context)
			: base()
		{
			// Deserialization constructor: the IKVM helper restores the field values that
			// GetObjectData wrote into the SerializationInfo.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The explicit interface method forwards to the protected virtual one, so a subclass
			// override is used during serialization.
			this.GetObjectData(info, context);
		}
	}
}
