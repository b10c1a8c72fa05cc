using com.brarozo.xbrl.validator.dao;
using java.lang;

namespace com.brarozo.xbrl.validator.dao
{
	/// <summary> Class instantiates all the components that a Instance Element contains
	/// </summary>
	public class InsElement:java.lang.Object
	{
		private bool primary;
		private Context context;
		private System.String periodType = null;
		private bool invalidAttrFlag;
		private bool precisionflag = false;
		private System.String xsiNil = "";
		private System.String xmllang = "";
		private System.String localName;
		private System.String id;
		private System.String contextRef;
		private System.String decimals;
		private System.String unitRef;
		private System.String reportValue;
		private System.String decimalsAttributeName;
		private System.String scale;
		private System.String format;
		private int linenumber;
		
		public virtual System.String getLocalName()
		{
			return localName;
		}
		
		public virtual System.String getContextRef()
		{
			return contextRef;
		}
		
		/// <summary> Constructor Method
		/// 
		/// </summary>
		/// <param name="localName">local Name of the element.
		/// </param>
		public InsElement(System.String localName)
		{
			// Unlike the parameterless constructor, this one leaves id, contextRef, decimals,
			// unitRef and reportValue null. In getXml a null contextRef means no contextRef attribute,
			// and a null value gives an empty body.
			periodType = null;
			primary = false;
			precisionflag = false;
			this.localName = localName;
		}
        public virtual System.String getDecimals()
		{
			return decimals;
		}
		
		public virtual System.String getId()
		{
			return id;
		}
		
		public virtual Context getContext()
		{
			return context;
		}
		
		public virtual System.String getUnitRef()
		{
			return unitRef;
		}
		
		public virtual System.String getReportValue()
		{
			return reportValue;
		}
		
		/// <returns> Returns the linenumber.
		/// </returns>
        public virtual int getLinenumber()
		{
			return this.linenumber;
		}
		
		public virtual System.String getDecimalsAttributeName()
		{
			return decimalsAttributeName;
		}
		
		public virtual System.String getXsiNil()
		{
			return xsiNil;
		}
		
		public virtual System.String getXmllang()
		{
			return xmllang;
		}
		
		public virtual System.String getScale()
		{
			return scale;
		}
		
		/// <summary> Constructor Method
		/// 
		/// </summary>
		public InsElement()
		{
			xsiNil = "";
			xmllang = "";
			periodType = null;
			primary = false;
			precisionflag = false;
			
			// Empty strings here let getXml write the start tag. decimalsAttributeName, scale and
			// format still start null.
			localName = "";
			id = "";
			contextRef = "";
			decimals = "";
			unitRef = "";
			reportValue = "";
		}
		
		public virtual void  setLocalName(System.String localName)
		{
			this.localName = localName;
		}
		
		public virtual bool isPrecisionflag()
		{
			return precisionflag;
		}
		
		/// <summary>To know if the fact is primary or not? </summary>
		/// <returns> returns boolean value true or false
		/// </returns>
		public virtual bool isPrimary()
		{
			return primary;
		}
		
		/// <summary> To set boolean value</summary>
		/// <param name="isPrimary">boolean values
		/// </param>
		public virtual void  setPrimary(bool isPrimary)
		{
			this.primary = isPrimary;
		}
		
		/// <summary> To set context
		/// </summary>
		/// <param name="context">Holds context
		/// </param>
		public virtual void  setContext(Context context)
		{
			this.context = context;
		}
		
		/// <summary> To get period type
		/// </summary>
		/// <returns> returns period type
		/// </returns>
		public virtual System.String getPeriodType()
		{
			return periodType;
		}
		
		/// <summary> To set period type
		/// </summary>
		/// <param name="periodType">Holds period type
		/// </param>
		public virtual void  setPeriodType(System.String periodType)
		{
			this.periodType = periodType;
		}
		
		/// <returns> the invalidAttrFlag
		/// </returns>
		public virtual bool isInvalidAttrFlag()
		{
			return invalidAttrFlag;
		}
		
		/// <param name="invalidAttrFlag">the invalidAttrFlag to set
		/// </param>
		public virtual void  setInvalidAttrFlag(bool invalidAttrFlag)
		{
			this.invalidAttrFlag = invalidAttrFlag;
		}
		
		public virtual void  setPrecisionflag(bool precisionlag)
		{
			this.precisionflag = precisionlag;
		}
		
		public virtual void  setId(System.String id)
		{
			this.id = id;
		}
		
