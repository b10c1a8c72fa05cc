/*
 * A serializable holder for one reference element's local name, type, id, label, role, lang and
 * line number. The values are only stored and returned, with no checks. Serialization in both
 * directions goes through the IKVM runtime helpers, so the type implements both
 * java.io.Serializable and .NET ISerializable.
 */
namespace com.brarozo.xbrl.validator.dao
{
	[global::IKVM.Attributes.Implements(new string[] {
		"java.io.Serializable"})]
	[global::System.Serializable]
	public class Reference : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private string localName;
		private string type;
		private string id;
		private string label;
		private string role;
		private string lang;
		// The constructor does not set this, so it stays 0 until setLinenumber is called.
		private int linenumber;
		public virtual string getLabel()
		{
			return label;
		}
		public virtual string getType()
		{
			return type;
		}
		// Every string field starts empty rather than null, so a getter returns "" for any value
		// never set.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Reference()
		{
			localName = "";
			type = "";
			id = "";
			label = "";
			role = "";
			lang = "";
		}
		public virtual string getLocalName()
		{
			return localName;
		}
		// Setters store the value exactly as given, null included, which replaces the empty
		// default.
		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}
		public virtual void setType(string type)
		{
			this.type = type;
		}
		public virtual string getId()
		{
			return id;
		}
		public virtual void setId(string id)
		{
			this.id = id;
		}
		public virtual void setLabel(string label)
		{
			this.label = label;
		}
		public virtual string getRole()
		{
			return role;
		}
		public virtual void setRole(string role)
		{
			this.role = role;
		}
		public virtual string getLang()
		{
			return lang;
		}
		public virtual void setLang(string lang)
		{
			this.lang = lang;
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
			// Writing fields is delegated to the IKVM helper, which applies Java serialization to
			// this object.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// The explicit interface member forwards to the protected virtual method, so a subclass
		// can change what gets written.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected Reference(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// This path restores fields through the IKVM helper and does not run the default
			// constructor body, so the empty-string defaults are not applied first.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
