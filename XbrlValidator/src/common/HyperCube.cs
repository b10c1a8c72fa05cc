/*
 * Models one node of a hypercube tree: a string value, an extended link role, and collections of
 * arcroles, Arcs, child element names, ExtendedLinks and nested child HyperCube nodes. The public
 * constructor creates every collection empty. Getters hand back the live collection objects, so
 * callers add to them in place, while setters swap in a new reference. Hashing reads only the
 * value string. State is written and restored through the Serialization helper's writeObject and
 * readObject calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using com.brarozo.xbrl.validator.common;
using com.brarozo.xbrl.validator.dao;
using ikvm.@internal;
using IKVM.Attributes;
using java.io;
using java.util;

namespace com.brarozo.xbrl.validator.common
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	public class HyperCube : java.lang.Object, Serializable.__Interface, ISerializable
	{
		// Nested cubes are kept in a hash set, and hashCode reads only value, so a cube's value
		// should be set before it is added here.
		[Signature("Ljava/util/HashSet<Lcom/brarozo/xbrl/validator/common/HyperCube;>;")]
		private HashSet child;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private List arcrole;

		// Holds Arcs objects, unlike arcrole, which holds plain strings.
		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;")]
		private List selfArcList;

		// A set, so adding the same element name twice keeps one entry.
		[Signature("Ljava/util/HashSet<Ljava/lang/String;>;")]
		private HashSet childElementSet;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;")]
		private List extendedLinks;

		private string value;

		private string extendedLinkRole;

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;")]
		public virtual List getExtendedLinks()
		{
			return this.extendedLinks;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;)V")]
		public virtual void setExtendedLinks(List extendedLinks)
		{
			this.extendedLinks = extendedLinks;
		}

		[Signature("()Ljava/util/HashSet<Ljava/lang/String;>;")]
		public virtual HashSet getChildElementSet()
		{
			return this.childElementSet;
		}

		[Signature("(Ljava/util/HashSet<Ljava/lang/String;>;)V")]
		public virtual void setChildElementSet(HashSet childElementSet)
		{
			this.childElementSet = childElementSet;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;")]
		public virtual List getSelfArcList()
		{
			return this.selfArcList;
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;)V")]
		public virtual void setSelfArcList(List selfArcList)
		{
			this.selfArcList = selfArcList;
		}

		public virtual string getValue()
		{
			return this.value;
		}

		public virtual void setValue(string value)
		{
			this.value = value;
		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getArcrole()
		{
			return this.arcrole;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setArcrole(List arcrole)
		{
			this.arcrole = arcrole;
		}

		[Signature("()Ljava/util/HashSet<Lcom/brarozo/xbrl/validator/common/HyperCube;>;")]
		public virtual HashSet getChild()
		{
			return this.child;
		}

		[Signature("(Ljava/util/HashSet<Lcom/brarozo/xbrl/validator/common/HyperCube;>;)V")]
		public virtual void setChild(HashSet child)
		{
			this.child = child;
		}

		public virtual string getExtendedLinkRole()
		{
			return this.extendedLinkRole;
		}

		public virtual void setExtendedLinkRole(string extendedLinkRole)
		{
			this.extendedLinkRole = extendedLinkRole;
		}

		[LineNumberTable(new byte[]
		{
			159,
			156,
			136,
			240,
			90,
			139,
			139,
			112,
			235,
			31
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HyperCube()
		{
			// All five collections start empty, so a fresh cube's getters return empty
			// collections, not null, unless a setter later passes null.
			this.child = new HashSet();
			this.arcrole = new ArrayList();
			this.selfArcList = new ArrayList();
			this.childElementSet = new HashSet();
			this.extendedLinks = new ArrayList();
		}

		[LineNumberTable(new byte[]
		{
			159,
			163,
			96,
			98,
			127,
			3
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = 1;
			// Worked example: a null value gives 31 * 1 + 0 = 31; otherwise the result is 31 plus
			// the string's hash, wrapping on int overflow.
			num = 31 * num + ((this.value == null) ? 0 : java.lang.String.instancehelper_hashCode(this.value));
			return num;
		}

		public static implicit operator Serializable(HyperCube _this)
		{
			Serializable result;
			// Lets a HyperCube be passed wherever the Java Serializable type is expected.
			result = Serializable.Cast(_this);
			return result;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Forwards to the protected virtual method, so subclasses can override what gets
			// written.
			this.GetObjectData(info, context);
		}

		[HideFromJava]
		protected HyperCube(SerializationInfo info, StreamingContext context)
		{
			// Restores the fields written by GetObjectData when the object is deserialized.
			Serialization.readObject(this, info);
		}
	}
}
