/*
 * Holds a context entity's identifier, made of a scheme and a value, along with the source line it
 * came from. equals treats two identifiers as equal when their scheme and value match, ignoring
 * the line number, and returns false if the comparison throws, for example on a null argument.
 */
using java.lang;

namespace com.brarozo.xbrl.validator.dao
{
	public class Identifier : Object
	{
		public virtual string getScheme()
		{
			return this.scheme;
		}

		public virtual string getValue()
		{
			return this.value;
		}

		public virtual bool equals(Identifier identifier)
		{
			try
			{
				if (String.instancehelper_equals(this.getScheme(), identifier.getScheme()) && String.instancehelper_equals(this.getValue(), identifier.getValue()))
				{
					return true;
				}
			}
			catch (global::System.Exception)
			{
				return false;
			}
			return false;
		}

		public Identifier()
		{
		}

		public virtual void setScheme(string scheme)
		{
			this.scheme = scheme;
		}

		public virtual void setValue(string value)
		{
			this.value = value;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		private string scheme;

		private string value;

		private int linenumber;
	}
}
