/*
 * Keeps five values, a local name, a dimension name, a dimension attribute name, a Saxon NodeInfo
 * and a text content string, plus a line number, and overrides hashCode over those five.
 * Serialization goes through IKVM's helper, as in the other serializable classes of this
 * namespace.
 */
namespace com.brarozo.xbrl.validator.dao
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class TypedMember : global::java.lang.Object, java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private string localName;
		private string dimensionName;
		private string dimensionAttrName;
		private global::net.sf.saxon.om.NodeInfo childNode;
		private string textContent;
		private int linenumber;
		public virtual string getDimensionName()
		{
			return dimensionName;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(9)]
		public TypedMember()
		{
		}
		public virtual string getLocalName()
		{
			return localName;
		}
		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}
		public virtual void setDimensionName(string dimensionName)
		{
			this.dimensionName = dimensionName;
		}
		public virtual string getDimensionAttrName()
		{
			return dimensionAttrName;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			171,
			96,
			98,
			100,
			60,
			130,
			67,
			129,
			119,
			229,
			61,
			194,
			100,
			60,
			130,
			100,
			60,
			130,
			100,
			60,
			130
		})]
		public override int hashCode()
		{
			// Combines the fields with the multiply-by-31 scheme, where a null field adds 0;
			// linenumber is left out, so two objects that differ only in line number hash alike.
			// With all five fields null the running value goes 1, 31, 961, 29791, 923521 and ends
			// at 28629151.
			int num = 1;
			// Uses the node's own hashCode, so whether two nodes hash equally depends on how the
			// NodeInfo implementation defines hashCode.
			num = 31 * num + ((this.childNode == null) ? 0 : this.childNode.hashCode());
			// instancehelper_hashCode gives Java's String.hashCode, so string fields hash the same
			// way they would under Java.
			num = 31 * num + ((this.dimensionAttrName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.dimensionAttrName));
			num = 31 * num + ((this.dimensionName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.dimensionName));
			num = 31 * num + ((this.localName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.localName));
			num = 31 * num + ((this.textContent == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.textContent));
			// Large field hashes make the products overflow; in C#'s default unchecked context the
			// value wraps, as Java's int does.
			return num;
		}
		public virtual void setDimensionAttrName(string dimensionAttrName)
		{
			this.dimensionAttrName = dimensionAttrName;
		}
		public virtual string getTextContent()
		{
			return textContent;
		}
		public virtual void setTextContent(string textContent)
		{
			this.textContent = textContent;
		}
		public virtual global::net.sf.saxon.om.NodeInfo getChildNode()
		{
			return childNode;
		}
		// The parameter name differs from the field, but the value is stored unchanged as
		// childNode, which hashCode then reads.
		public virtual void setChildNode(global::net.sf.saxon.om.NodeInfo typedChild)
		{
			childNode = typedChild;
		}
		public virtual int getLinenumber()
		{
			return linenumber;
		}
		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		[global::IKVM.Attributes.HideFromJava]
		protected TypedMember(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
