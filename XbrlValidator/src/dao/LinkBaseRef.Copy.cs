/*
 * Holds one link reference as plain mutable state: arcrole, href, role and type strings that start
 * empty rather than null, plus an integer line number that starts at zero. Every getter returns
 * the stored field unchanged, and setters store whatever they are given.
 */
using System;

namespace com.brarozo.xbrl.validator.dao
{
	[Serializable()]
	public class LinkBaseRef : java.lang.Object, java.io.Serializable.__Interface
	{
		private string arcRole = "";
		private string href = "";
		private string role = "";
		private string type = "";

		private int linenumber;

		public virtual string getHref()
		{
			return href;
		}
		
		public virtual string getRole()
		{
			return role;
		}
		
		public virtual string getType()
		{
			return type;
		}
		public virtual string getArcRole()
		{
			return arcRole;
		}

		public virtual void setArcRole(string arcRole)
		{
			this.arcRole= arcRole;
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
		
		public virtual int getLinenumber()
		{
			return this.linenumber;
		}
		
		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}
		
		/// <summary>
		/// The text form is the href alone, so two references with the same href print identically.
		/// </summary>
		public override string toString()
		{
			return getHref();
		}

	}
}
