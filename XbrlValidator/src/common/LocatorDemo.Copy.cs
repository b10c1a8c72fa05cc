namespace com.brarozo.xbrl.validator.common
{
	using System;
	
	/// <summary>
	/// SAX handler that records the id and line number of each context element.
	/// </summary>
	[IKVM.Attributes.Implements(new System.String[]{"org.xml.sax.ContentHandler"})]
	public class LocatorDemo : java.lang.Object, org.xml.sax.ContentHandler
	{
        
		[IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;")]
		private java.util.List arrContext;
		private org.xml.sax.Locator locator;
		
		// This method reports the location of an event in the document
		// by printing out the line and column numbers.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 173, 108, 108, 101, 63, 17, 165})]
		private int  printLocation(System.String s)
		{
			
			// The SAX locator gives the position where the current event ends. For a start tag
			// that is just after its closing bracket. The locator is null until setDocumentLocator
			// runs.
			int linenumber = locator.getLineNumber();
			int columnnumber = locator.getColumnNumber();
            java.lang.System.@out.println(new java.lang.StringBuilder().append(s).append(" at line ").append(linenumber).append("; column ").append(columnnumber).ToString());
			return linenumber;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 163, 168, 235, 61})]
		public LocatorDemo() : base()
		{
			arrContext = new java.util.ArrayList();
		}
		
		[IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;")]
		public virtual java.util.List  getArrContext()
		{
			return arrContext;
		}
		
		/* This is a callback for the document locator. */
		public virtual void  setDocumentLocator(org.xml.sax.Locator locator)
		{
			this.locator = locator;
		}
		
		/* This is the start of the document. */
		public virtual void  startDocument()
		{
		}
		
		/* This is the end of the document. */
		public virtual void  endDocument()
		{
		}
		
		/* This method is called for each element.
		* Say if the file contains <CLIENT><NAME></NAME></CLIENT>, this method is called twice.
		* The first time the "localName" set to CLIENT and second time to NAME.
		*/
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 191, 102, 144, 110, 113, 141})]
		public virtual void  startElement(System.String namespaceURI, System.String localName, System.String qualifiedName, org.xml.sax.Attributes atts)
		{
			// A Context is built for every element, but it is kept only for elements named
			// context.
			com.brarozo.xbrl.validator.dao.Context c = new com.brarozo.xbrl.validator.dao.Context();
			if (localName.Equals("context"))
			{
				
				// This takes the first attribute whatever its name, which holds the id only when
				// id comes first.
				c.setId(atts.getValue(0));
                c.setLinenumber(printLocation("startElement()"));
				arrContext.add(c);
            }
		}
		
		/* Reporting the end of an element. */
		public virtual void  endElement(System.String namespaceURI, System.String localName, System.String qualifiedName)
		{
		}
		
		/* Report the Character Data */
		public virtual void  characters(char[] text, int start, int length)
		{
		}
		
		public virtual void  startPrefixMapping(System.String prefix, System.String uri)
		{
		}
		
		public virtual void  endPrefixMapping(System.String prefix)
		{
		}
		
		public virtual void  ignorableWhitespace(char[] text, int start, int length)
		{
		}
		
		public virtual void  processingInstruction(System.String target, System.String data)
		{
		}
		
		public virtual void  skippedEntity(System.String name)
		{
		}
		
		// This is a simple example of how to use the LocatorDemo class.
		// It parses a fixed file, prints the locations of the context
		// callbacks and then evaluates an XPath expression on a second file.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{40, 103, 143, 166, 166, 102, 98, 103, 103, 191, 53, 103, 104, 105, 110, 140, 142, 112, 137, 104, 56, 255, 44, 69, 98, 172})]
		public static void  main(System.String[] args)
		{
			
			// With no arguments the usage line is printed but the run goes on, because the input
			// path is fixed.
			if (args.Length == 0)
			{
				java.lang.System.@out.println("Usage: java SAXSpider URL1");
			}
            System.String uri = "D:/biovail/bvf-20081231.xml";
			try
			{
				// Create the SAX2 ContentHandler.
				org.xml.sax.XMLReader reader = org.xml.sax.helpers.XMLReaderFactory.createXMLReader();
				// External general and parameter entities are turned off, so the parser does not
				// load files or URLs named in the document.
				reader.setFeature("http://xml.org/sax/features/external-general-entities", false);
				reader.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                
				LocatorDemo o = new LocatorDemo();
				org.xml.sax.XMLReader temp = reader;
				LocatorDemo temp_0 = o;
				// The handler has to be set before parse, or no events reach it.
				temp.setContentHandler((org.xml.sax.ContentHandler) temp_0);
				
				// Parse the document.
				reader.parse(uri);
				
				// Report locations of the callback events.
				java.lang.System.@out.println(new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.Context) o.getArrContext().get(0)).getId()).append("===").append(((com.brarozo.xbrl.validator.dao.Context) o.getArrContext().get(0)).getLinenumber()).ToString());

                javax.xml.parsers.DocumentBuilderFactory factory = javax.xml.parsers.DocumentBuilderFactory.newInstance();
                // Namespace awareness has to be set before newDocumentBuilder, because the builder
                // keeps the factory settings it was made with.
                factory.setNamespaceAware(true);
                factory.setFeature("http://xml.org/sax/features/external-general-entities", false);
                factory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                javax.xml.parsers.DocumentBuilder builder = factory.newDocumentBuilder();
                org.w3c.dom.Document doc = builder.parse(@"D:\tyc-20090327_Taxonomy\tyc-20090327.xml");
            
                // Create XPath
                javax.xml.xpath.XPath xpath =javax.xml.xpath.XPathFactory.newInstance().newXPath();
                xpath.setNamespaceContext(new DocNamespaceContext(doc.getDocumentElement()));
                javax.xml.xpath.XPathExpression expr = xpath.compile("doc/xbrli:context/text()");
                System.Object result = expr.evaluate(doc, javax.xml.xpath.XPathConstants.NODESET);

                org.w3c.dom.NodeList nodes = (org.w3c.dom.NodeList)result;
            
                for (int i = 0; i < nodes.getLength(); i++)
                {
                    java.lang.System.@out.println(nodes.item(i).getNodeValue()); 
                }
            }
			catch (System.Exception ex)
			{
				// Java exceptions go to standard error. Other .NET exceptions are rethrown.
				java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (e == null)
				{
					throw;
				}
				java.lang.System.err.println(e);
			}
		}

        // Resolves XPath prefixes from the namespace declarations in scope at the given node.
        private sealed class DocNamespaceContext : java.lang.Object, javax.xml.@namespace.NamespaceContext
        {
            private readonly org.w3c.dom.Node node;

            public DocNamespaceContext(org.w3c.dom.Node node)
            {
                this.node = node;
            }

            public System.String getNamespaceURI(System.String prefix)
            {
                System.String ns = node.lookupNamespaceURI(prefix);
                return ns == null ? "" : ns;
            }

            public System.String getPrefix(System.String namespaceURI)
            {
                return node.lookupPrefix(namespaceURI);
            }

            public java.util.Iterator getPrefixes(System.String namespaceURI)
            {
                return java.util.Collections.emptyList().iterator();
            }
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;)V")]
        public virtual void setArrContext(java.util.List arrContext)
        {
            this.arrContext = arrContext;
        }
		
	}
}
