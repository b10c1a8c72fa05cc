/*
 * Mutable holder for the attributes of one link:arcroleRef element: href, role, type, arcrole URI,
 * a local name and the source line where the element was found. Values are set one by one through
 * the setters, and ToString renders them as a single descriptive line.
 */
namespace com.brarozo.xbrl.validator.dao
{
	public class ArcRoleRef
	{
		private string localName;
		private string href, role, type, arcroleURI;
		/// <summary>
		/// Defaults to 0 until setLinenumber is called.
		/// </summary>
		private int linenumber;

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

		public virtual string getArcroleURI()
		{
			return arcroleURI;
		}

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


		public override string ToString()
		{
			// localName is not part of this text. A field that was never set is null and
			// concatenates as empty text, so it shows as " - role:  - ".
			return "link:arcroleRef - type: " + getType() + " - href: " + getHref() + " - role: " + getRole() + " - arcRoleURI: " + getArcroleURI() + " - Line: " + getLinenumber();
		}
	}

}
