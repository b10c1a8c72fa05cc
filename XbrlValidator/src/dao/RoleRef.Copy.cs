/*
 * Holds the attributes of the element that toString labels link:roleRef (local name, roleURI,
 * href, type and role) plus the line it was read from. Every string field starts as an empty
 * string, so an unset value prints as "" rather than null. linenumber starts at 0 until
 * setLinenumber is called.
 */
using System;

namespace com.brarozo.xbrl.validator.dao
{
	[Serializable]
	public class RoleRef : global::java.lang.Object, global::java.io.Serializable.__Interface
	{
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

		private string localName = "";
		private string roleURI = "";
		private string href = "";
		private string type = "";

		private string role = "";
		private int linenumber;

		public virtual int getLinenumber()
		{
			return linenumber;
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

		public override string toString()
		{
			// localName is not part of this text, and the roleURI value appears under the label
			// arcRoleURI.
			return new global::java.lang.StringBuilder("link:roleRef - type: ").append(getType()).append(" - href: ").append(getHref()).append(" - role: ").append(getRole())
				.append(" - arcRoleURI: ").append(getRoleURI()).append(" - Line: ").append(getLinenumber()).toString();
		}
	}
}
