/*
 * Holds one context's id, entity, segment, period and source line number, and flattens explicit
 * members into string lists. The two-argument getDimension and getDimensiontextContent read the
 * members of the segment passed in, then append the results of their one-argument overloads, which
 * read the members of the given entity's segment. Neither of them reads this context's own segment
 * or entity fields. equals compares entity, segment and period through those types' own equals
 * methods, and the serialization members let instances pass through .NET serialization and the
 * Java Serializable interface.
 */
using ikvm.@internal;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace com.brarozo.xbrl.validator.dao
{
	/// <summary>
	/// The Java interface is named by the Implements attribute, while the .NET Serializable
	/// attribute and ISerializable send binary serialization through GetObjectData and the
	/// protected info constructor.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[global::System.Serializable]
	public class Context : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		// Returns the segment field that setSegm replaces; it is not consulted by the getDimension
		// or getDimensiontextContent methods, which take their segment as an argument.
		public virtual global::com.brarozo.xbrl.validator.dao.Segment getSegm()
		{
			return this.segment;
		}

		public virtual global::com.brarozo.xbrl.validator.dao.Entity getEntity()
		{
			return this.entity;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Lcom/brarozo/xbrl/validator/dao/Segment;Lcom/brarozo/xbrl/validator/dao/Entity;)Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			101,
			102,
			135,
			29,
			242,
			70,
			110
		})]
		public virtual global::java.util.List getDimensiontextContent(global::com.brarozo.xbrl.validator.dao.Segment segment, global::com.brarozo.xbrl.validator.dao.Entity entity)
		{
			// Segment values come first, then entity values: a segment whose members have text A
			// and B, with an entity segment holding C, gives [A, B, C].
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			for (int i = 0; i < segment.getArrExplicitMember().size(); i++)
			{
				arrayList.add(((global::com.brarozo.xbrl.validator.dao.ExplicitMember)segment.getArrExplicitMember().get(i)).getTextContent());
			}
			// The one-argument overload tolerates a null member list and null members in the
			// entity's segment.
			arrayList.addAll(this.getDimensiontextContent(entity));
			return arrayList;
		}

		public virtual global::System.String getId()
		{
			return this.id;
		}

		public virtual global::com.brarozo.xbrl.validator.dao.Period getPeriod()
		{
			return this.period;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			97,
			127,
			13,
			118,
			98
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::System.Boolean equals(global::com.brarozo.xbrl.validator.dao.Context context)
		{
			global::System.Boolean result;
			// This overload takes a Context and does not override equals(Object). Id and line
			// number play no part, so contexts from different lines with matching entity, segment
			// and period are equal. The checks run in order and stop at the first mismatch.
			if (this.getEntity().equals(context.getEntity()) && this.getSegm().equals(context.getSegm()) && this.getPeriod().equals(context.getPeriod()))
			{
				result = true;
				return result;
			}
			result = false;
			return result;
		}

		[global::IKVM.Attributes.Signature("(Lcom/brarozo/xbrl/validator/dao/Segment;Lcom/brarozo/xbrl/validator/dao/Entity;)Ljava/util/List<Ljava/lang/String;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			73,
			102,
			103,
			127,
			2,
			101,
			63,
			14,
			8,
			242,
			71,
			110
		})]
		public virtual global::java.util.List getDimension(global::com.brarozo.xbrl.validator.dao.Segment segment, global::com.brarozo.xbrl.validator.dao.Entity entity)
		{
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			for (int i = 0; i < segment.getArrExplicitMember().size(); i++)
			{
				// Each member's getDimension() is a map. Every value is cast to string and added,
				// the keys are dropped, and values follow the map's iteration order, so a member
				// whose map has two entries adds two strings.
				global::java.util.Iterator keys = ((global::com.brarozo.xbrl.validator.dao.ExplicitMember)segment.getArrExplicitMember().get(i)).getDimension().keySet().iterator();
				while (keys.hasNext())
				{
					object key = keys.next();
					arrayList.add((string)((global::com.brarozo.xbrl.validator.dao.ExplicitMember)segment.getArrExplicitMember().get(i)).getDimension().get(key));
				}
			}
			// Entity values are appended after all segment values, as in getDimensiontextContent.
			arrayList.addAll(this.getDimension(entity));
			return arrayList;
		}

		[global::IKVM.Attributes.Signature("(Lcom/brarozo/xbrl/validator/dao/Entity;)Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			113,
			102,
			112,
			103,
			150,
			255,
			3,
			61,
			247,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::java.util.List getDimensiontextContent(global::com.brarozo.xbrl.validator.dao.Entity entity)
		{
			global::java.util.List arrayList = new global::java.util.ArrayList();
			// A null member list gives an empty list, and null members are skipped, so the result
			// can be shorter than the member count.
			if (entity.getSegment().getArrExplicitMember() != null)
			{
				for (int i = 0; i < entity.getSegment().getArrExplicitMember().size(); i++)
				{
					if (entity.getSegment().getArrExplicitMember().get(i) != null)
					{
						arrayList.add(((global::com.brarozo.xbrl.validator.dao.ExplicitMember)entity.getSegment().getArrExplicitMember().get(i)).getTextContent());
					}
				}
			}
			return arrayList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			173,
			104,
			107,
			107,
			107,
			107
		})]
		public Context()
		{
			// Every reference field starts non-null here, so the getters and equals can
			// dereference them on a freshly built context.
			this.id = "";
			this.segment = new global::com.brarozo.xbrl.validator.dao.Segment();
			this.entity = new global::com.brarozo.xbrl.validator.dao.Entity();
			this.period = new global::com.brarozo.xbrl.validator.dao.Period();
		}

		public virtual void setId(global::System.String id)
		{
			this.id = id;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			86,
			102,
			112,
			103,
			118,
			127,
			7,
			101,
			63,
			19,
			232,
			61,
			250,
			73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Lcom/brarozo/xbrl/validator/dao/Entity;)Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getDimension(global::com.brarozo.xbrl.validator.dao.Entity entity)
		{
			global::java.util.List arrayList = new global::java.util.ArrayList();
			if (entity.getSegment().getArrExplicitMember() != null)
			{
				for (int i = 0; i < entity.getSegment().getArrExplicitMember().size(); i++)
				{
					if (entity.getSegment().getArrExplicitMember().get(i) != null)
					{
						global::java.util.Iterator keys = ((global::com.brarozo.xbrl.validator.dao.ExplicitMember)entity.getSegment().getArrExplicitMember().get(i)).getDimension().keySet().iterator();
						while (keys.hasNext())
						{
							object key = keys.next();
							arrayList.add((string)((global::com.brarozo.xbrl.validator.dao.ExplicitMember)entity.getSegment().getArrExplicitMember().get(i)).getDimension().get(key));
						}
					}
				}
			}
			return arrayList;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			180,
			104,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Context(global::System.String id)
		{
			// Only the id is set here; segment, entity and period stay null and linenumber stays 0
			// until their setters run.
			this.id = id;
		}

		public virtual void setSegm(global::com.brarozo.xbrl.validator.dao.Segment segm)
		{
			this.segment = segm;
		}

		[global::IKVM.Attributes.LineNumberTable(83)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::System.String toString()
		{
			return new global::java.lang.StringBuilder(global::java.lang.String.valueOf((object)this.id)).append(" - Line: ").append(this.getLinenumber()).toString();
		}

		public virtual void setPeriod(global::com.brarozo.xbrl.validator.dao.Period period)
		{
			this.period = period;
		}

		public virtual void setEntity(global::com.brarozo.xbrl.validator.dao.Entity entity)
		{
			this.entity = entity;
		}

		// Wraps this reference in the Java Serializable struct, so a Context can be passed where
		// that interface type is expected.
		public static implicit operator global::java.io.Serializable(global::com.brarozo.xbrl.validator.dao.Context o)
		{
			global::java.io.Serializable serializable;
			serializable.__ref = o;
			return serializable;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Field state is written by the runtime's Java-style serialization helper instead of
			// by listing the fields here.
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The explicit interface entry point forwards to the protected virtual method, so
			// subclasses can change how data is written.
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected Context(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The deserialization constructor fills the fields from the stored info through
			// readObject, not from the defaults set by the public constructor.
			ikvm.@internal.Serialization.readObject(this, info);
		}

		private global::System.String id;

		private global::com.brarozo.xbrl.validator.dao.Segment segment;

		private global::com.brarozo.xbrl.validator.dao.Entity entity;

		private global::com.brarozo.xbrl.validator.dao.Period period;

		private int linenumber;
	}
}
