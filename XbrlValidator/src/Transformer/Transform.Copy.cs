/*
 * Runs an XSLT transformation with the Saxon engine: myTransformer compiles the stylesheet file,
 * applies it to the source file and writes the result to a path derived from the source name,
 * which it returns. handleException prints a Java exception with its stack trace. Both methods are
 * static and share no state.
 */
namespace com.brarozo.xbrl.validator.Transformer
{
	using System;
	
	public class Transform : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(11)]
		public Transform() : base()
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 158, 107, 107, 176, 134, 119, 177, 139, 113, 48, 133})]
		[IKVM.Attributes.Throws(new System.String[]{"javax.xml.transform.TransformerException", "javax.xml.transform.TransformerConfigurationException"})]
		public static System.String myTransformer(System.String sourceID, System.String xslID)
		{
			java.lang.System.@out.println(sourceID);
			java.lang.System.@out.println(xslID);
			// Setting this property affects the whole process, so newInstance on the next line,
			// and any later factory lookup in the same runtime, creates Saxon's factory instead of
			// the default one.
			java.lang.System.setProperty("javax.xml.transform.TransformerFactory", "net.sf.saxon.TransformerFactoryImpl");
			javax.xml.transform.TransformerFactory tFactory = javax.xml.transform.TransformerFactory.newInstance();
			javax.xml.transform.TransformerFactory temp = tFactory;

			javax.xml.transform.Transformer transformer = temp.newTransformer(new javax.xml.transform.stream.StreamSource(new java.io.File(xslID)));
			// Only the first match of the pattern is replaced; for example "reports/a.xhtml"
			// becomes "reports/a.xml", which is both the file the result is written to and the
			// value returned.
			System.String outputResult = new System.Text.RegularExpressions.Regex(".xhtml").Replace(sourceID, ".xml", 1);
			java.lang.System.@out.println(outputResult);
			javax.xml.transform.Transformer temp_0 = transformer;
			javax.xml.transform.stream.StreamSource sws = new javax.xml.transform.stream.StreamSource(new java.io.File(sourceID));
			temp_0.transform(sws, new javax.xml.transform.stream.StreamResult(new java.io.File(outputResult)));
			return outputResult;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 177, 127, 0, 102})]
		public static void  handleException(java.lang.Exception ex)
		{
			java.lang.System.@out.println(new java.lang.StringBuilder("EXCEPTION: ").append((System.Object) ex).ToString());
			ex.printStackTrace();
		}
	}
}