		public virtual void  setContextRef(System.String contextRef)
		{
			this.contextRef = contextRef;
		}
		
		public virtual void  setDecimals(System.String decimals)
		{
			this.decimals = decimals;
		}
		
		public virtual void  setUnitRef(System.String unitRef)
		{
			this.unitRef = unitRef;
		}
		
		public virtual void  setXsiNil(System.String xsiNil)
		{
			this.xsiNil = xsiNil;
		}
		
		public virtual void  setReportValue(System.String reportValue)
		{
			this.reportValue = reportValue;
		}
		
		public virtual void  setDecimalsAttributeName(System.String decimalsAttributeName)
		{
			this.decimalsAttributeName = decimalsAttributeName;
		}
		
		public virtual void  setScale(System.String scale)
		{
			this.scale = scale;
		}
		
		public virtual System.String getFormat()
		{
			return format;
		}
		
		public virtual void  setFormat(System.String format)
		{
			this.format = format;
		}
		
		public virtual void  setXmllang(System.String xmllang)
		{
			this.xmllang = xmllang;
		}
		
		/// <param name="linenumber">The linenumber to set.
		/// </param>
        public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public override System.String ToString()
		{            
            return new StringBuilder("Element: ").append(getLocalName()).append(" - ").append(getContextRef()).append(" - ").append(getReportValue()).append(" - ").append(getLinenumber()).toString();
		}

		/// <seealso cref="Object.hashCode()">
		/// </seealso>
		public override int GetHashCode()
		{
			// Hashes only name, context ref, decimals, value, unit, language and nil marker. Id,
			// line number, context object, flags, scale and format are left out, so the same fact
			// repeated on another line hashes alike.
			int PRIME = 31;
			int result = 1;
			result = PRIME * result + ((contextRef == null)?0:contextRef.GetHashCode());
			result = PRIME * result + ((decimals == null)?0:decimals.GetHashCode());
			result = PRIME * result + ((localName == null)?0:localName.GetHashCode());
			result = PRIME * result + ((reportValue == null)?0:reportValue.GetHashCode());
			result = PRIME * result + ((unitRef == null)?0:unitRef.GetHashCode());
			result = PRIME * result + ((xmllang == null)?0:xmllang.GetHashCode());
			result = PRIME * result + ((xsiNil == null)?0:xsiNil.GetHashCode());
			return result;
		}
		/// <summary> 
		/// To return XMl String which represents the InsElement Object in XMl aswell.
		/// </summary>
		/// <returns> XMl String which represents the InsElement Object in XMl aswell.
		/// </returns>
		virtual public System.String getXml()
		{
			StringBuilder sb = new StringBuilder();

            if (getLocalName() != null)
            {
                // The start tag is written for any non-null name, and contextRef only when set.
                // Attributes follow a fixed order, and their values are written as stored.
                sb.append(new StringBuilder("<" + getLocalName()).toString());
            }
            if (getContextRef() != null)
            {
                sb.append(new StringBuilder(" contextRef=" + "\"" + getContextRef() + "\"").toString());
            }
            if (getUnitRef() != null && !getUnitRef().Equals(""))
			{
				sb.append(new StringBuilder(" unitRef=\"" + getUnitRef() + "\"").toString());
			}

			if (getDecimals() != null && !getDecimals().Equals(""))
			{
				sb.append(new StringBuilder(" decimals=\"" + getDecimals() + "\"").toString());
			}

			if (getId() != null && !getId().Equals(""))
			{
				sb.append(new StringBuilder(" id=\"" + getId() + "\"").toString());
			}

			if (getXmllang() != null && !getXmllang().Equals(""))
			{
				sb.append(new StringBuilder(" xml:lang=\"" + getXmllang() + "\"").toString());
			}
			

			if (getXsiNil() != null && !getXsiNil().Equals(""))
			{
				sb.append(new StringBuilder(" xsi:nil=\"" + getXsiNil() + "\"").toString());
			}
			 
			

			if (getReportValue() != null)
			{
                // & must be replaced first, or the & in the later &lt; and &gt; would be escaped
                // again. "A<B & C" becomes "A&lt;B &amp; C". Quotes are left as they are.
                sb.append(new StringBuilder(">" + getReportValue().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</" + getLocalName() + ">\n").toString());
			}

			if (getReportValue() == null)
			{
                // A null value gives an empty element, the same output as an empty string. Every
                // fact ends with a newline.
                sb.append(new StringBuilder("></" + getLocalName() + ">\n").toString());
			}
			
			
			
			return sb.toString();
		}
	}
}
