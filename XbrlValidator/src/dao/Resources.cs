/*
 * Holds one resource element: local name, type, id, label, role, language, title, text content and
 * source line, with the fields declared at the end of the class. Two resources are equal when
 * their labels match or, failing that, when their roles match. So a Resources(string id) probe,
 * which puts the id into both fields, finds any resource whose label or role equals the id.
 * Besides the .NET ISerializable hooks that pass serialization to IKVM's Java serialization
 * routines, an implicit conversion lets a Resources stand where a java.io.Serializable value is
 * expected.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace com.brarozo.xbrl.validator.dao
{
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[global::System.Serializable]
	public class Resources : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			170,
			104,
			103,
			103
		})]
		public Resources(global::System.String id)
		{
			// The other fields stay null. For example, new Resources("r") equals a resource with
			// label "r" and role "x", and also one with label "y" and role "r".
			this.label = id;
			this.role = id;
		}

		public virtual global::System.String getLabel()
		{
			return this.label;
		}

		public virtual global::System.String getRole()
		{
			return this.role;
		}

		public virtual global::System.String getId()
		{
			return this.id;
		}

		public virtual global::System.String getLang()
		{
			return this.lang;
		}

		public virtual global::System.String getTextcontent()
		{
			return this.textcontent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			159,
			104,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107
		})]
		public Resources()
		{
			// Each string starts as "" so its getter returns empty text on a new object and not
			// null.
			this.localName = "";
			this.type = "";
			this.id = "";
			this.label = "";
			this.role = "";
			this.lang = "";
			this.title = "";
			this.textcontent = "";
		}

		public virtual void setLabel(global::System.String label)
		{
			this.label = label;
		}

		public virtual global::System.String getTitle()
		{
			return this.title;
		}

		public virtual global::System.String getType()
		{
			return this.type;
		}

		public virtual global::System.String getLocalName()
		{
			return this.localName;
		}

		public virtual void setLocalName(global::System.String localName)
		{
			this.localName = localName;
		}

		public virtual void setType(global::System.String type)
		{
			this.type = type;
		}

		public virtual void setId(global::System.String id)
		{
			this.id = id;
		}

		public virtual void setRole(global::System.String role)
		{
			this.role = role;
		}

		public virtual void setLang(global::System.String lang)
		{
			this.lang = lang;
		}

		public virtual void setTitle(global::System.String title)
		{
			this.title = title;
		}

		public virtual void setTextcontent(global::System.String textcontent)
		{
			this.textcontent = textcontent;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			55,
			107,
			123,
			130,
			123,
			162,
			162
		})]
		public override global::System.Boolean equals(global::System.Object o)
		{
			global::System.Boolean result;
			if (o is global::com.brarozo.xbrl.validator.dao.Resources)
			{
				// Labels are compared first with Java string equality, and a label match returns
				// true without looking at the roles.
				if (global::java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.Resources)o).getLabel(), this.getLabel()))
				{
					result = true;
					return result;
				}
				// Reached only when the labels differ, and a role match alone is enough. For
				// example, labels "a" and "b" that both carry role "r" compare equal.
				if (global::java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.Resources)o).getRole(), this.getRole()))
				{
					result = true;
					return result;
				}
				result = false;
				return result;
			}
			else
			{
				result = false;
			}
			return result;
		}

		// Wraps this same object by storing its reference in the __ref field of the
		// java.io.Serializable value, so the conversion needs no explicit cast.
		public static implicit operator global::java.io.Serializable(global::com.brarozo.xbrl.validator.dao.Resources o)
		{
			global::java.io.Serializable serializable;
			serializable.__ref = o;
			return serializable;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Forwards .NET serialization to IKVM's writeObject. The explicit interface member
			// below calls this method, so a subclass overrides it in one place.
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected Resources(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Fields are filled only by readObject from the stream, and the empty-string defaults
			// of the public constructor are not applied here.
			ikvm.@internal.Serialization.readObject(this, info);
		}

		private global::System.String localName;

		private global::System.String type;

		private global::System.String id;

		private global::System.String label;

		private global::System.String role;

		private global::System.String lang;

		private global::System.String title;

		private global::System.String textcontent;

		private int linenumber;
	}
}
