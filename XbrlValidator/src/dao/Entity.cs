/*
 * Holds an entity's name, identifier, segment and source line number. The constructor gives a
 * non-null identifier and segment and an empty name. equals compares name, identifier and segment
 * in that order and ignores the line number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
namespace com.brarozo.xbrl.validator.dao
{
	public class Entity : global::java.lang.Object
	{
		public virtual global::System.String getName()
		{
			return this.name;
		}

		public virtual global::com.brarozo.xbrl.validator.dao.Identifier getIdentifier()
		{
			return this.identifier;
		}

		public virtual global::com.brarozo.xbrl.validator.dao.Segment getSegment()
		{
			return this.segment;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			12,
			104,
			107,
			107,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Entity()
		{
			// A non-null segment lets Context's entity overloads call getSegment() on a default
			// entity without checking it first.
			this.identifier = new global::com.brarozo.xbrl.validator.dao.Identifier();
			this.segment = new global::com.brarozo.xbrl.validator.dao.Segment();
			this.name = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			28,
			127,
			13,
			118,
			98
		})]
		public virtual global::System.Boolean equals(global::com.brarozo.xbrl.validator.dao.Entity entity)
		{
			global::System.Boolean result;
			// Names are compared with Java string equality, which is case-sensitive. Identifier
			// and segment use their own equals overloads, so the result follows the Segment rules,
			// including its null-name case.
			if (global::java.lang.String.instancehelper_equals(this.getName(), entity.getName()) && this.getIdentifier().equals(entity.getIdentifier()) && this.getSegment().equals(entity.getSegment()))
			{
				result = true;
				return result;
			}
			result = false;
			return result;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual void setIdentifier(global::com.brarozo.xbrl.validator.dao.Identifier identifier)
		{
			this.identifier = identifier;
		}

		public virtual void setSegment(global::com.brarozo.xbrl.validator.dao.Segment segment)
		{
			this.segment = segment;
		}

		public virtual void setName(global::System.String name)
		{
			this.name = name;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(85)]
		public override global::System.String toString()
		{
			// Gives, for example, "Entity - name: E1 - Line: 7"; a null name shows as null.
			return new global::java.lang.StringBuilder("Entity - name: ").append(this.getName()).append(" - Line: ").append(this.getLinenumber()).toString();
		}

		private global::com.brarozo.xbrl.validator.dao.Identifier identifier;

		private global::com.brarozo.xbrl.validator.dao.Segment segment;

		private global::System.String name;

		private int linenumber;
	}
}
