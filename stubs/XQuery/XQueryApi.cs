// Stand-in for the javax.xml.xquery (XQJ) interfaces that the validator (007) calls. No XQuery engine is
// served for .NET: the Saxon stand-in in this folder implements these over System.Xml. XQException and
// XQConstants are 007's own files (src/javax/xml/xquery), built into this project.
namespace javax.xml.xquery
{
	public interface XQItemType
	{
	}

	public interface XQItem
	{
		void close();
	}

	public interface XQSequence
	{
		bool next();
		XQItem getItem();
		string getSequenceAsString(global::java.util.Properties props);
		void close();
	}

	public interface XQResultSequence : XQSequence
	{
	}

	public interface XQStaticContext
	{
		void declareNamespace(string prefix, string uri);
		void setDefaultElementTypeNamespace(string uri);
	}

	public interface XQDynamicContext
	{
		void bindItem(global::javax.xml.@namespace.QName varName, XQItem value);
	}

	public interface XQExpression : XQDynamicContext
	{
		XQResultSequence executeQuery(string query);
		void close();
	}

	public interface XQConnection
	{
		XQStaticContext getStaticContext();
		void setStaticContext(XQStaticContext properties);
		XQExpression createExpression();
		void close();
	}
}
