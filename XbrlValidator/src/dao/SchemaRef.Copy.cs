/*
 * Holds one schemaRef's href and type, each defaulting to an empty string, plus its line and
 * column, which default to 0 until set. It serializes as a plain value object.
 */
using java.lang;

using com.brarozo.xbrl.validator.dao;

namespace com.brarozo.xbrl.validator.dao
{
	[System.Serializable]
	public class SchemaRef : java.lang.Object, global::java.io.Serializable.__Interface
	{
		private string href;

		private string type;

		private int linenumber;

		private int columnNumber;

		public virtual string getHref()
		{
			return this.href;
		}

		public virtual string getType()
		{
			return this.type;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual int getColumnNumber()
		{
			return this.columnNumber;
		}

		public SchemaRef()
		{
			this.href = "";
			this.type = "";
		}

		public virtual void setHref(string href)
		{
			this.href = href;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual void setColumnNumber(int columnNumber)
		{
			this.columnNumber = columnNumber;
		}

		public override string toString()
		{
			return new StringBuilder("link:schemaRef - type: ").append(this.getType()).append(" - href: ").append(this.getHref()).append(" - Line: ").append(this.getLinenumber()).append(" - Column: ").append(this.getColumnNumber()).toString();
		}
	}
}
