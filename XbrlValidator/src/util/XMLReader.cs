/*
 * Opens XML files in three ways: as a character reader with any byte order mark skipped, as a
 * parsed DOM document, or as a StAX pull reader. Both parsers are set not to resolve external
 * entities. The two reader methods print failures and return null, while getReader lets exceptions
 * reach the caller.
 */
using java.io;
using javax.xml.parsers;
using javax.xml.stream;
using org.apache.log4j;
using org.w3c.dom;
namespace com.brarozo.xbrl.validator.util
{
	public class XMLReader : java.lang.Object
	{
		public static InputStreamReader getInputStreamReader(string fileName)
		{
			InputStreamReader inputStreamReader = null;
			try
			{
				FileInputStream fileInputStream = new FileInputStream(fileName);
				UnicodeBOMInputStream unicodeBOMInputStream = new UnicodeBOMInputStream(fileInputStream);
				inputStreamReader = new InputStreamReader((InputStream)unicodeBOMInputStream);
				// Skipping happens before the reader is returned, so the caller's first read
				// starts after any BOM.
				unicodeBOMInputStream.skipBOM();
			}
			catch (FileNotFoundException ex)
			{
				ex.printStackTrace();
			}
			catch (java.lang.NullPointerException ex)
			{
				ex.printStackTrace();
			}
			catch (IOException ex)
			{
				ex.printStackTrace();
			}
			return inputStreamReader;
		}

		/// <summary>
		/// Parses the whole file into memory, and parser and I/O exceptions propagate to the
		/// caller. normalize merges adjacent text nodes, so each element's text is read as one
		/// node.
		/// </summary>
		public static Document getReader(string fileName)
		{
			XMLReader.logger.log(Level.INFO, "Entering getReader method,which takes a String parameter, of XMLReader");
			File file = new File(fileName);
			DocumentBuilderFactory documentBuilderFactory = DocumentBuilderFactory.newInstance();
			documentBuilderFactory.setFeature("http://xml.org/sax/features/external-general-entities", false);
			documentBuilderFactory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
			DocumentBuilder documentBuilder = documentBuilderFactory.newDocumentBuilder();
			Document document = documentBuilder.parse(file);
			document.getDocumentElement().normalize();
			XMLReader.logger.log(Level.INFO, "Exiting from XMLReader method, of FileDownload ");
			return document;
		}

		/// <summary>
		/// Sets the logger before any static method runs, since getReader logs through it.
		/// </summary>
		static XMLReader()
		{
			XMLReader.logger = Logger.getLogger(ikvm.@internal.ClassLiteral<XMLReader>.Value);
		}

		public XMLReader()
		{
		}

		public static XMLStreamReader getStreamReader(string fileName)
		{
			XMLStreamReader xmlStreamReader = null;
			try
			{
				FileInputStream fileInputStream = new FileInputStream(fileName);
				XMLInputFactory xmlInputFactory = XMLInputFactory.newInstance();
				xmlInputFactory.setProperty("javax.xml.stream.isSupportingExternalEntities", java.lang.Boolean.FALSE);
				// The file stream stays open for the returned reader to pull from.
				xmlStreamReader = xmlInputFactory.createXMLStreamReader((InputStream)fileInputStream);
			}
			catch (FileNotFoundException ex)
			{
				ex.printStackTrace();
			}
			catch (FactoryConfigurationError factoryConfigurationError)
			{
				factoryConfigurationError.printStackTrace();
			}
			catch (XMLStreamException ex)
			{
				ex.printStackTrace();
			}
			return xmlStreamReader;
		}

		private static Logger logger;
	}
}
