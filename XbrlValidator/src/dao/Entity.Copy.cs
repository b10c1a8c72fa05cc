/*
 * Holds a name, an Identifier, a Segment and a source line number, and compares two entities by
 * value. The constructor fills every part with a non-null default. equals passes the identifier
 * and segment comparisons on to Identifier.equals and Segment.equals, and the line number takes no
 * part in it.
 */
using System.Runtime.CompilerServices;

using com.brarozo.xbrl.validator.dao;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.brarozo.xbrl.validator.dao
{
	public class Entity : global::java.lang.Object
	{
		[LineNumberTable(new byte[] {12, 104, 107, 107, 107})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Entity()
		{
			// These defaults let the getters and equals work right after construction, with no
			// setter called first; a setter given null replaces them.
			identifier = new global::com.brarozo.xbrl.validator.dao.Identifier();
			segment = new global::com.brarozo.xbrl.validator.dao.Segment();
			name = "";
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual global::com.brarozo.xbrl.validator.dao.Identifier getIdentifier()
		{
			return identifier;
		}

		public virtual global::com.brarozo.xbrl.validator.dao.Segment getSegment()
		{
			return segment;
		}

		[LineNumberTable(new byte[] {28, 127, 13, 118, 98})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equals(Entity entity)
		{
			// The checks run in the order name, identifier, segment and stop at the first
			// mismatch. The line number is left out, so one entity read at two different lines
			// counts as equal.
			if (global::java.lang.String.instancehelper_equals(getName(), entity.getName()) && getIdentifier().equals(entity.getIdentifier()) &&
				getSegment().equals(entity.getSegment()))
			{
				return true;
			}

			return false;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setIdentifier(global::com.brarozo.xbrl.validator.dao.Identifier identifier)
		{
			this.identifier = identifier;
		}

		public virtual void setSegment(global::com.brarozo.xbrl.validator.dao.Segment segment)
		{
			this.segment = segment;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		[LineNumberTable(85)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Produces text such as "Entity - name: X - Line: 12". The identifier and segment do
			// not appear in it.
			return new global::java.lang.StringBuilder("Entity - name: ").append(getName()).append(" - Line: ").append(getLinenumber()).toString();
		}

		private global::com.brarozo.xbrl.validator.dao.Identifier identifier;

		private global::com.brarozo.xbrl.validator.dao.Segment segment;

		private string name;

		private int linenumber;
	}
}
