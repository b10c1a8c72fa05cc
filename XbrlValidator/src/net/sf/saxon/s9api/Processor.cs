using javax.xml.transform;
using net.sf.saxon.functions;
using net.sf.saxon.trans;

namespace net.sf.saxon.s9api
{
    public class Processor
    {
        private Configuration config;
        private SchemaManager schemaManager = null;

        /// <summary>
        /// With licensedEdition, newConfiguration picks the edition that is available. A schema
        /// manager exists only for "EE"; otherwise getSchemaManager returns null.
        /// </summary>
        public Processor(bool licensedEdition)
        {
            if (licensedEdition)
            {
                config = Configuration.newConfiguration();
                if (config.getEditionCode().Equals("EE"))
                {
                    schemaManager = new SchemaManager(config);
                }
            }
            else
            {
                config = new Configuration();
            }
            config.setProcessor(this);
        }

        public Processor(Source source)
        {
            try
            {
                config = Configuration.readConfiguration(source);
                config.setProcessor(this);
                // Unlike the other constructor, this one always creates a schema manager, whatever
                // the edition.
                schemaManager = new SchemaManager(config);
            }
            catch (XPathException e)
            {
                // Configuration errors reach callers as SaxonApiException.
                throw new SaxonApiException(e);
            }
        }

        public virtual XPathCompiler newXPathCompiler()
        {
            return new XPathCompiler(this);
        }

        public virtual DocumentBuilder newDocumentBuilder()
        {
            return new DocumentBuilder(config);
        }

        public virtual XQueryCompiler newXQueryCompiler()
        {
            // XQuery is refused only when isSchemaAware is true and this feature is not licensed.
            if (isSchemaAware() && !config.isLicensedFeature(3))
            {
                throw new global::java.lang.UnsupportedOperationException("XQuery processing is not supported with this Saxon installation");
            }
            return new XQueryCompiler(this);
        }

        public virtual XsltCompiler newXsltCompiler()
        {
            if (isSchemaAware() && !config.isLicensedFeature(2))
            {
                throw new global::java.lang.UnsupportedOperationException("XSLT processing is not supported with this Saxon installation");
            }
            return new XsltCompiler(this);
        }

        public virtual Configuration getUnderlyingConfiguration()
        {
            return config;
        }

        public virtual bool isSchemaAware()
        {
            return config.isLicensedFeature(1);
        }

        public virtual void registerExtensionFunction(ExtensionFunctionDefinition function)
        {
            try
            {
                config.registerExtensionFunction(function);
            }
            catch (System.Exception e)
            {
                // Any registration failure surfaces as an unchecked IllegalArgumentException.
                throw new global::java.lang.IllegalArgumentException(e);
            }
        }

        public virtual SchemaManager getSchemaManager()
        {
            return schemaManager;
        }

        public virtual string getSaxonProductVersion()
        {
            return Version.getProductVersion();
        }

        public virtual void setXmlVersion(string version)
        {
            // Only the exact strings "1.0" and "1.1" are accepted; anything else throws, and null
            // fails on Equals.
            if (version.Equals("1.0"))
            {
                config.setXMLVersion(10);
            }
            else if (version.Equals("1.1"))
            {
                config.setXMLVersion(11);
            }
            else
            {
                throw new global::java.lang.IllegalArgumentException("XmlVersion");
            }
        }

        public virtual string getXmlVersion()
        {
            // Any stored value other than 10 reads back as "1.1".
            return (config.getXMLVersion() == 10 ? "1.0" : "1.1");
        }

        /**
         * Set a configuration property.
         * @param name
         * @param value
         */

        public virtual void setConfigurationProperty(string name, object value)
        {
            config.setConfigurationProperty(name, value);
        }

        /**
         * Get the value of a configuration property.
         * The property must be one that is recognized by the configuration.
         * @param name the property URI
         */

        public virtual object getConfigurationProperty(string name)
        {
            return config.getConfigurationProperty(name);
        }

        /**
         * Write an XdmValue to a supplied Destination. This method takes care of closing
         * the Destination if necessary (for example, calling close() on a Serializer)
         * @param value the value to be written
         * @param destination the destination to which the value should be written
         */

        public virtual void writeXdmValue(XdmValue value, Destination destination)
        {
            try
            {
                net.sf.saxon.@event.Receiver r = destination.getReceiver(config);
                // NamespaceReducer sits in front of the destination's receiver and drops repeated
                // namespace declarations.
                net.sf.saxon.@event.NamespaceReducer red = new net.sf.saxon.@event.NamespaceReducer(r);
                net.sf.saxon.@event.TreeReceiver tree = new net.sf.saxon.@event.TreeReceiver(red);
                // All items are appended between a single startDocument and endDocument, so the
                // sequence is written as one document. The destination is closed last, so a
                // serializer's output is flushed and released.
                tree.open();
                tree.startDocument(0);
                XdmSequenceIterator it = value.iterator();
                while (it.hasNext())
                {
                    XdmItem item = (XdmItem)it.next();
                    tree.append((net.sf.saxon.om.Item)item.getUnderlyingValue(), 0, 2);
                }
                tree.endDocument();
                tree.close();
                destination.close();
            }
            catch (XPathException e)
            {
                throw new SaxonApiException(e);
            }
        }
    }
}
