/*
 * Holds the attributes of one link:roleRef that RoleRefValidator reads through these getters. The
 * string fields start empty and the line number starts at 0. toString joins every field into one
 * descriptive line, and serialization is passed to the IKVM runtime helpers.
 */
namespace com.brarozo.xbrl.validator.dao
{
	[global::IKVM.Attributes.Implements(new string[] {
		"java.io.Serializable"})]
	[global::System.Serializable]
	public class RoleRef : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private string localName;
		// chkRoleURIPrimary compares this with the literal 'NULL', and chkRoleURI compares it with
		// the roleURI of the matched roleType.
		private string roleURI;
		// RoleRefValidator splits this at the first '#': the part before it names a document and
		// the part after it is an id.
		private string href;
		private string type;
		private string role;
		// Left at 0 by the constructor until setLinenumber runs; toString prints it.
		private int linenumber;
		public virtual string getRoleURI()
		{
			return roleURI;
		}
		public virtual string getHref()
		{
			return href;
		}
		public virtual string getType()
		{
			return type;
		}
		public virtual string getRole()
		{
			return role;
		}
		public virtual int getLinenumber()
		{
			return linenumber;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RoleRef()
		{
			localName = "";
			roleURI = "";
			href = "";
			type = "";
			role = "";
		}
		public virtual string getLocalName()
		{
			return localName;
		}
		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}
		public virtual void setRoleURI(string roleURI)
		{
			this.roleURI = roleURI;
		}
		public virtual void setHref(string href)
		{
			this.href = href;
		}
		public virtual void setRole(string role)
		{
			this.role = role;
		}
		public virtual void setType(string type)
		{
			this.type = type;
		}
		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new global::java.lang.StringBuilder("link:roleRef - type: ").append(getType()).append(" - href: ").append(getHref()).append(" - role: ").append(getRole()).append(" - arcRoleURI: ")
				.append(getRoleURI())
				.append(" - Line: ")
				.append(getLinenumber())
				.toString();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected RoleRef(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Fields come from the IKVM helper and the default constructor body does not run, so
			// the empty-string defaults are not set on this path.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
