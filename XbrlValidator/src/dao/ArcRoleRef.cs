/*
 * Plain data holder for one link:arcroleRef element: its local name, arcrole URI, href, role, type
 * and source line number, each written and read through a setter and getter pair, plus a one-line
 * text form. The validator reads the href and the arcrole URI from it.
 */
#pragma warning disable 1591

namespace com.brarozo.xbrl.validator.dao
{
	using System.Runtime.CompilerServices;

	public class ArcRoleRef : java.lang.Object
	{
		private string localName;
		private string arcroleURI;
		private string href;
		private string role;
		private string type;
		/// <summary>
		/// Stays 0 until setLinenumber is called.
		/// </summary>
		private int linenumber;

		public virtual string getHref()
		{
			return href;
		}

		public virtual string getArcroleURI()
		{
			return arcroleURI;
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

		public ArcRoleRef()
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

		public virtual void setArcroleURI(string arcroleURI)
		{
			this.arcroleURI = arcroleURI;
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Appends each field after a fixed label; Java's StringBuilder appends a null string
			// as the text null, so unset fields show as null.
			return (new java.lang.StringBuilder()).append("link:arcroleRef - type: ").append(getType()).append(" - href: ").append(getHref()).append(" - role: ").append(getRole()).append(" - arcRoleURI: ").append(getArcroleURI()).append(" - Line: ").append(getLinenumber()).toString();
		}
	}

}
#pragma warning restore 1591
