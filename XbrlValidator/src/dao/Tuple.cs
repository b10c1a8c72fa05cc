/*
 * Holds one tuple read from an XBRL instance as a mutable record: its attributes and reported
 * values as strings, the items it contains and any nested tuples, so together they form a tree.
 * The constructor only sets up the two lists, two empty strings and the false flags; everything
 * else is filled in afterwards through the setters. The getters return exactly what was stored,
 * with no checks or conversion.
 */
using System;

namespace com.brarozo.xbrl.validator.dao
{
	public class Tuple : java.lang.Object
	{
		/// <summary>
		/// Unlike the other string fields, which stay null until set, xsiNil and xmllang start as
		/// empty strings.
		/// </summary>
		private string xsiNil;
		private bool InvalidAttrFlag;
		private string xmllang;
		[IKVM.Attributes.Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/InsElement;>;")]
		private java.util.ArrayList tupleItem;
		[IKVM.Attributes.Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Tuple;>;")]
		private java.util.ArrayList childTuple;
		private bool precisionflag;
		private string PeriodType;
		private string localName;
		/// <summary>
		/// Stays 0 until setLinenumber is called.
		/// </summary>
		private int linenumber;
		private string id;
		private string contextRef;
		private string decimals;
		private string decimalsAttributeName;
		private string unitRef;
		private string reportValue;
		private string scale;
		private string format;

		[IKVM.Attributes.Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/InsElement;>;")]
		public virtual java.util.ArrayList getTupleItem()
		{
			// Returns the stored list itself, not a copy, so anything a caller adds to it changes
			// this tuple.
			return tupleItem;
		}

		[IKVM.Attributes.Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Tuple;>;")]
		public virtual java.util.ArrayList getChildTuple()
		{
			return childTuple;
		}

		public virtual string getLocalName()
		{
			return localName;
		}

		public virtual string getContextRef()
		{
			return contextRef;
		}

		public virtual string getUnitRef()
		{
			return unitRef;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 147, 232, 87, 235, 83, 231, 71, 107, 107, 139, 231, 11 })]
		public Tuple()
		{
			xsiNil = "";
			InvalidAttrFlag = false;
			xmllang = "";
			// Both lists start empty rather than null, so a caller can append to the results of
			// getTupleItem and getChildTuple straight after construction.
			tupleItem = new java.util.ArrayList();
			childTuple = new java.util.ArrayList();
			precisionflag = false;
		}

		public virtual string getPeriodType()
		{
			return PeriodType;
		}

		public virtual void setPeriodType(string periodType)
		{
			PeriodType = periodType;
		}

		public virtual bool isInvalidAttrFlag()
		{
			return InvalidAttrFlag;
		}

		public virtual void setInvalidAttrFlag(bool invalidAttrFlag)
		{
			InvalidAttrFlag = invalidAttrFlag;
		}

		public virtual bool isPrecisionflag()
		{
			return precisionflag;
		}

		public virtual void setPrecisionflag(bool precisionflag)
		{
			this.precisionflag = precisionflag;
		}

		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}

		[IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/InsElement;>;)V")]
		public virtual void setTupleItem(java.util.ArrayList tupleItem)
		{
			// Keeps the caller's list reference, so later changes made through either reference
			// are shared; passing null makes getTupleItem return null.
			this.tupleItem = tupleItem;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual string getId()
		{
			return id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual void setContextRef(string contextRef)
		{
			this.contextRef = contextRef;
		}

		public virtual string getDecimals()
		{
			return decimals;
		}

		public virtual void setDecimals(string decimals)
		{
			this.decimals = decimals;
		}

		public virtual string getDecimalsAttributeName()
		{
			return decimalsAttributeName;
		}

		public virtual void setDecimalsAttributeName(string decimalsAttributeName)
		{
			this.decimalsAttributeName = decimalsAttributeName;
		}

		public virtual void setUnitRef(string unitRef)
		{
			this.unitRef = unitRef;
		}

		public virtual string getReportValue()
		{
			return reportValue;
		}

		public virtual void setReportValue(string reportValue)
		{
			this.reportValue = reportValue;
		}

		public virtual string getXsiNil()
		{
			return xsiNil;
		}

		public virtual void setXsiNil(string xsiNil)
		{
			this.xsiNil = xsiNil;
		}

		public virtual string getXmllang()
		{
			return xmllang;
		}

		public virtual void setXmllang(string xmllang)
		{
			this.xmllang = xmllang;
		}

		[IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Tuple;>;)V")]
		public virtual void setChildTuple(java.util.ArrayList childTuple)
		{
			// Replaces the child list by reference in the same way as setTupleItem; any list built
			// up before through getChildTuple is dropped.
			this.childTuple = childTuple;
		}

		public virtual string getScale()
		{
			return scale;
		}

		public virtual void setScale(string scale)
		{
			this.scale = scale;
		}

		public virtual string getFormat()
		{
			return format;
		}

		public virtual void setFormat(string format)
		{
			this.format = format;
		}
	}
}
