/*
 * Holds a segment's name, type, ordered explicit members and line number, and defines when two
 * segments are equal. The constructor creates an empty member list and an empty type but leaves
 * name null, and that null name decides equals for segments whose name is never set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
namespace com.brarozo.xbrl.validator.dao
{
	public class Segment : global::java.lang.Object
	{
		public virtual global::System.String getName()
		{
			return this.name;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ExplicitMember;>;")]
		public virtual global::java.util.List getArrExplicitMember()
		{
			return this.arrExplicitMember;
		}

		public virtual global::System.String getType()
		{
			return this.type;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			152,
			232,
			70,
			171,
			235,
			55
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Segment()
		{
			// Name stays null, so by the null-name rule in equals, two segments built here are
			// equal even after different members are added.
			this.arrExplicitMember = new global::java.util.ArrayList();
			this.type = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			35,
			159,
			35,
			103,
			103,
			127,
			13,
			2,
			50,
			242,
			70,
			130,
			118,
			162,
			118,
			98
		})]
		public virtual global::System.Boolean equals(global::com.brarozo.xbrl.validator.dao.Segment segment)
		{
			// Members are compared only when both names are non-null and equal and the types match
			// under Java string equality. For names X and X, types T and T, and member lists of
			// sizes 2 and 3, the size check returns false.
			if (this.getName() != null && segment.getName() != null && global::java.lang.String.instancehelper_equals(this.getName(), segment.getName()) && global::java.lang.String.instancehelper_equals(this.getType(), segment.getType()))
			{
				if (this.getArrExplicitMember().size() != segment.getArrExplicitMember().size())
				{
					return false;
				}
				for (int i = 0; i < this.getArrExplicitMember().size(); i++)
				{
					// Members are matched by position, and any mismatch returns false.
					if (!((global::com.brarozo.xbrl.validator.dao.ExplicitMember)this.getArrExplicitMember().get(i)).equals((global::com.brarozo.xbrl.validator.dao.ExplicitMember)segment.getArrExplicitMember().get(i)))
					{
						return false;
					}
				}
				return true;
			}
			// Reached when the names or types differ, or a name is null; exactly one null name
			// gives false.
			if (this.getName() == null && segment.getName() != null)
			{
				return false;
			}
			if (this.getName() != null && segment.getName() == null)
			{
				return false;
			}
			// Both names null counts as equal, whatever the types and members. Two different
			// non-null names, or different types, count as unequal.
			return this.getName() == null && segment.getName() == null;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual void setName(global::System.String name)
		{
			this.name = name;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExplicitMember;>;)V")]
		public virtual void setArrExplicitMember(global::java.util.ArrayList arrExplicitMember)
		{
			// Stores the caller's list reference itself, so later changes made through that
			// reference show up here; a null list is also accepted.
			this.arrExplicitMember = arrExplicitMember;
		}

		public virtual void setType(global::System.String type)
		{
			this.type = type;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(105)]
		public override global::System.String toString()
		{
			// The member list is appended through its own toString, which prints each
			// ExplicitMember's toString in order.
			return new global::java.lang.StringBuilder("Segment - name: ").append(this.getName()).append(" - type: ").append(this.getType()).append(" - arrExplicitMember: ").append((object)this.getArrExplicitMember()).append(" - Line: ").append(this.getLinenumber()).toString();
		}

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ExplicitMember;>;")]
		private global::java.util.List arrExplicitMember;

		private global::System.String type;

		private global::System.String name;

		private int linenumber;
	}
}
