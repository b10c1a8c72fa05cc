/*
 * Runnable that, when built from a LocalDAO, takes the DAO's XQuery expression and keeps the map
 * that ErrorModel.addErrorType returns for the "IXBRL" type within the DAO's error detail. Its run
 * method only prints a start and an end timestamp to standard output and runs no query.
 */
using System;
namespace com.brarozo.xbrlXQuery.validator.process
{
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.Runnable" })]
	public class IxbrlValidator : global::java.lang.Object, global::java.lang.Runnable
	{
		private global::net.sf.saxon.xqj.SaxonXQExpression expr;

		private global::javax.xml.xquery.XQSequence result;

		private global::com.brarozo.xbrlXQuery.validator.dao.LocalDAO localDAO;

		// Map for the IXBRL error type, returned by ErrorModel.addErrorType. Only the LocalDAO
		// constructor sets it, so it stays null after the no-argument constructor.
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private global::java.util.HashMap localErrorDetail;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 160, 232, 61, 103, 103, 103
		})]
		public IxbrlValidator()
		{
			expr = null;
			result = null;
			localDAO = null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 161, 232, 60, 103, 103, 167, 108,
			103, 118
		})]
		public IxbrlValidator(global::com.brarozo.xbrlXQuery.validator.dao.LocalDAO localDAO)
		{
			expr = null;
			result = null;
			this.localDAO = null;
			// The DAO is dereferenced here, before it is stored, so a null DAO throws before any
			// field takes a value from it.
			expr = localDAO.getExpr();
			this.localDAO = localDAO;
			localErrorDetail = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorType("IXBRL", localDAO.getErrorDetail());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 167, 127, 4, 127, 4
		})]
		public virtual void run()
		{
			// Both values are System.currentTimeMillis readings, so End minus Start is the elapsed
			// run time. For example, 5000 and 5002 mean 2 ms.
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("IxbrlValidator Start : ").append(global::java.lang.System.currentTimeMillis()).toString());
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("IxbrlValidator End : ").append(global::java.lang.System.currentTimeMillis()).toString());
		}
	}
}
