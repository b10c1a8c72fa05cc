/*
 * Records one schema import: its namespace, its schema location and a line number. Conversion to a
 * string drops imports of six fixed XBRL and XLink namespaces by returning an empty string, and
 * gives the schema location for any other namespace. Serialization goes through the same
 * writeObject and readObject helper pattern as the other serializable types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using com.brarozo.xbrl.validator.common;
using com.brarozo.xbrl.validator.dao;
using ikvm.@internal;
using IKVM.Attributes;
using java.io;

namespace com.brarozo.xbrl.validator.dao
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	public class Import : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string @namespace;

		private string schemaLocation;

		// Stored and returned only; toString does not use it.
		private int linenumber;

		[LineNumberTable(new byte[]
		{
			159,
			177,
			127,
			11,
			117,
			117,
			117,
			117,
			134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			if (java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://www.xbrl.org/2003/instance") || java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://www.xbrl.org/2003/linkbase") || java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://www.xbrl.org/2003/XLink") || java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://www.w3.org/1999/xlink") || java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://xbrl.org/2006/xbrldi") || java.lang.String.instancehelper_equalsIgnoreCase(this.getNamespace(), "http://xbrl.org/2005/xbrldt"))
			{
				return "";
			}
			// For any other namespace the schema location is returned as stored, which is null if
			// setSchemaLocation was never called.
			return this.getSchemaLocation();
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual string getSchemaLocation()
		{
			return this.schemaLocation;
		}

		public virtual string getNamespace()
		{
			return this.@namespace;
		}

		[LineNumberTable(5)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Import()
		{
		}

		public virtual void setNamespace(string @namespace)
		{
			// Stored without checks; this value alone decides whether toString returns an empty
			// string.
			this.@namespace = @namespace;
		}

		public virtual void setSchemaLocation(string schemaLocation)
		{
			this.schemaLocation = schemaLocation;
		}

		public static implicit operator Serializable(Import _this)
		{
			Serializable result;
			result = Serializable.Cast(_this);
			return result;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes the field state through the Serialization helper.
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[HideFromJava]
		protected Import(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the fields written by GetObjectData during deserialization.
			Serialization.readObject(this, info);
		}
	}
}
