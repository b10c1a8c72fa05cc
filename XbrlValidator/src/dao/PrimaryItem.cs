/*
 * Bundles an element id, a target role and references to a Context, an ExtendedLink and an Arcs
 * value with two lists of HypercubeItem, one named All and one NotAll. The lists are created empty
 * in the constructor, while every other field stays null until its setter runs. Getters hand back
 * the stored references, so callers change the lists in place, and setters swap in whatever
 * instance they are given. Serialization on both the Java and .NET sides goes through IKVM's
 * helper, which writes and reads the object's fields.
 */
namespace com.brarozo.xbrl.validator.dao
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class PrimaryItem : global::java.lang.Object, java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/HypercubeItem;>;")]
		private global::java.util.List hypercubeListAll;
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/HypercubeItem;>;")]
		private global::java.util.List hypercubeListNotAll;
		private string elementId;
		private global::com.brarozo.xbrl.validator.dao.Context context;
		private global::com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink;
		private string targetRole;
		private global::com.brarozo.xbrl.validator.dao.Arcs arc;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			149,
			232,
			72,
			235,
			101,
			235,
			19
		})]
		public PrimaryItem()
		{
			// Both lists are ArrayLists, so they keep insertion order and allow duplicates.
			hypercubeListAll = new global::java.util.ArrayList();
			hypercubeListNotAll = new global::java.util.ArrayList();
		}
		public virtual string getElementId()
		{
			return elementId;
		}
		public virtual void setElementId(string elementId)
		{
			this.elementId = elementId;
		}
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/HypercubeItem;>;")]
		public virtual global::java.util.List getHypercubeListAll()
		{
			return hypercubeListAll;
		}
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/HypercubeItem;>;)V")]
		public virtual void setHypercubeListAll(global::java.util.List hypercubeListAll)
		{
			// No copy is made, so later changes to the passed list show up here, and passing null
			// makes getHypercubeListAll return null.
			this.hypercubeListAll = hypercubeListAll;
		}
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/HypercubeItem;>;")]
		public virtual global::java.util.List getHypercubeListNotAll()
		{
			return hypercubeListNotAll;
		}
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/HypercubeItem;>;)V")]
		public virtual void setHypercubeListNotAll(global::java.util.List hypercubeListNotAll)
		{
			this.hypercubeListNotAll = hypercubeListNotAll;
		}
		public virtual global::com.brarozo.xbrl.validator.dao.Context getContext()
		{
			return context;
		}
		public virtual void setContext(global::com.brarozo.xbrl.validator.dao.Context context)
		{
			this.context = context;
		}
		public virtual global::com.brarozo.xbrl.validator.dao.ExtendedLink getExtendedLink()
		{
			return extendedLink;
		}
		public virtual void setExtendedLink(global::com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink)
		{
			this.extendedLink = extendedLink;
		}
		public virtual string getTargetRole()
		{
			return targetRole;
		}
		public virtual void setTargetRole(string targetRole)
		{
			this.targetRole = targetRole;
		}
		public virtual global::com.brarozo.xbrl.validator.dao.Arcs getArc()
		{
			return arc;
		}
		public virtual void setArc(global::com.brarozo.xbrl.validator.dao.Arcs arc)
		{
			this.arc = arc;
		}
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}
		// Forwards to the protected virtual method, so an override in a subclass also applies when
		// the runtime serializes through ISerializable.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		[global::IKVM.Attributes.HideFromJava]
		protected PrimaryItem(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization runs this constructor instead of the public one, so the lists are
			// not created fresh here and hold only what readObject restores.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
