/*
 * Stores a taxonomy's namespace, prefix and location as unchecked strings that start null, with a
 * hash that depends only on the namespace.
 */
using System;

namespace com.brarozo.xbrl.validator.dao{
	public class TaxonomiesDetail : java.lang.Object {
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
		
		/// <summary>
		/// The hash is 31 plus the namespace hash, or exactly 31 when the namespace is null; the
		/// prefix and location never affect it.
		/// </summary>
		public override int hashCode()
		{
			int result = 1;
			result = 31 * result
					+ ((nameSpace == null) ? 0 : java.lang.String.instancehelper_hashCode(nameSpace));
			return result;
		}
		public virtual void setNameSpace(string arrNameSpace)
		{
				nameSpace = arrNameSpace;
		}
		public virtual string getPrefix()
		{
			return prefix;
		}

		public virtual void setPrefix(string arrPrefix)
		{
			prefix = arrPrefix;
		}
		
		public virtual void setLocation(string arrLocation)
		{
			location = arrLocation;
		}
	}
}
