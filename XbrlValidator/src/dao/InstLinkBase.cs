/*
 * Holds the type, href, arc role and line number read for one link item, with plain getters and
 * setters.
 */
using ikvm.runtime;
using java.lang;

using Exception = System.Exception;

namespace com.brarozo.xbrl.validator.dao
{
	public class InstLinkBase : Object
	{
		public virtual string getType()
		{
			return this.type;
		}

		public virtual string getHref()
		{
			return this.href;
		}

		public virtual string getArcRole()
		{
			return this.arcRole;
		}

		/// <summary>
		/// The strings start empty rather than null, so getters return "" until a setter runs, and
		/// linenumber keeps its default of 0.
		/// </summary>
		public InstLinkBase()
		{
			this.type = "";
			this.href = "";
			this.arcRole = "";
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual void setHref(string href)
		{
			this.href = href;
		}

		public virtual void setArcRole(string arcRole)
		{
			this.arcRole = arcRole;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		private string type;

		private string href;

		private string arcRole;

		private int linenumber;
	}
}
