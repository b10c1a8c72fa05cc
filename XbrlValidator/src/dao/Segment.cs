/*
 * Holds a segment's name, type string, lists of ExplicitMember and TypedMember objects, an
 * invalid-element flag and a source line, and decides when two segments match. equals compares
 * name and type first. It then requires equal list sizes and checks that each member of this
 * segment has an equal member in the other's list, so member order does not matter. The getters
 * return the stored lists themselves, so callers add members through them or swap whole lists with
 * the setters.
 */
using System;
using System.Runtime.CompilerServices;

using com.brarozo.xbrl.validator.dao;
using IKVM.Attributes;
using IKVM.Runtime;


namespace com.brarozo.xbrl.validator.dao
{
	public class Segment : global::java.lang.Object
	{
		[LineNumberTable(new byte[] { 159, 152, 232, 70, 107, 235, 75, 235, 46 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Segment()
		{
			// Both lists start empty and type starts as "", but name stays null until setName is
			// called. equals handles a null name in its else branch.
			arrExplicitMember = new global::java.util.ArrayList();
			arrTypedMember = new global::java.util.ArrayList();
			type = "";
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ExplicitMember;>;")]
		public virtual global::java.util.List getArrExplicitMember()
		{
			return arrExplicitMember;
		}

		public virtual string getType()
		{
			return type;
		}

		public virtual string getName()
		{
			return name;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/TypedMember;>;")]
		public virtual global::java.util.List getArrTypedMember()
		{
			return arrTypedMember;
		}

		[LineNumberTable(new byte[]
		 {
			 54, 159, 35, 96, 123, 123, 130, 127, 1, 127,
			 1, 162, 135, 103, 159, 74, 226, 61, 21, byte.MaxValue,
			 160, 65, 74, 225, 69, 135, 103, 159, 76, 226,
			 61, 21, byte.MaxValue, 160, 67, 74, 230, 70, 118, 162,
			 118, 98
		 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equals(global::com.brarozo.xbrl.validator.dao.Segment segment)
		{
			// Members are compared only when both names are non-null and both name and type are
			// equal. Every other case goes to the else branch.
			if (getName() != null && segment.getName() != null && global::java.lang.String.instancehelper_equals(getName(), segment.getName()) &&
				global::java.lang.String.instancehelper_equals(getType(), segment.getType()))
			{
				// If either list's count differs between the two segments, the result is false
				// before any element is compared.
				if (getArrExplicitMember().size() != segment.getArrExplicitMember().size() || segment.getArrTypedMember().size() != getArrTypedMember().size())
				{
					return false;
				}

				// When all four lists are empty, a matching name and type alone make the segments
				// equal.
				if (getArrExplicitMember().size() == 0 && segment.getArrExplicitMember().size() == 0 && segment.getArrTypedMember().size() == 0 && getArrTypedMember().size() == 0)
				{
					return true;
				}

				try
				{
					// Each explicit member of this segment is looked for in the other segment's
					// list with ExplicitMember.equals, and a member with no match ends the call
					// with false. The search runs from this side only, so with this [A, A] and
					// other [A, B] both entries find A and the check passes.
					for (int explicitIndex = 0; explicitIndex < getArrExplicitMember().size(); explicitIndex++)
					{
						bool found = false;
						for (int otherIndex = 0; otherIndex < segment.getArrExplicitMember().size(); otherIndex++)
						{
							if (((global::com.brarozo.xbrl.validator.dao.ExplicitMember) getArrExplicitMember().@get(explicitIndex)).equals(segment.getArrExplicitMember().@get(otherIndex)))
							{
								found = true;
								break;
							}
						}
						if (!found)
						{
							return false;
						}
					}
				}
				catch (global::System.Exception)
				{
				}

				try
				{
					// Typed members go through the same order-free search, using
					// TypedMember.equals.
					for (int typedIndex = 0; typedIndex < getArrTypedMember().size(); typedIndex++)
					{
						bool found = false;
						for (int otherIndex = 0; otherIndex < segment.getArrTypedMember().size(); otherIndex++)
						{
							if (((global::com.brarozo.xbrl.validator.dao.TypedMember) getArrTypedMember().@get(typedIndex)).equals(segment.getArrTypedMember().@get(otherIndex)))
							{
								found = true;
								break;
							}
						}
						if (!found)
						{
							return false;
						}
					}
				}
				catch (global::System.Exception)
				{
				}
			}
			else
			{
				// This branch is reached when a name is null or the name or type differ. A null
				// name on one side only returns false, and so do two non-null names that failed
				// the name or type test.
				if (getName() == null && segment.getName() != null)
				{
					return false;
				}

				if (getName() != null && segment.getName() == null)
				{
					return false;
				}

				if (getName() != null && segment.getName() != null)
				{
					return false;
				}
			}

			// Two null names also end here and count as equal, without type or members being
			// compared.
			return true;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/TypedMember;>;)V")]
		public virtual void setArrTypedMember(global::java.util.List arrTypedMember)
		{
			// The given list itself is stored, so later changes made through the caller's
			// reference show up in this segment.
			this.arrTypedMember = arrTypedMember;
		}

		public virtual bool isInvalidElementFlag()
		{
			return invalidElementFlag;
		}

		public virtual void setInvalidElementFlag(bool invalidElementFlag)
		{
			this.invalidElementFlag = invalidElementFlag;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExplicitMember;>;)V")]
		public virtual void setArrExplicitMember(global::java.util.ArrayList arrExplicitMember)
		{
			this.arrExplicitMember = arrExplicitMember;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		[LineNumberTable(157)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Typed members and the invalid-element flag are not part of this text.
			return new global::java.lang.StringBuilder("Segment - name: ").append(getName()).append(" - type: ").append(getType())
				.append(" - arrExplicitMember: ").append((object) getArrExplicitMember())
				.append(" - Line: ").append(getLinenumber())
				.toString();
		}

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ExplicitMember;>;")]
		private global::java.util.List arrExplicitMember;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/TypedMember;>;")]
		private global::java.util.List arrTypedMember;

		private string type;

		/// <summary>
		/// equals does not read this flag.
		/// </summary>
		private bool invalidElementFlag;

		private string name;

		private int linenumber;
	}
}
