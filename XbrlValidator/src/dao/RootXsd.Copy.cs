using System;
using java.lang;
using java.util;

#if ikvm
using StringReader = java.io.StringReader;
#else
using StringReader = System.IO.StringReader;
#endif

namespace com.brarozo.xbrl.validator.dao
{

	//Root Xsd Object
    [Serializable]
	public class RootXsd : java.lang.Object, java.io.Serializable.__Interface
	{

        private java.util.ArrayList arrAttributeName = new java.util.ArrayList();
		private java.util.ArrayList arrAttributeValue = new java.util.ArrayList();
		private int linenumber;

		public virtual java.util.ArrayList getArrAttributeName()
		{
			return arrAttributeName;
		}

		public virtual java.util.ArrayList getArrAttributeValue()
		{
			return arrAttributeValue;
		}

		public virtual void setArrAttributeName(java.util.ArrayList arrAttributeName)
		{
			this.arrAttributeName = arrAttributeName;
		}

		public virtual void setArrAttributeValue(java.util.ArrayList arrAttributeValue)
		{
			this.arrAttributeValue = arrAttributeValue;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}
	}
}
