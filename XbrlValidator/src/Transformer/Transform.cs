/*
 * Runs an XSLT stylesheet over a source file, writes the result next to that file and returns the
 * output path. The source and stylesheet paths are echoed to standard output before the transform
 * runs. handleException gives callers one shared way to print a failure and its stack trace.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using javax.xml.transform;
using javax.xml.transform.stream;

namespace com.brarozo.xbrl.validator.Transformer
{
	public class Transform : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(11)]
		public Transform()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"javax.xml.transform.TransformerException",
			"javax.xml.transform.TransformerConfigurationException"
		})]
		[LineNumberTable(new byte[]
		{
			159,
			158,
			107,
			107,
			176,
			134,
			119,
			177,
			139,
			113,
			48,
			133
		})]
		public static string myTransformer(string

 sourceID, string xslID)
		{
			java.lang.System.@out.println(sourceID);
			java.lang.System.@out.println(xslID);
			// The JAXP factory lookup reads this system property, so it must be set before
			// newInstance for the Saxon implementation to be chosen. The property stays set for
			// the rest of the process.
			java.lang.System.setProperty("javax.xml.transform.TransformerFactory", "net.sf.saxon.TransformerFactoryImpl");
			TransformerFactory instance = TransformerFactory.newInstance();
			javax.xml.transform.Transformer transformer = instance.newTransformer(new StreamSource(new java.io.File(xslID)));
			// Example: report.xhtml becomes report.xml.
			string imageFileName = java.lang.String.instancehelper_replaceFirst(sourceID, ".xhtml", ".xml");
			java.lang.System.@out.println(imageFileName);
			StreamSource source = new StreamSource(new java.io.File(sourceID));
			transformer.transform(source, new StreamResult(new java.io.File(imageFileName)));
			return imageFileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			177,
			127,
			0,
			102
		})]
		public static void handleException(java.lang.Exception ex)
		{
			java.lang.System.@out.println("EXCEPTION: " + ex);
			ex.printStackTrace();
		}
	}
}
