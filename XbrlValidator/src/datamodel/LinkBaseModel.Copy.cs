/*
 * Builds a LinkbaseDocument model from an XBRL linkbase by running XQuery expressions through the
 * Saxon XQJ API and copying attribute values into data objects. loadDocument binds the parsed
 * document as the context item of one expression held in the xqe field, then calls the read and
 * check methods in turn. Each of those methods runs its own query on that expression, so none of
 * them works before the binding or after xqe.close(). readExtendedLinkData splits each extended
 * link into locators, arcs, label resources and references by handing each child element to the
 * matching read method. Query errors are printed and swallowed, so callers get each method's
 * default value or a partly filled document instead of an exception.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.process;
using com.brarozo.xbrl.validator.util;
using com.brarozo.xbrl.xquery;
using java.lang;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;
using org.w3c.dom;

namespace com.brarozo.xbrl.validator.datamodel
{
	/// <summary>
	/// Holds one query expression per instance. loadDocument replaces xqe on every call, so two
	/// loads running at once on the same instance would overwrite each other's expression.
	/// </summary>
	public class LinkBaseModel : Object
	{
		/// <summary>
		/// Creates the class-wide log4j logger used for the entry and exit messages of the load and
		/// read methods.
		/// </summary>
		static LinkBaseModel()
		{
			LinkBaseModel.logger = Logger.getLogger(ClassLiteral<LinkBaseModel>.Value);
		}

		/// <summary>
		/// Starts with no expression. xqe stays null until loadDocument creates one, so a read
		/// method called first fails on the null field instead of returning its default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkBaseModel()
		{
			this.baseflag = false;
			this.xqe = null;
		}

		/// <summary>
		/// Obtains the document item for the given path through XQueryFunctions.getXQItem and
		/// delegates to the three-argument overload, which closes that item after a successful
		/// load.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual LinkbaseDocument loadDocument(string fileName, LocalDAO localDAO)
		{
			XQItem doc = XQueryFunctions.getXQItem(fileName);
			return this.loadDocument(doc, fileName, localDAO);
		}

		/// <summary>
		/// Fills a new LinkbaseDocument field by field from queries on doc and returns it. The
		/// result is null if setup fails before the object is created, and partly filled if a later
		/// step throws, because the exception is only printed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual LinkbaseDocument loadDocument(XQItem doc, string fileName, LocalDAO localDAO)
		{
			LinkBaseModel.logger.log(Level.INFO, "Entering loadDocument method,which takes String as parameter, of LinkBaseModel");
			LinkbaseDocument linkbaseDocument = null;
			try
			{
				// With this default, unprefixed element names in the queries below, such as
				// /linkbase or //labelLink, resolve to the linkbase namespace. The context is
				// written back to the connection before createExpression so that the expression
				// created next uses it.
				XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
				staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/linkbase");
				XQueryConnection.getConnection().setStaticContext(staticContext);
				// Normalizes Windows separators to '/' before FileStructure.getFileName extracts
				// the name and before readRoot receives the path.
				fileName = fileName.Replace('\\', '/');
				this.xqe = (SaxonXQExpression)(XQueryConnection.getConnection().createExpression());
				// Binding doc as the context item lets the absolute paths (/ and //) in every
				// later query evaluate against this document.
				this.xqe.bindItem(XQConstants.CONTEXT_ITEM, doc);
				linkbaseDocument = new LinkbaseDocument();
				linkbaseDocument.setFileName(FileStructure.getFileName(fileName));
				// Every call from here to readRoot reuses the same bound expression and none of
				// them changes shared state, so their relative order does not affect results. All
				// of them must run before xqe.close() below.
				linkbaseDocument.setIsbaseAttribute(this.chkbaseAttribute());
				linkbaseDocument.setId(this.readLinkbase());
				linkbaseDocument.setArrRoleref(this.readRoleRefData());
				linkbaseDocument.setArrExtendedLink(this.readExtendedLinkData());
				linkbaseDocument.setArrArcRoleRef(this.readArcRoleRef());
				linkbaseDocument.setSchemaLocation(this.readSchemaLocation());
				linkbaseDocument.setRequiredFlag(this.isRequired());
				linkbaseDocument.setInvalidElement(this.isInvalidElement());
				linkbaseDocument.setRoot(this.isRoot());
				linkbaseDocument.setFlag(this.readRoot(fileName, localDAO));
				// After this close, a read method called on this instance hits the closed
				// expression, gets an XQException and falls back to its default.
				this.xqe.close();
				doc.close();
				// Prints the file name and the readRoot result to standard output, separately from
				// the log4j messages.
				java.lang.System.@out.println("Loading file : " + FileStructure.getFileName(fileName) + "  " + (linkbaseDocument.isFlag() ? "true" : "false"));
			}
			catch (Exception ex)
			{
				((Throwable)ex).printStackTrace();
			}
			LinkBaseModel.logger.log(Level.INFO, "Exiting from loadDocument method of LinkBaseModel ");
			return linkbaseDocument;
		}

		/// <summary>
		/// Reports whether any element in the document carries an xml:base attribute. Only the
		/// first result matters, so next() is tested once; the int flag stays 0, giving false, if
		/// the query throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool chkbaseAttribute()
		{
			LinkBaseModel.logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
			int num = 0;
			try
			{
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := //*/@xml:base return $x");
				if (((XQSequence)xqresultSequence).next())
				{
					num = 1;
				}
				((XQSequence)xqresultSequence).close();
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			LinkBaseModel.logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
			return num != 0;
		}

		/// <summary>
		/// Returns the id attribute of the root link:linkbase element, returning on the first node
		/// in the result. A missing attribute, a root with another name, or a query error gives an
		/// empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string readLinkbase()
		{
			try
			{
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := /link:linkbase/@id return $x");
				while (((XQSequence)xqresultSequence).next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)((XQSequence)xqresultSequence).getItem();
					bool flag = saxonXQItem.getSaxonItem() is NodeInfo;
					if (flag)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						string text = nodeInfo.getStringValue();
						return text;
					}
				}
				((XQSequence)xqresultSequence).close();
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			return "";
		}

		/// <summary>
		/// Collects one RoleRef per roleRef element directly under the root, accepting a prefixed
		/// or unprefixed spelling for both the root and the roleRef.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;")]
		public virtual ArrayList readRoleRefData()
		{
			LinkBaseModel.logger.log(Level.INFO, "Entering readRoleRefData method,which takes NodeList as parameter, of LinkBaseModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				// The union covers all four spellings, and union removes duplicate nodes, so an
				// element matched by more than one branch yields one RoleRef.
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := /link:linkbase/link:roleRef | /linkbase/link:roleRef | /link:linkbase/roleRef | /linkbase/roleRef   return $x");
				while (((XQSequence)xqresultSequence).next())
				{
					RoleRef roleRef = new RoleRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)((XQSequence)xqresultSequence).getItem();
					// A RoleRef is added for each result item, so an item that is not a node still
					// adds an empty RoleRef.
					bool flag = saxonXQItem.getSaxonItem() is NodeInfo;
					if (flag)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						// Attributes are matched by display name and branch order matters. The
						// first test uses Contains, so any name that includes type, such as
						// xlink:type, is taken as the type before href, role and roleURI are
						// tried.
						AxisIterator axisIterator = ((NodeInfo)nodeInfo).iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("type"))
							{
								roleRef.setType(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("href"))
							{
								// Empty href, role and roleURI values are stored as the literal
								// string NULL, so later checks see that marker instead of an empty
								// string; type is stored as it is.
								if (nodeInfo2.getStringValue().Equals(""))
								{
									roleRef.setHref("NULL");
								}
								else
								{
									roleRef.setHref(nodeInfo2.getStringValue());
								}
							}
							else if (nodeInfo2.getDisplayName().Equals("role") || nodeInfo2.getDisplayName().Equals("xlink:role"))
							{
								if (nodeInfo2.getStringValue().Equals(""))
								{
									roleRef.setRole("NULL");
								}
								else
								{
									roleRef.setRole(nodeInfo2.getStringValue());
								}
							}
							else if (nodeInfo2.getDisplayName().Contains("roleURI"))
							{
								if (nodeInfo2.getStringValue().Equals(""))
								{
									roleRef.setRoleURI("NULL");
								}
								else
								{
									roleRef.setRoleURI(nodeInfo2.getStringValue());
								}
							}
							// Set once per attribute, each time to the roleRef element's own line;
							// an element with no attributes keeps the RoleRef's default line
							// number.
							roleRef.setLinenumber(nodeInfo.getLineNumber());
						}
						axisIterator.close();
					}
					arrayList.add(roleRef);
				}
				((XQSequence)xqresultSequence).close();
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			LinkBaseModel.logger.log(Level.INFO, "Exiting from readRoleRefData method of LinkBaseModel ");
			return arrayList;
		}

		/// <summary>
		/// Builds one ExtendedLink per extended-type element under the root, along with the
		/// locators, arcs, labels and references it contains.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;")]
		public virtual ArrayList readExtendedLinkData()
		{
			LinkBaseModel.logger.log(Level.INFO, "Entering readExtendedLinkData method,which takes NodeList as parameter, of LinkBaseModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				// Selects root children whose type attribute, in the xlink namespace or
				// unprefixed, equals extended, whatever the element's own name, so non-standard
				// extended links are included.
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := /link:linkbase/*[@xlink:type = 'extended' or @type = 'extended'] return $x");
				while (((XQSequence)xqresultSequence).next())
				{
					ExtendedLink extendedLink = new ExtendedLink();
					SaxonXQItem saxonXQItem = (SaxonXQItem)((XQSequence)xqresultSequence).getItem();
					bool flag = saxonXQItem.getSaxonItem() is NodeInfo;
					if (flag)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = ((NodeInfo)nodeInfo).iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							// Only type and role are read from the extended link element itself;
							// its other attributes are ignored.
							if (nodeInfo2.getDisplayName().Contains("type"))
							{
								extendedLink.setType(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Equals("role") || nodeInfo2.getDisplayName().Equals("xlink:role"))
							{
								extendedLink.setRole(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						// The line number and display name are taken after the attribute walk. The
						// display name keeps any prefix, for example link:calculationLink.
						extendedLink.setLinenumber(nodeInfo.getLineNumber());
						extendedLink.setLocalName(nodeInfo.getDisplayName());
						// Walks the link's children and dispatches by exact display name, either
						// link:-prefixed or unprefixed. A child with any other name or prefix, for
						// example footnote, is skipped, and text nodes never match.
						axisIterator = ((NodeInfo)nodeInfo).iterateAxis(3);
						while (axisIterator.moveNext())
						{
							NodeInfo item = (NodeInfo)axisIterator.current();
							if (item.getDisplayName().Equals("loc") || item.getDisplayName().Equals("link:loc"))
							{
								Locator value = this.readLocator(item);
								extendedLink.getArrLocators().add(value);
							}
							else if (item.getDisplayName().Equals("calculationArc") || item.getDisplayName().Equals("link:calculationArc") || item.getDisplayName().Equals("definitionArc") || item.getDisplayName().Equals("link:definitionArc") || item.getDisplayName().Equals("presentationArc") || item.getDisplayName().Equals("link:presentationArc") || item.getDisplayName().Equals("labelArc") || item.getDisplayName().Equals("link:labelArc"))
							{
								Arcs value2 = this.readArcs(item);
								extendedLink.getArrArcs().add(value2);
							}
							else if (item.getDisplayName().Equals("label") || item.getDisplayName().Equals("link:label"))
							{
								// Only label elements become Resources; readResources also
								// captures their text content.
								Resources value3 = this.readResources(item);
								extendedLink.getArrResources().add(value3);
							}
							else if (item.getDisplayName().Equals("reference") || item.getDisplayName().Equals("link:reference"))
							{
								Reference value4 = this.readReference(item);
								extendedLink.getArrReference().add(value4);
							}
						}
					}
					arrayList.add(extendedLink);
				}
				((XQSequence)xqresultSequence).close();
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			LinkBaseModel.logger.log(Level.INFO, "Exiting from readExtendedLinkData method of LinkBaseModel ");
			return arrayList;
		}

		/// <summary>
		/// Same walk as readRoleRefData, applied to arcroleRef elements. Empty values are stored as
		/// they are instead of being replaced with NULL, and the URI attribute is matched by the
		/// substring arcroleURI.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;")]
		public virtual ArrayList readArcRoleRef()
		{
			LinkBaseModel.logger.log(Level.INFO, "Entering readArcRoleRef method of InstanceModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := /link:linkbase/link:arcroleRef | /linkbase/link:arcroleRef | /link:linkbase/arcroleRef | /linkbase/arcroleRef   return $x");
				while (((XQSequence)xqresultSequence).next())
				{
					ArcRoleRef arcRoleRef = new ArcRoleRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)((XQSequence)xqresultSequence).getItem();
					bool flag = saxonXQItem.getSaxonItem() is NodeInfo;
					if (flag)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = ((NodeInfo)nodeInfo).iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("type"))
							{
								arcRoleRef.setType(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("href"))
							{
								arcRoleRef.setHref(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Equals("role") || nodeInfo2.getDisplayName().Equals("xlink:role"))
							{
								arcRoleRef.setRole(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("arcroleURI"))
							{
								arcRoleRef.setArcroleURI(nodeInfo2.getStringValue());
							}
							arcRoleRef.setLinenumber(nodeInfo.getLineNumber());
						}
						axisIterator.close();
					}
					arrayList.add(arcRoleRef);
				}
				((XQSequence)xqresultSequence).close();
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			LinkBaseModel.logger.log(Level.INFO, "Exiting readArcRoleRef method of InstanceModel");
			return arrayList;
		}

		/// <summary>
		/// Returns the raw xsi:schemaLocation value of the root without splitting it into namespace
		/// and location pairs. A missing attribute or a query error gives an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string readSchemaLocation()
		{
			try
			{
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := /link:linkbase/@xsi:schemaLocation return $x");
				while (((XQSequence)xqresultSequence).next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)((XQSequence)xqresultSequence).getItem();
					bool flag = saxonXQItem.getSaxonItem() is NodeInfo;
					if (flag)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						string text = nodeInfo.getStringValue();
						return text;
					}
				}
				((XQSequence)xqresultSequence).close();
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			return "";
		}

		/// <summary>
		/// Returns true as soon as one calculation, presentation, definition or label link exists
		/// anywhere in the document, prefixed or not. The first next() decides the answer and later
		/// results are not read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isRequired()
		{
			try
			{
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := //link:calculationLink | //link:presentationLink | //link:definitionLink | //link:labelLink | //calculationLink | //presentationLink | //definitionLink| //labelLink  return $x");
				if (((XQSequence)xqresultSequence).next())
				{
					return true;
				}
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			return false;
		}

		/// <summary>
		/// Returns true when any element named element appears anywhere under the xs or xsd prefix,
		/// or unprefixed; otherwise, or on a query error, returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isInvalidElement()
		{
			try
			{
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := //xs:element | //xsd:element | //element return $x");
				if (((XQSequence)xqresultSequence).next())
				{
					return true;
				}
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			return false;
		}

		/// <summary>
		/// Checks the document element's display name, so the answer depends on the prefix written
		/// in the file. link:linkbase and linkbase pass; the same element under any other prefix
		/// returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isRoot()
		{
			try
			{
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := /* return $x");
				if (((XQSequence)xqresultSequence).next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)((XQSequence)xqresultSequence).getItem();
					bool flag = saxonXQItem.getSaxonItem() is NodeInfo;
					if (flag)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						if (nodeInfo.getDisplayName().Equals("link:linkbase") || nodeInfo.getDisplayName().Equals("linkbase"))
						{
							return true;
						}
					}
				}
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			return false;
		}

		/// <summary>
		/// Decides the load flag from localDAO.targetNamespaceHashtable, whose keys have the form
		/// first~second and whose values are cast to Boolean. The result starts as true and becomes
		/// the stored Boolean of the first key that matches this document, through a root attribute
		/// value or through an attribute on a child or grandchild of the root.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool readRoot(string fileName, LocalDAO localDAO)
		{
			int num = 1;
			try
			{
				// Finds the root under either spelling. If there is no such root, no key is
				// examined and the method returns true.
				XQResultSequence xqresultSequence = this.xqe.executeQuery("let $x := /link:linkbase | /linkbase return $x");
				if (((XQSequence)xqresultSequence).next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)((XQSequence)xqresultSequence).getItem();
					NamedNodeMap attributes = saxonXQItem.getNode().getAttributes();
					// Keys are visited in the key set's iteration order, and the first key that
					// settles the result wins, so with several matching keys the outcome follows
					// that order.
					Iterator iterator = localDAO.targetNamespaceHashtable.keySet().iterator();
					while (iterator.hasNext())
					{
						string text = (string)iterator.next();
						// Each key must contain '~'. For example, the key dir/a.xsd~abc gives
						// text3 dir/a.xsd, text5 abc and, cut at the last '/', text4 dir; the key
						// dir\a.xsd~abc gives the same text4 through the backslash branch.
						string text3 = text.Substring(0, text.IndexOf('~'));
						string text4 = null;
						string text5 = text.Substring(text.IndexOf('~') + 1);
						// Backslash is tested before slash, so a key containing both is cut at its
						// last backslash. With neither separator, text4 stays null and only text5
						// is compared below.
						if (text3.Contains("\\"))
						{
							text4 = text3.Substring(0, text3.LastIndexOf('\\'));
						}
						else if (text3.Contains("/"))
						{
							text4 = text3.Substring(0, text3.LastIndexOf('/'));
						}
						// A root attribute value contained in text3, or a text3 containing
						// xbrl.us, copies the key's Boolean into num. An empty attribute value is
						// contained in every string and so matches, and a later matching attribute
						// overwrites an earlier one.
						for (int i = 0; i < attributes.getLength(); i++)
						{
							string nodeValue = attributes.item(i).getNodeValue();
							if (text3.Contains(nodeValue) || text3.Contains("xbrl.us"))
							{
								num = (((Boolean)localDAO.targetNamespaceHashtable.get(text)).booleanValue() ? 1 : 0);
							}
						}
						// A false from the attribute test ends the search at once. A true only
						// lets the child walk below run for this key.
						if (num == 0)
						{
							return num != 0;
						}
						// If the root item is not a node, the child walk is skipped and the next
						// key is tried.
						if (!(saxonXQItem.getSaxonItem() is NodeInfo))
						{
							continue;
						}
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						// For each child of the root, its own attributes are tested first, then
						// the attributes of each of its children, so the search goes two levels
						// deep at most. A value containing text4 or text5 returns the key's
						// Boolean, and an empty text5, from a key ending in '~', matches any
						// attribute.
						AxisIterator axisIterator = ((NodeInfo)nodeInfo).iterateAxis(3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							AxisIterator childIterator = nodeInfo2.iterateAxis(3);
							AxisIterator axisIterator2 = nodeInfo2.iterateAxis(2);
							while (axisIterator2.moveNext())
							{
								NodeInfo it = (NodeInfo)axisIterator2.current();
								if ((text4 != null && it.getStringValue().Contains(text4)) || it.getStringValue().Contains(text5))
								{
									num = (((Boolean)localDAO.targetNamespaceHashtable.get(text)).booleanValue() ? 1 : 0);
									return num != 0;
								}
							}
							while (childIterator.moveNext())
							{
								NodeInfo child = (NodeInfo)childIterator.current();
								AxisIterator axisIterator3 = child.iterateAxis(2);
								while (axisIterator3.moveNext())
								{
									NodeInfo it2 = (NodeInfo)axisIterator3.current();
									if ((text4 != null && it2.getStringValue().Contains(text4)) || it2.getStringValue().Contains(text5))
									{
										num = (((Boolean)localDAO.targetNamespaceHashtable.get(text)).booleanValue() ? 1 : 0);
										return num != 0;
									}
								}
							}
						}
					}
				}
				((XQSequence)xqresultSequence).close();
			}
			catch (XQException ex)
			{
				((Throwable)ex).printStackTrace();
			}
			// Every assignment of 0 above returns at once, so num is still 1 here and the
			// fall-through result is true.
			return num != 0;
		}

		/// <summary>
		/// Copies type, href, label and role from a loc element's attributes. Only an empty label
		/// is replaced by NULL, and the line number comes from the loc element itself after the
		/// walk.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Locator readLocator(NodeInfo itemAttr)
		{
			Locator locator = new Locator();
			AxisIterator axisIterator = itemAttr.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				if (nodeInfo.getDisplayName().Contains("type"))
				{
					locator.setType(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("href") || nodeInfo.getDisplayName().Equals("xlink:href"))
				{
					locator.setHref(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("label") || nodeInfo.getDisplayName().Equals("xlink:label"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						locator.setLabel("NULL");
					}
					else
					{
						locator.setLabel(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("role") || nodeInfo.getDisplayName().Equals("xlink:role"))
				{
					locator.setRole(nodeInfo.getStringValue());
				}
			}
			axisIterator.close();
			locator.setLinenumber(itemAttr.getLineNumber());
			return locator;
		}

		/// <summary>
		/// Maps an arc's attributes onto an Arcs object by exact name, with or without an xlink:
		/// prefix. The dimensional attributes closed, usable and targetRole are also accepted with
		/// the xbrldt: prefix, and contextElement is matched by substring under any prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Arcs readArcs(NodeInfo itemAttr)
		{
			Arcs arcs = new Arcs();
			// Empty values become NULL for closed, arcrole, use, weight, preferredLabel,
			// cycleAllowed, contextElement and usable. Empty type, from, to, priority and order
			// values stay empty strings, and targetRole gets NULL as well.
			AxisIterator axisIterator = itemAttr.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				if (nodeInfo.getDisplayName().Contains("type"))
				{
					arcs.setType(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("from") || nodeInfo.getDisplayName().Equals("xlink:from"))
				{
					arcs.setFrom(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("to") || nodeInfo.getDisplayName().Equals("xlink:to"))
				{
					arcs.setTo(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("xbrldt:closed") || nodeInfo.getDisplayName().Equals("closed") || nodeInfo.getDisplayName().Equals("xlink:closed"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setClosed("NULL");
					}
					else
					{
						arcs.setClosed(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("arcrole") || nodeInfo.getDisplayName().Equals("xlink:arcrole"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setArcRole("NULL");
					}
					else
					{
						arcs.setArcRole(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("use") || nodeInfo.getDisplayName().Equals("xlink:use"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setUse("NULL");
					}
					else
					{
						arcs.setUse(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("priority") || nodeInfo.getDisplayName().Equals("xlink:priority"))
				{
					// priority and order are kept as raw strings, not parsed, so a non-numeric
					// value passes through unchanged.
					arcs.setPriority(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("weight") || nodeInfo.getDisplayName().Equals("xlink:weight"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setWeight("NULL");
					}
					else
					{
						arcs.setWeight(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("order") || nodeInfo.getDisplayName().Equals("xlink:order"))
				{
					arcs.setOrder(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("preferredLabel") || nodeInfo.getDisplayName().Equals("xlink:preferredLabel"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setPreferedLabel("NULL");
					}
					else
					{
						arcs.setPreferedLabel(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("cycleAllowed") || nodeInfo.getDisplayName().Equals("xlink:cycleAllowed"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setCyclesAllowed("NULL");
					}
					else
					{
						arcs.setCyclesAllowed(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("contextElement") || nodeInfo.getDisplayName().Equals("xbrldt:contextElement") || nodeInfo.getDisplayName().Contains("contextElement"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setContextElement("NULL");
					}
					else
					{
						arcs.setContextElement(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("xbrldt:usable") || nodeInfo.getDisplayName().Equals("usable") || nodeInfo.getDisplayName().Equals("xlink:usable"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setUsable("NULL");
					}
					else
					{
						arcs.setUsable(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("targetRole") || nodeInfo.getDisplayName().Equals("xbrldt:targetRole"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						arcs.setTargetRole("NULL");
					}
					else
					{
						arcs.setTargetRole(nodeInfo.getStringValue());
					}
				}
			}
			axisIterator.close();
			arcs.setLinenumber(itemAttr.getLineNumber());
			// Storing the element's display name lets callers tell calculation, definition,
			// presentation and label arcs apart.
			arcs.setLocalName(itemAttr.getDisplayName());
			return arcs;
		}

		/// <summary>
		/// Reads a label element's attributes and its string value, which is the concatenated text
		/// of the element and its descendants. Empty id and lang become NULL, while label, title
		/// and role keep empty strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Resources readResources(NodeInfo itemAttr)
		{
			Resources resources = new Resources();
			AxisIterator axisIterator = itemAttr.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				if (nodeInfo.getDisplayName().Contains("type"))
				{
					resources.setType(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("id") || nodeInfo.getDisplayName().Equals("xlink:id"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						resources.setId("NULL");
					}
					else
					{
						resources.setId(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("label") || nodeInfo.getDisplayName().Equals("xlink:label"))
				{
					resources.setLabel(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("lang") || nodeInfo.getDisplayName().Equals("xml:lang"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						resources.setLang("NULL");
					}
					else
					{
						resources.setLang(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("title") || nodeInfo.getDisplayName().Equals("xlink:title"))
				{
					resources.setTitle(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("role") || nodeInfo.getDisplayName().Equals("xlink:role"))
				{
					resources.setRole(nodeInfo.getStringValue());
				}
			}
			axisIterator.close();
			resources.setTextcontent(itemAttr.getStringValue());
			resources.setLocalName(itemAttr.getDisplayName());
			resources.setLinenumber(itemAttr.getLineNumber());
			return resources;
		}

		/// <summary>
		/// Works like readResources but for reference elements, reading no title and no text
		/// content; child parts inside the reference are not collected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Reference readReference(NodeInfo itemAttr)
		{
			Reference reference = new Reference();
			AxisIterator axisIterator = itemAttr.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				if (nodeInfo.getDisplayName().Contains("type"))
				{
					reference.setType(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("id") || nodeInfo.getDisplayName().Equals("xlink:id"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						reference.setId("NULL");
					}
					else
					{
						reference.setId(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("label") || nodeInfo.getDisplayName().Equals("xlink:label"))
				{
					reference.setLabel(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("lang") || nodeInfo.getDisplayName().Equals("xml:lang"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						reference.setLang("NULL");
					}
					else
					{
						reference.setLang(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("role") || nodeInfo.getDisplayName().Equals("xlink:role"))
				{
					reference.setRole(nodeInfo.getStringValue());
				}
			}
			axisIterator.close();
			reference.setLocalName(itemAttr.getDisplayName());
			reference.setLinenumber(itemAttr.getLineNumber());
			return reference;
		}

		/// <summary>
		/// Prints the current Unix time in seconds twice, between two Validator.getMemory calls;
		/// any exception is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void main(string[] args)
		{
			try
			{
				Validator.getMemory();
				java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
				java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
				Validator.getMemory();
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void mg()
		{
		}

		private static Logger logger;

		private bool baseflag;

		/// <summary>
		/// Expression bound to the document being loaded. loadDocument creates it, and every read
		/// and check method queries through it, so each of them depends on a prior loadDocument
		/// call having created and bound it.
		/// </summary>
		private SaxonXQExpression xqe;

		private const long serialVersionUID = 99999999999998L;
	}
}
