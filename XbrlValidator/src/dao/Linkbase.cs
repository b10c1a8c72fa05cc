/*
 * Stores an id and an int line number, and supports both Java and .NET serialization by handing
 * the reading and writing of fields to IKVM's serialization helper.
 */
namespace com.brarozo.xbrl.validator.dao
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class Linkbase : global::java.lang.Object, java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private string id;
		private int linenumber;
		public virtual string getId()
		{
			return id;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			154,
			104,
			107
		})]
		public Linkbase()
		{
			// Starting from an empty string means getId returns a non-null value unless
			// setId(null) is called; linenumber keeps its default of 0.
			id = "";
		}
		public virtual void setId(string id)
		{
			this.id = id;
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
		// The explicit interface method forwards to the protected virtual one, so a subclass that
		// overrides GetObjectData is still used when the object is serialized through
		// ISerializable.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		[global::IKVM.Attributes.HideFromJava]
		protected Linkbase(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
