/*
 * Holds the values of one tuple as plain mutable fields: strings, a line number, a list of items
 * and a list of nested child tuples. Each field has a matching getter and setter, with no
 * validation and no required call order. The two list getters return the live list objects, so
 * callers can fill them in place, and child tuples can nest to any depth.
 */
using System;

namespace com.brarozo.xbrl.validator.dao
{
	public class Tuple
	{
		/// <summary>
		/// xsiNil and xmllang start as empty strings. The other string fields stay null until set,
		/// so only these two can be read without a null check.
		/// </summary>
		private System.String xsiNil = "";
	
		private System.String xmllang = "";
	
		/// <summary>
		/// The list starts empty and non-null. It is untyped, so nothing here limits what kinds of
		/// objects it holds.
		/// </summary>
		private java.util.ArrayList tupleItem = new java.util.ArrayList();
	
		private java.util.ArrayList childTuple = new java.util.ArrayList();
		
		private System.String localName;
		
		/// <summary>
		/// Stays 0 until setLinenumber is called.
		/// </summary>
		private int linenumber;
		
		private System.String id;
		
		private System.String contextRef;
		
		private System.String decimals;
        
        private System.String decimalsAttributeName;
		
		private System.String unitRef;
		
		private System.String reportValue;
		
		virtual public System.String getLocalName()
		{
			return localName;
		}
		
		virtual public java.util.ArrayList getTupleItem()
		{
			return tupleItem;
		}
		
		public Tuple()
		{
		}
		
		virtual public void  setLocalName(System.String localName)
		{
			this.localName = localName;
		}
		
		/// <summary>
		/// Stores the caller's list reference as given. Passing null makes getTupleItem return null
		/// afterwards.
		/// </summary>
		virtual public void  setTupleItem(java.util.ArrayList tupleItem)
		{
			this.tupleItem = tupleItem;
		}
		
		virtual public int getLinenumber()
		{
			return linenumber;
		}
		
		virtual public void  setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}
		
		virtual public System.String getId()
		{
			return id;
		}
		
		virtual public void  setId(System.String id)
		{
			this.id = id;
		}
		
		virtual public System.String getContextRef()
		{
			return contextRef;
		}
		
		virtual public void  setContextRef(System.String contextRef)
		{
			this.contextRef = contextRef;
		}
		
		virtual public System.String getDecimals()
		{
			return decimals;
		}
		
		virtual public void  setDecimals(System.String decimals)
		{
			this.decimals = decimals;
		}
        
        virtual public System.String getDecimalsAttributeName()
        {
            return decimalsAttributeName;
        }

        virtual public void setDecimalsAttributeName(System.String decimalsAttributeName)
        {
            this.decimalsAttributeName = decimalsAttributeName;
        }
		
		virtual public System.String getUnitRef()
		{
			return unitRef;
		}
		
		virtual public void  setUnitRef(System.String unitRef)
		{
			this.unitRef = unitRef;
		}

		virtual public System.String getReportValue()
		{
			return reportValue;
		}
		
		virtual public void  setReportValue(System.String reportValue)
		{
			this.reportValue = reportValue;
		}

		virtual public System.String getXsiNil()
		{
			return xsiNil;
		}
		
		 virtual public void setXsiNil(System.String xsiNil) 
		{
            this.xsiNil = xsiNil;
        }
		 virtual public System.String getXmllang()
		{
			return xmllang;
		}
		
		 virtual public void setXmllang(System.String xmllang) 
		{
            this.xmllang = xmllang;
        }
	
		virtual public java.util.ArrayList getChildTuple()
		{
			return childTuple;
		}
		
		/// <summary>
		/// Replaces the child list reference without copying it, so later changes to the caller's
		/// list show up here.
		/// </summary>
		virtual public void  setChildTuple(java.util.ArrayList childTuple)
		{
			this.childTuple = childTuple;
		}
		
	}
}
