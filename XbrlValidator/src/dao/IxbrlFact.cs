/*
 * Carries one fact's attributes as strings, plus the source line number. Accessors read and write
 * the fields directly, with no checks or conversions. Each getContextRef value is what
 * chk_UnUsedContext compares, exactly, against context ids.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace com.brarozo.xbrl.validator.dao
{
	public class IxbrlFact : global::java.lang.Object
	{
		private string localName;

		private string contextRef;

		private string decimals;

		private string decimalsAttributeName;

		private string unitRef;

		private string reportValue;

		private string xsiNil;

		private string scale;

		private string format;

		private string sign;

		/// <summary>
		/// Stays 0 until setLinenumber is called.
		/// </summary>
		private int linenumber;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			37, 232, 36, 235, 93, 107, 107, 107, 107, 107,
			107, 107, 107, 107
		})]
		public IxbrlFact()
		{
			// Every string field starts as "", so its getter returns a non-null value until a
			// setter stores null. Setters accept null without a check.
			this.xsiNil = "";
			this.localName = "";
			this.decimalsAttributeName = "";
			this.contextRef = "";
			this.decimals = "";
			this.unitRef = "";
			this.reportValue = "";
			this.scale = "";
			this.sign = "";
			this.format = "";
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual void setContextRef(string contextRef)
		{
			this.contextRef = contextRef;
		}

		public virtual void setXsiNil(string xsiNil)
		{
			this.xsiNil = xsiNil;
		}

		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}

		public virtual void setUnitRef(string unitRef)
		{
			this.unitRef = unitRef;
		}

		public virtual void setScale(string scale)
		{
			this.scale = scale;
		}

		public virtual void setSign(string sign)
		{
			this.sign = sign;
		}

		public virtual void setDecimals(string decimals)
		{
			this.decimals = decimals;
		}

		public virtual void setReportValue(string reportValue)
		{
			this.reportValue = reportValue;
		}

		public virtual string getUnitRef()
		{
			return this.unitRef;
		}

		/// <summary>
		/// The comparison in chk_UnUsedContext is case-sensitive and does not trim, so a reference
		/// that differs from the id only by letter case or surrounding spaces leaves the context
		/// reported as unused.
		/// </summary>
		public virtual string getContextRef()
		{
			return this.contextRef;
		}

		public virtual string getLocalName()
		{
			return this.localName;
		}

		public virtual string getReportValue()
		{
			return this.reportValue;
		}

		public virtual string getDecimals()
		{
			return this.decimals;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual string getScale()
		{
			return this.scale;
		}

		public virtual string getSign()
		{
			return this.sign;
		}

		public virtual string getDecimalsAttributeName()
		{
			return this.decimalsAttributeName;
		}

		public virtual void setDecimalsAttributeName(string decimalsAttributeName)
		{
			this.decimalsAttributeName = decimalsAttributeName;
		}

		public virtual string getXsiNil()
		{
			return this.xsiNil;
		}

		/// <summary>
		/// Unlike most fields, format and decimalsAttributeName have both a getter and a setter in
		/// one place, and both start as "" from the constructor.
		/// </summary>
		public virtual string getFormat()
		{
			return this.format;
		}

		public virtual void setFormat(string format)
		{
			this.format = format;
		}
	}
}
