/*
 * XQuery exception that carries an optional vendor code and a link to a following exception, so
 * several errors can be chained.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;


namespace javax.xml.xquery
{
	[Serializable]
	public class XQException : global::java.lang.Exception
	{
		private string vendorCode;
		internal XQException nextException;

		public XQException(string message) : base(message)
		{
		}

		public XQException(string message, string vendorCode) : base(message)
		{
			this.vendorCode = vendorCode;
		}

		public virtual string getVendorCode()
		{
			return this.vendorCode;
		}

		public virtual XQException getNextException()
		{
			return this.nextException;
		}

		public virtual void setNextException(XQException next)
		{
			this.nextException = next;
		}

		/// <summary>
		/// Deserialization constructor. It is hidden from Java callers.
		/// </summary>
		[HideFromJava]
		protected XQException(SerializationInfo a, StreamingContext b) : base(a, b)
		{
		}
	}
}
