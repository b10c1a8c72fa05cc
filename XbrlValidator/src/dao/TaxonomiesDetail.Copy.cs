/*
 * Mutable record tying a taxonomy namespace to its prefix and location. The fields are internal,
 * so code in the same assembly can also read or set them directly, bypassing the accessors.
 */
namespace com.brarozo.xbrl.validator.dao
{
	public class TaxonomiesDetail : object
	{
		internal string nameSpace;
		internal string prefix;
		internal string location;


		public virtual string getLocation()
		{
			return location;
		}

		public virtual string getNameSpace()
		{
			return nameSpace;
		}

	    public virtual void setNameSpace(string arrNameSpace)
		{
			this.nameSpace = arrNameSpace;
		}

		public virtual string getPrefix()
		{
			return prefix;
		}

		public virtual void setPrefix(string arrPrefix)
		{
			this.prefix = arrPrefix;
		}



		public virtual void setLocation(string arrLocation)
		{
			this.location = arrLocation;
		}
	}
}
