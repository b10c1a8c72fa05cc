// The validator's connection provider, which its loaders call: it hands out one shared XQuery
// connection, with the prefixes the loaders' queries use declared on it.
namespace com.brarozo.xbrl.xquery
{
	public class XQueryConnection
	{
		private static net.sf.saxon.xqj.SaxonXQConnection connection;

		/// <summary>One connection for the program: the default element namespace a loader sets on it holds for the expressions it creates next.</summary>
		public static javax.xml.xquery.XQConnection getConnection()
		{
			lock (typeof(XQueryConnection))
			{
				if (connection == null)
				{
					connection = new net.sf.saxon.xqj.SaxonXQConnection();
					javax.xml.xquery.XQStaticContext staticContext = connection.getStaticContext();
					staticContext.declareNamespace("xbrli", "http://www.xbrl.org/2003/instance");
					staticContext.declareNamespace("link", "http://www.xbrl.org/2003/linkbase");
					staticContext.declareNamespace("xlink", "http://www.w3.org/1999/xlink");
					staticContext.declareNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
					connection.setStaticContext(staticContext);
				}
				return connection;
			}
		}
	}
}
