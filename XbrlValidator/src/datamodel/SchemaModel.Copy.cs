/*
 * Reads one XML Schema document into a SchemaDocument through a sequence of XQuery queries, using
 * Saxon's XQJ API. The only loadDocument with a document parameter binds the document as the
 * context item of the shared expression field xqe. It then calls each read and check method in
 * turn, and each method runs its own query against that same bound expression. Most readers walk
 * the Saxon node tree with attribute and child axis iterators. They match attribute and element
 * names by substring or exact display-name comparison, so prefixed and unprefixed spellings are
 * both accepted. readRoot records target namespaces in the LocalDAO hashtable, and checkImportFlag
 * later reads them back, so the two share state through that table.
 */
using System;
using com.brarozo.xbrl.xquery;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.process;
using com.brarozo.xbrl.validator.util;
using ikvm.extensions;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.xqj;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.datamodel
{
	public class SchemaModel : java.lang.Object
	{
		private static Logger logger = Logger.getLogger(typeof(SchemaModel));
		
		/// <summary>
		/// Shared by all the read and check methods. It is set and bound to the document only
		/// inside loadDocument, so those methods need loadDocument to have started before they run.
		/// </summary>
		private SaxonXQExpression xqe;
		
		private const long serialVersionUID = 99999999999999L;
		
		public SchemaModel()
		{
			xqe = null;
		}
		
		/// <exception cref="javax.xml.xquery.XQException"></exception>
		public virtual SchemaDocument loadDocument(string fileName, LocalDAO localDAO)
		{
			// Resolves the file name to an XQItem and hands it to the overload that does the
			// parsing, keeping the same file name and DAO.
			XQItem item = XQueryFunctions.getXQItem(fileName);
			return loadDocument(item, fileName, localDAO);
		}
		
		/// <exception cref="javax.xml.xquery.XQException"></exception>
		public virtual SchemaDocument loadDocument(XQItem doc, string fileName, LocalDAO localDAO)
		{
			// Each read/check call fills one field of schemaDocument, all against the same bound
			// expression. If a Java-mappable exception occurs part way, the document is closed and
			// the partly filled schemaDocument is still returned. Any other exception is rethrown.
			logger.log(Level.INFO, "Entering loadDocument method,which takes document as parameter, of SchemaModel");
			SchemaDocument schemaDocument = new SchemaDocument();
			try
			{
				XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
				// The XML Schema namespace becomes the default element namespace, so unprefixed
				// steps in later queries, such as /schema/complexType, match elements in that
				// namespace.
				staticContext.setDefaultElementTypeNamespace("http://www.w3.org/2001/XMLSchema");
				XQueryConnection.getConnection().setStaticContext(staticContext);
				// Windows separators are turned into '/' before the name is passed to
				// FileStructure.getFileName. The result is used both as the stored file name and
				// as part of the hashtable key.
				fileName = fileName.Replace('\\', '/');
				xqe = (SaxonXQExpression)XQueryConnection.getConnection().createExpression();
				// Binding the document as the context item is what lets the queries below start
				// with '/' or '//'. Every reader depends on this binding.
				xqe.bindItem(XQConstants.CONTEXT_ITEM, doc);
				schemaDocument.setFileName(FileStructure.getFileName(fileName));
				schemaDocument.setBaseAttribute(chkbaseAttribute());
				schemaDocument.setArrComplexType(readComplexTypeData());
				schemaDocument.setArrImport(readNameSpaceData());
				schemaDocument.setArrlinkBaseRef(readLinkBaseRef());
				schemaDocument.setArrRoleType(readRoleTypeData());
				schemaDocument.setArrArcRoleType(readArcRoleTypeData());
				schemaDocument.setArrXsdElement(readElementData());
				schemaDocument.setEmbedded_list(getEmbededLink());
				// readRoot must run before checkImportFlag, because readRoot puts the
				// "namespace~file" entries into localDAO.targetNamespaceHashtable that
				// checkImportFlag looks up.
				schemaDocument.setRootObj(readRoot(fileName, localDAO));
				schemaDocument.setIncludeFlag(isInclude());
				schemaDocument.setRedefineFlag(isRedefine());
				schemaDocument.setIsInvalidElement(isInvalidElement());
				schemaDocument.setRoot(isRoot());
				schemaDocument.setFlag(checkImportFlag(FileStructure.getFileName(fileName), localDAO));
				// The expression is closed only on the success path. In the catch block the
				// document item is closed instead.
				xqe.close();
				java.lang.System.@out.println("Loading file : " + FileStructure.getFileName(fileName) + "  " + (schemaDocument.isFlag() ? "true" : "false"));
			}
			catch (global::System.Exception eX)
			{
				java.lang.Exception exception = ikvm.runtime.Util.mapException(eX) as java.lang.Exception;
				if (exception != null)
				{
					logger.log(Level.ERROR, "Error in loadDocument method of SchemaModel:", exception);
					exception.printStackTrace();
					doc.close();
				}
				else
				{
					throw;
				}
			}
			logger.log(Level.INFO, "Exiting loadDocument method of SchemaModel");
			return schemaDocument;
		}
		
		/// <summary>
		/// Returns true when any element anywhere in the document has an xml:base attribute. Only
		/// the first result is tested, so a document with several such attributes gives the same
		/// answer as one with a single attribute.
		/// </summary>
		public virtual bool chkbaseAttribute()
		{
			logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
			int num = 0;
			try
			{
				// The query returns attribute nodes. Whether a first item exists is all that
				// matters here.
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := //*/@xml:base return $x");
				if (xQResultSequence.next())
				{
					num = 1;
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
		    logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
			return num != 0;
		}
		
		/// <summary>
		/// Builds one ComplexType per top-level complexType under the schema root, whether prefixed
		/// xsd:, prefixed xs: or unprefixed. Nested complex types are not matched. A result item
		/// that is not a node still adds an empty ComplexType, so the list length always equals the
		/// query result count.
		/// </summary>
		public virtual ArrayList readComplexTypeData()
		{
			logger.log(Level.INFO, "Entering readComplexTypeData method of SchemaModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := /xsd:schema/xsd:complexType  | /xsd:schema/complexType  | /schema/complexType  | /xs:schema/xs:complexType  return $x");
				while (xQResultSequence.next())
				{
					ComplexType complexType = new ComplexType();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo2 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							// Substring test: any attribute whose display name contains "name"
							// sets the name. If several do, the last one in attribute order wins.
							if (nodeInfo2.getDisplayName().Contains("name"))
							{
								complexType.setComplexTypeName(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.CHILD);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo3 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							// The base type is taken only from
							// complexType/simpleContent/restriction/@base. Complex types with
							// complexContent or no restriction keep the base unset.
							if (nodeInfo3.getDisplayName().Contains("simpleContent"))
							{
								net.sf.saxon.om.AxisIterator axisIterator2 = nodeInfo3.iterateAxis(net.sf.saxon.om.Axis.CHILD);
								while (axisIterator2.moveNext())
								{
									net.sf.saxon.om.NodeInfo nodeInfo4 = (net.sf.saxon.om.NodeInfo)axisIterator2.current();
									if (nodeInfo4.getDisplayName().Contains("restriction"))
									{
										net.sf.saxon.om.AxisIterator axisIterator3 = nodeInfo4.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
										while (axisIterator3.moveNext())
										{
											net.sf.saxon.om.NodeInfo nodeInfo5 = (net.sf.saxon.om.NodeInfo)axisIterator3.current();
											if (nodeInfo5.getDisplayName().Contains("base"))
											{
												complexType.setBase(nodeInfo5.getStringValue());
											}
										}
										axisIterator3.close();
									}
								}
								axisIterator2.close();
							}
						}
						axisIterator.close();
						complexType.setLinenumber(nodeInfo.getLineNumber());
					}
					arrayList.add(complexType);
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
		    logger.log(Level.INFO, "Exiting readComplexTypeData method of SchemaModel");
			return arrayList;
		}
		
		/// <summary>
		/// Collects the top-level import elements. The query lists five prefix combinations of
		/// schema and import, covering the mixes accepted for xsd:, xs: and unprefixed forms.
		/// </summary>
		public virtual ArrayList readNameSpaceData()
		{
			logger.log(Level.INFO, "Entering readNameSpaceData method of SchemaModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := /xsd:schema/xsd:import | /xs:schema/xs:import | /schema/import | /schema/xs:import | /xsd:schema/import return $x");
				while (xQResultSequence.next())
				{
					Import @import = new Import();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo2 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							string attributeName = nodeInfo2.getDisplayName();
							// schemaLocation is tested first, so an attribute matching both tests
							// is stored as a location, never as a namespace.
							if (attributeName.Contains("schemaLocation"))
							{
								@import.setSchemaLocation(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("namespace"))
							{
								@import.setNamespace(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						@import.setLinenumber(nodeInfo.getLineNumber());
					}
					arrayList.add(@import);
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
		    logger.log(Level.INFO, "Exiting readNameSpaceData method of SchemaModel");
			return arrayList;
		}
		
		/// <summary>
		/// Collects linkbaseRef elements found under schema/annotation/appinfo. It reads the xlink
		/// attributes type, href, role and arcrole by display name.
		/// </summary>
		public virtual ArrayList readLinkBaseRef()
		{
			logger.log(Level.INFO, "Entering readLinkBaseRef method of InstanceModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := /xsd:schema/xsd:annotation/xsd:appinfo/link:linkbaseRef | /xsd:schema/annotation/appinfo/linkbaseRef | /schema/annotation/appinfo/linkbaseRef  | /xs:schema/xs:annotation/xs:appinfo/link:linkbaseRef  return $x");
				while (xQResultSequence.next())
				{
					LinkBaseRef linkBaseRef = new LinkBaseRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo2 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							string attributeName = nodeInfo2.getDisplayName();
							// Order matters because of substring matching. For example,
							// "xlink:arcrole" does not contain "type" or "href" and is not equal
							// to "role", so it reaches the arcrole branch.
							if (attributeName.Contains("type"))
							{
								linkBaseRef.setType(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("href"))
							{
								linkBaseRef.setHref(nodeInfo2.getStringValue());
							}
							else if (attributeName == "role" || attributeName == "xlink:role")
							{
								linkBaseRef.setRole(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("arcrole"))
							{
								linkBaseRef.setArcRole(nodeInfo2.getStringValue());
							}
							// The line number is set inside the attribute loop, so a linkbaseRef
							// with no attributes never gets a line number assigned.
							linkBaseRef.setLinenumber(nodeInfo.getLineNumber());
						}
						axisIterator.close();
					}
					arrayList.add(linkBaseRef);
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
		    logger.log(Level.INFO, "Exiting readLinkBaseRef method of InstanceModel");
			return arrayList;
		}
		
		/// <summary>
		/// Builds RoleType objects from the roleType elements found under
		/// schema/annotation/appinfo. It reads id and roleURI attributes, the definition text, and
		/// every usedOn child.
		/// </summary>
		public virtual ArrayList readRoleTypeData()
		{
			logger.log(Level.INFO, "Entering readRoleTypeData method of SchemaModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x :=/xsd:schema/xsd:annotation/xsd:appinfo/link:roleType | /schema/annotation/appinfo/roleType | /xs:schema/xs:annotation/xs:appinfo/link:roleType | /schema/annotation/appinfo/link:roleType return $x");
				while (xQResultSequence.next())
				{
					RoleType roleType = new RoleType();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo2 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							string attributeName = nodeInfo2.getDisplayName();
							// Any attribute whose name contains "id" is treated as the id. roleURI
							// is checked only after that test fails.
							if (attributeName.Contains("id"))
							{
								roleType.setId(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("roleURI"))
							{
								roleType.setRoleURI(nodeInfo2.getStringValue());
							}
							roleType.setLinenumber(nodeInfo.getLineNumber());
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.CHILD);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo3 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							// Definition needs an exact display name, with or without the link:
							// prefix. A second definition child replaces the first.
							if (nodeInfo3.getDisplayName() == "definition" || nodeInfo3.getDisplayName() == "link:definition")
							{
								roleType.setDefinition(nodeInfo3.getStringValue());
							}
							string childName = nodeInfo3.getDisplayName();
							// Each usedOn child's text is appended, so a role used on three link
							// types gets three entries in document order.
							if (childName.Contains("usedOn") || childName.Contains("link:usedOn"))
							{
							    roleType.getUsedOn().add(nodeInfo3.getStringValue());
							}
						}
						axisIterator.close();
					}
					arrayList.add(roleType);
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
			return arrayList;
		}
		
		/// <summary>
		/// Builds ArcRoleType objects from arcroleType elements in the same way as roleType. Here
		/// definitions are appended to a list rather than replacing a single value.
		/// </summary>
		public virtual ArrayList readArcRoleTypeData()
		{
			logger.log(Level.INFO, "Entering readArcRoleTypeData method of SchemaModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := /xsd:schema/xsd:annotation/xsd:appinfo/link:arcroleType | /xs:schema/xs:annotation/xs:appinfo/link:arcroleType | /schema/annotation/appinfo/arcroleType | /schema/annotation/appinfo/link:arcroleType return $x");
				while (xQResultSequence.next())
				{
					ArcRoleType arcRoleType = new ArcRoleType();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo2 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							string attributeName = nodeInfo2.getDisplayName();
							if (attributeName.Contains("id"))
							{
								arcRoleType.setId(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("roleURI"))
							{
								arcRoleType.setArcRoleURI(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.CHILD);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo3 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							if (nodeInfo3.getDisplayName() == "definition" || nodeInfo3.getDisplayName() == "link:definition")
							{
                                arcRoleType.getDefinition().add(nodeInfo3.getStringValue());
							}
							string childName = nodeInfo3.getDisplayName();
							if (childName.Contains("usedOn") || childName.Contains("link:usedOn"))
							{
                                arcRoleType.getUsedOn().add(nodeInfo3.getStringValue());
							}
							// The line number is assigned once per child, so an arcroleType with
							// no children never gets one set.
							arcRoleType.setLinenumber(nodeInfo.getLineNumber());
						}
						axisIterator.close();
					}
					arrayList.add(arcRoleType);
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
		    logger.log(Level.INFO, "Exiting readArcRoleTypeData method of SchemaModel");
			return arrayList;
		}
		
		/// <summary>
		/// Reads each top-level element declaration into an XsdElement. It captures XBRL concept
		/// attributes such as periodType, balance and substitutionGroup alongside the plain schema
		/// ones.
		/// </summary>
		public virtual ArrayList readElementData()
		{
			logger.log(Level.INFO, "Entering readElementData method of SchemaModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := /xsd:schema/xsd:element | /xsd:schema/xs:element | /schema/element | /xs:schema/xs:element return $x");
				while (xQResultSequence.next())
				{
					XsdElement xsdElement = new XsdElement();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo2 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							string attributeName = nodeInfo2.getDisplayName();
							// The branches are tried in order and only the first match applies.
							// For example, "xbrli:periodType" fails "id" and "name". It also fails
							// EndsWith("type"), because that comparison is case-sensitive and the
							// name ends in "Type". It then fails "substitutionGroup", "abstract"
							// and "nillable" before reaching the periodType branch.
							if (attributeName.Contains("id"))
							{
								xsdElement.setId(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("name"))
							{
								xsdElement.setName(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().EndsWith("type"))
							{
								xsdElement.setType(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("substitutionGroup"))
							{
								xsdElement.setSubstitutionGroup(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("abstract"))
							{
								xsdElement.setAbstrct(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("nillable"))
							{
								xsdElement.setNillable(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("periodType"))
							{
								xsdElement.setPeriodType(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("balance"))
							{
								xsdElement.setBalance(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("form"))
							{
								xsdElement.setForm(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().EndsWith("typedDomainRef"))
							{
								if (String.Equals(nodeInfo2.getStringValue() ,""))
								{
									xsdElement.setTypedDomainRef("NULL");
								}
								xsdElement.setTypedDomainRef(nodeInfo2.getStringValue());
							}
							else if (attributeName.Contains("us-gaap-att:deprecatedDate"))
							{
								xsdElement.setDepricated(nodeInfo2.getStringValue());
							}
							// Set per attribute, so an element declaration without attributes
							// keeps its default line number.
							xsdElement.setLinenumber(nodeInfo.getLineNumber());
						}
						axisIterator.close();
					}
					arrayList.add(xsdElement);
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readElementData method of SchemaModel");
			return arrayList;
		}

		/// <summary>
		/// Lists the display names of every element whose xlink:type is resource, extended, arc or
		/// locator. Names repeat once per occurrence, and order follows the query result.
		/// </summary>
		public virtual ArrayList getEmbededLink()
		{
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := //*[@xlink:type = 'resource' or @xlink:type = 'extended' or @xlink:type = 'arc' or @xlink:type = 'locator'] return $x");
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						arrayList.add(nodeInfo.getDisplayName());
					}
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
			return arrayList;
		}
		
		/// <summary>
		/// Only a root spelled xsd:schema is read. An xs:schema or unprefixed root leaves rootXsd
		/// empty and adds nothing to the hashtable. Attribute names and values are stored in two
		/// parallel lists, paired by index.
		/// </summary>
		public virtual RootXsd readRoot(string fileName, LocalDAO localDAO)
		{
			RootXsd rootXsd = new RootXsd();
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := /xsd:schema return $x");
				if (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					org.w3c.dom.NamedNodeMap attributes = saxonXQItem.getNode().getAttributes();
					for (int i = 0; i < attributes.getLength(); i++)
					{
						rootXsd.getArrAttributeName().add(attributes.item(i).getNodeName());
						rootXsd.getArrAttributeValue().add(attributes.item(i).getNodeValue());
						if (attributes.item(i).getNodeName() == "targetNamespace")
						{
							localDAO.targetNamespaceHashtable.put(attributes.item(i).getNodeValue() + "~" + FileStructure.getFileName(fileName), java.lang.Boolean.valueOf(checkTargetNamespace(attributes.item(i).getNodeValue())));
						}
					}
				}
				xQResultSequence.close();
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
		    return rootXsd;
		}
		
		/// <summary>
		/// True if the document contains an include element anywhere, in unprefixed, xs: or xsd:
		/// form. Query errors yield false.
		/// </summary>
		public virtual bool isInclude()
		{
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := //include | //xs:include | //xsd:include return $x");
				if (xQResultSequence.next())
				{
					return true;
				}
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
			return false;
		}
		
		/// <summary>
		/// Same test as isInclude, but for redefine elements.
		/// </summary>
		public virtual bool isRedefine()
		{
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := //redefine | //xs:redefine | //xsd:redefine return $x");
				if (xQResultSequence.next())
				{
					return true;
				}
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
			return false;
		}
		
		/// <summary>
		/// True as soon as any element named element exists at any depth, in unprefixed, xs: or
		/// xsd: form. That includes nested local declarations, not just top-level ones.
		/// </summary>
		public virtual bool isInvalidElement()
		{
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := //element | //xs:element | //xsd:element return $x");
				if (xQResultSequence.next())
				{
					return true;
				}
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
			return false;
		}
		
		/// <summary>
		/// True only when the root element's display name is exactly xsd:schema, xs:schema or
		/// schema. A root using any other prefix gives false.
		/// </summary>
		public virtual bool isRoot()
		{
			try
			{
				XQResultSequence xQResultSequence = xqe.executeQuery("let $x := /* return $x");
				if (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						if (nodeInfo.getDisplayName() == "xsd:schema" || nodeInfo.getDisplayName() == "xs:schema")
						{
							return true;
						}
						else if (nodeInfo.getDisplayName() == "schema")
						{
							return true;
						}
					}
				}
			}
			catch (XQException eX)
			{
				eX.printStackTrace();
			}
			return false;
		}
		
		public virtual bool checkImportFlag(string fileName, LocalDAO localDAO)
		{
			Iterator enumerator = localDAO.targetNamespaceHashtable.keySet().iterator();
			int num = 0;
			while (enumerator.hasNext())
			{
				string str = (string)enumerator.next();
				// For a key without "~", IndexOf returns -1, so the whole key is compared with
				// fileName.
				if (str.Substring(str.IndexOf("~") + 1) == fileName)
				{
					num = (((java.lang.Boolean)localDAO.targetNamespaceHashtable.get(str)).booleanValue() ? 1 : 0);
				}
			}
			return num != 0;
		}
		
		/// <summary>
		/// Accepts the namespace if it appears in the SharedDAO namespace list or among the
		/// namespaces of the loaded taxonomy details. Failing that, any namespace containing
		/// "xbrl.us" is accepted.
		/// </summary>
		public virtual bool checkTargetNamespace(string targetNamespace)
		{
		    // The list returned by SharedDAO is the one extended below; the taxonomy namespaces
		    // are added to it with add.
		    List arrayList = SharedDAO.getNameSpaceList();
			for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
			{
				arrayList.add(((TaxonomiesDetail)SharedDAO.getTaxonomiesDetail().get(i)).getNameSpace());
			}
			if (arrayList.contains(targetNamespace))
			{
				return true;
			}
			else if (targetNamespace.Contains("xbrl.us"))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Stand-alone entry point that calls Validator.getMemory before and after printing the
		/// current epoch time in seconds twice. Java-mappable exceptions are printed, and others
		/// are rethrown.
		/// </summary>
		public static void main(string[] args)
		{
			try
			{
				Validator.getMemory();
				java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
				java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
				Validator.getMemory();
			}
			catch (global::System.Exception eX)
			{
				java.lang.Exception exception = ikvm.runtime.Util.mapException(eX) as java.lang.Exception;
				if (exception != null)
				{
					exception.printStackTrace();
				}
				else
				{
					throw;
				}
			}
		}
	}
}
