/*
 * Builds an in-memory model of an XBRL instance document by running XQuery path queries through
 * Saxon's XQJ API against one loaded document. loadDocument binds the document as the context item
 * of the expression held in xqe, then calls the read and check methods in turn. Each of them
 * queries xqe, walks the matching nodes' attribute and child axes, and copies values into data
 * objects that end up on an InstanceDocument. The read methods therefore depend on loadDocument
 * having set xqe first, and they run before it closes the expression and the document. A second
 * group works on W3C DOM nodes instead: it numbers children and lists namespace prefixes, and
 * checkNameSpaceList reports its result through a static flag.
 */
namespace com.brarozo.xbrl.validator.datamodel
{
	using InsElement = com.brarozo.xbrl.validator.dao.InsElement;
	using Validator = com.brarozo.xbrl.validator.process.Validator;
	using SaxonXQExpression = net.sf.saxon.xqj.SaxonXQExpression;
	using SaxonXQItem = net.sf.saxon.xqj.SaxonXQItem;
	using NodeInfo = net.sf.saxon.om.NodeInfo;
	using AxisIterator = net.sf.saxon.om.AxisIterator;
	using Axis = net.sf.saxon.om.Axis;
	using Logger = org.apache.log4j.Logger;
	using Level = org.apache.log4j.Level;
	using Node = org.w3c.dom.Node;
	using NamedNodeMap = org.w3c.dom.NamedNodeMap;
	using NodeList = org.w3c.dom.NodeList;
	using XQItem = javax.xml.xquery.XQItem;
	using XQException = javax.xml.xquery.XQException;
	using XQResultSequence = javax.xml.xquery.XQResultSequence;
	using XQConstants = javax.xml.xquery.XQConstants;
	using ArrayList = java.util.ArrayList;
	using HashMap = java.util.HashMap;
	using HashSet = java.util.HashSet;
	using Iterator = java.util.Iterator;
	using ArcRoleRef = com.brarozo.xbrl.validator.dao.ArcRoleRef;
	using Arcs = com.brarozo.xbrl.validator.dao.Arcs;
	using Context = com.brarozo.xbrl.validator.dao.Context;
	using Entity = com.brarozo.xbrl.validator.dao.Entity;
	using ExplicitMember = com.brarozo.xbrl.validator.dao.ExplicitMember;
	using FootNote = com.brarozo.xbrl.validator.dao.FootNote;
	using FootNoteLink = com.brarozo.xbrl.validator.dao.FootNoteLink;
	using Identifier = com.brarozo.xbrl.validator.dao.Identifier;
	using InstanceDocument = com.brarozo.xbrl.validator.dao.InstanceDocument;
	using LinkBaseRef = com.brarozo.xbrl.validator.dao.LinkBaseRef;
	using Locator = com.brarozo.xbrl.validator.dao.Locator;
	using Period = com.brarozo.xbrl.validator.dao.Period;
	using RoleRef = com.brarozo.xbrl.validator.dao.RoleRef;
	using SchemaRef = com.brarozo.xbrl.validator.dao.SchemaRef;
	using Segment = com.brarozo.xbrl.validator.dao.Segment;
	using Tuple = com.brarozo.xbrl.validator.dao.Tuple;
	using Unit = com.brarozo.xbrl.validator.dao.Unit;
	using FileStructure = com.brarozo.xbrl.validator.util.FileStructure;
	using XQueryConnection = com.brarozo.xbrl.xquery.XQueryConnection;
	using XQueryFunctions = com.brarozo.xbrl.xquery.XQueryFunctions;

	/// <summary>
	/// Each loadDocument call replaces xqe, so the read and check methods always query the document
	/// that was loaded most recently on this instance.
	/// </summary>
	public class InstanceModel
	{
		/// <summary>
		/// Logger
		/// </summary>
		private static Logger logger = Logger.getLogger(typeof(InstanceModel));

		/// <summary>
		/// SaxonXQExpression which is used to perform Xpath queries 
		/// </summary>
		private SaxonXQExpression xqe = null;

		/// <summary>
		/// Constructor of the its own defined class  
		/// </summary>
		public InstanceModel()
		{
			// xqe stays null until loadDocument runs, so the read and check methods are not meant
			// to be called directly on a new instance.
			xqe = null;
		}


		/// <summary>
		/// <para> Prints the memory usage and the current time in seconds</para> 
		/// </summary>
		public static void main(string[] args)
		{
			// Memory figures are printed through Validator, then the current time in whole seconds
			// by integer division of milliseconds, so 12345 ms prints 12.
			Validator.getMemory();
			java.lang.System.@out.println(java.lang.System.currentTimeMillis()/1000);
		}

		/// <summary>
		/// Loads the XBRL document from the given file into the Object model
		/// </summary>
		/// <param name="fileName"> location of XBRL Document </param>
		/// <returns> InstanceDocument Object that consists the  Instance document Object Container</returns>
		public virtual InstanceDocument loadDocument(string fileName)
		{
			// XQueryFunctions parses the file into an item, and the path is passed on so the
			// overload can record the file name.
			XQItem doc = XQueryFunctions.getXQItem(fileName);
			return loadDocument(doc, fileName);
		}

		/// <summary>
		/// <para> This method loads the XBRLDocument into Object model </para> 
		/// <para> This method calls various methods in it to initialize the model Entity, Segment, Period</para> 
		/// </summary>
		/// <param name="doc"> XBRL Document </param>
		/// <param name="fileName"> location of XBRL Document </param>
		/// <returns> InstanceDocument Object that consists the  Instance document Object Container</returns>
		public virtual InstanceDocument loadDocument(XQItem doc, string fileName)
		{
			InstanceDocument instDoc = null;
			try
			{
				logger.log(Level.INFO, "Entering loadDocument method,which takes Document as parameter, of InstanceModel");

				// The console line uses the raw path; the stored file name is taken only after
				// backslashes are turned into forward slashes.
				java.lang.System.@out.println("Loading file : " + FileStructure.getFileName(fileName));
				fileName = fileName.Replace('\\', '/');

				XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
				staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/instance");
				XQueryConnection.getConnection().setStaticContext(staticContext);
				xqe = (SaxonXQExpression) XQueryConnection.getConnection().createExpression();
				// Binding the document as the context item lets every query start from / or //;
				// this has to happen before any read method runs.
				xqe.bindItem(XQConstants.CONTEXT_ITEM, doc);
				instDoc = new InstanceDocument();
				instDoc.setFileName(FileStructure.getFileName(fileName));

				// Added for Bad XBRL in DTS Validation - start
				instDoc.setBaseAttribute(this.chkbaseAttribute());
				// Added for Bad XBRL in DTS Validation - end

				instDoc.setArrSchemaRef(readSchemaRef());
				// These reads all run against the same bound expression, and each one opens and
				// closes its own result sequence.
				instDoc.setArrLinkBaseRef(readLinkBaseRef());
				instDoc.setArrArcRoleRef(readArcRoleRef());
				instDoc.setArrRoleRef(readRoleRef());
				instDoc.setArrUnit(readUnitData());
				instDoc.setArrContext(readContextData());
				instDoc.setArrFootNoteLink(readFootNoteLinkData());
				// readItemData returns one map holding both lists under the keys element and
				// tuple; if its query failed, the map is empty and both lookups give null.
				HashMap tempMap=readItemData();
				instDoc.setArrElement((java.util.List)tempMap.get("element"));
				instDoc.setTupleElement((java.util.List)tempMap.get("tuple"));
				// The three checks only record true or false on the document object; a false
				// result does not stop the loading.
				instDoc.setInvalidChild(isInvalidElement());
				instDoc.setRoot(isRoot());
				instDoc.setFirstChild(isFirstChild());
				instDoc.setNameSpaceListNotUsed(readNameSpaceList());
				// The expression and document are closed only on this success path, so the read
				// methods need a new loadDocument call before they can query again.
				xqe.close();
				doc.close();
				logger.log(Level.INFO, "Exiting loadDocument method of InstanceModel");
			}
			catch (XQException e)
			{
				// On a query error the trace is printed and the method still returns: null if the
				// failure came before the InstanceDocument was created, otherwise the partly
				// filled object.
				e.printStackTrace();
			}
			return instDoc;
		}

		/// <summary>
		/// This method checks for attribute xml:base </summary>
		/// <returns> TRUE for XML base attribute Else - False </returns>
		public virtual bool chkbaseAttribute()
		{
			logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
			int i=0;
			XQResultSequence rs=null;
			try
			{
				// One xml:base attribute anywhere in the document is enough; i becomes 1 on the
				// first match and the remaining results are not read.
				rs=xqe.executeQuery("let $x := //*/@xml:base return $x");
				if(rs.next())
				{
					i=1;
				}
				rs.close();
			} catch (XQException e)
			{
				e.printStackTrace();
			}

			logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");

			// A query error leaves i at 0, so the result is then false.
			return i==1;
		}

		/// <summary>
		/// This method is used to retrieve all name and values of schemaref element's attribute
		/// </summary>
		/// <returns> a List of all SchemaRef element</returns>
		public virtual ArrayList readSchemaRef()
		{
			logger.log(Level.INFO, "Entering readSchemaRef method of InstanceModel");
			ArrayList arrSchemaRef;
			arrSchemaRef = new ArrayList();
			XQResultSequence rs=null;
			try
			{
				SchemaRef schemaRef;
				//Added xbrl:schemaRef for bug fix
				rs=xqe.executeQuery("let $x := /xbrli:xbrl/link:schemaRef | /xbrli:xbrl/schemaRef return $x");
				while(rs.next())
				{
					schemaRef=new SchemaRef();
					SaxonXQItem item = (SaxonXQItem)rs.getItem();
					// A SchemaRef is added for every result, but it is filled only when the result
					// is a node; any other item adds an empty object.
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo) item.getSaxonItem();
						AxisIterator ai = node.iterateAxis((byte) Axis.ATTRIBUTE);
						while(ai.moveNext())
						{
							NodeInfo attrNode = (NodeInfo) ai.current();
							// Attributes are matched by substring of their prefixed name, so
							// xlink:type sets the type and xlink:href sets the href, and every
							// other attribute is ignored.
							if (attrNode.getDisplayName().Contains("type"))
							{
								schemaRef.setType(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("href"))
							{
								schemaRef.setHref(attrNode.getStringValue());
							}
						}
						ai.close();
						schemaRef.setLinenumber(node.getLineNumber());
					}
					arrSchemaRef.add(schemaRef);
				}
				rs.close();
			}
			catch (XQException e)
			{
				e.printStackTrace();
			}

			logger.log(Level.INFO, "Exiting readSchemaRef method of InstanceModel");

			// Unlike the other read methods, an empty result gives null instead of an empty list,
			// so the schema reference list on the document is null when there are none.
			return arrSchemaRef.size() > 0 ? arrSchemaRef : null;
		}

		/// <summary>
		/// This method is used to retrieve all name and values of LinkBaseRef element's attribute
		/// </summary>
		/// <returns> a List of all LinkBaseRef element</returns>
		public virtual ArrayList readLinkBaseRef()
		{
			logger.log(Level.INFO, "Entering readLinkBaseRef method of InstanceModel");
			ArrayList arrLinkBaseRef=new ArrayList();
			XQResultSequence rs=null;
			try
			{
				LinkBaseRef linkBaseRef;
				// Same pattern as readSchemaRef: root children named linkbaseRef, with the link
				// prefix or in the default namespace.
				rs=xqe.executeQuery("let $x := /xbrli:xbrl/link:linkbaseRef | /xbrli:xbrl/linkbaseRef return $x");
				while(rs.next())
				{
					linkBaseRef=new LinkBaseRef();
					SaxonXQItem item = (SaxonXQItem)rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo) item.getSaxonItem();
						AxisIterator ai = node.iterateAxis((byte) Axis.ATTRIBUTE);
						while(ai.moveNext())
						{
							NodeInfo attrNode = (NodeInfo) ai.current();
							// The order of tests matters: xlink:arcrole also contains role, so
							// arcrole is tested before role, and only a plain xlink:role reaches
							// the last branch.
							if (attrNode.getDisplayName().Contains("type"))
							{
								linkBaseRef.setType(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("href"))
							{
								linkBaseRef.setHref(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("arcrole"))
							{
								linkBaseRef.setArcRole(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("role"))
							{
								linkBaseRef.setRole(attrNode.getStringValue());
							}
						}
						ai.close();
						linkBaseRef.setLinenumber(node.getLineNumber());
					}
					arrLinkBaseRef.add(linkBaseRef);
				}
				rs.close();
			}
			catch (XQException e)
			{
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readLinkBaseRef method of InstanceModel");
			return arrLinkBaseRef;
		}

		/// <summary>
		/// This method is used to retrieve all name and values of ArcRoleRef element's attribute
		/// </summary>
		/// <returns> a List of all ArcRoleRef element</returns>
		public virtual ArrayList readArcRoleRef()
		{
			logger.log(Level.INFO, "Entering readArcRoleRef method of InstanceModel");
			ArrayList arrArcRoleRef=new ArrayList();
			XQResultSequence rs=null;
			try
			{
				ArcRoleRef arcRoleRef;
				// Root children named arcroleRef, with the link prefix or in the default
				// namespace, are read.
				rs=xqe.executeQuery("let $x := /xbrli:xbrl/link:arcroleRef | /xbrli:xbrl/arcroleRef return $x");
				while(rs.next())
				{
					arcRoleRef=new ArcRoleRef();
					SaxonXQItem item = (SaxonXQItem)rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo) item.getSaxonItem();
						AxisIterator ai = node.iterateAxis((byte) Axis.ATTRIBUTE);
						while(ai.moveNext())
						{
							NodeInfo attrNode = (NodeInfo) ai.current();
							// arcroleURI also contains role, so it is tested before the role
							// branch, which then only gets attributes such as xlink:role.
							if (attrNode.getDisplayName().Contains("type"))
							{
								arcRoleRef.setType(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("href"))
							{
								arcRoleRef.setHref(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("arcroleURI"))
							{
								arcRoleRef.setArcroleURI(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("role"))
							{
								arcRoleRef.setRole(attrNode.getStringValue());
							}
						}
						ai.close();
						arcRoleRef.setLinenumber(node.getLineNumber());
					}
					arrArcRoleRef.add(arcRoleRef);
				}
				rs.close();
			}
			catch (XQException e)
			{
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readArcRoleRef method of InstanceModel");
			return arrArcRoleRef;
		}

		/// <summary>
		/// This method is used to retrieve all name and values of roleref element's attribute
		/// </summary>
		/// <returns> a List of all roleref element</returns>
		public virtual ArrayList readRoleRef()
		{
			logger.log(Level.INFO, "Entering readRoleRefData method,which takes NodeList as parameter, of LinkBaseDocument");
			ArrayList arrRoleRef=new ArrayList();
			XQResultSequence rs=null;
			try
			{
				RoleRef roleRef;
				// Root children named roleRef, with the link prefix or in the default namespace,
				// are read.
				rs=xqe.executeQuery("let $x := /xbrli:xbrl/link:roleRef | /xbrli:xbrl/roleRef return $x");
				while(rs.next())
				{
					roleRef=new RoleRef();
					SaxonXQItem item = (SaxonXQItem)rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo) item.getSaxonItem();
						AxisIterator ai = node.iterateAxis((byte) Axis.ATTRIBUTE);
						while(ai.moveNext())
						{
							NodeInfo attrNode = (NodeInfo) ai.current();
							// roleURI contains role as well, so it is tested before the plain role
							// test, and xlink:role falls through to the last branch.
							if (attrNode.getDisplayName().Contains("type"))
							{
								roleRef.setType(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("href"))
							{
								roleRef.setHref(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("roleURI"))
							{
								roleRef.setRoleURI(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("role"))
							{
								roleRef.setRole(attrNode.getStringValue());
							}
						}
						ai.close();
						roleRef.setLinenumber(node.getLineNumber());
					}
					arrRoleRef.add(roleRef);
				}
				rs.close();
			}
			catch (XQException e)
			{
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting from readRoleRefData method of LinkBaseDocument ");
			return arrRoleRef;
		}

		/// <summary>
		/// This method is used to retrieve all name and values of unit element's attribute
		/// </summary>
		/// <returns> a List of all unit element</returns>
		public virtual ArrayList readUnitData()
		{
			logger.log(Level.INFO, "Entering readUnitData method of InstanceModel");
			ArrayList arrUnit=new ArrayList();
			try
			{
				Unit unit;
				// Root children named unit, with the xbrli prefix or in the default namespace,
				// become Unit objects.
				XQResultSequence rs=xqe.executeQuery("let $x := /xbrli:xbrl/xbrli:unit | /xbrli:xbrl/unit return $x");
				while(rs.next())
				{
					unit=new Unit();
					SaxonXQItem item = (SaxonXQItem)rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo) item.getSaxonItem();
						unit.setLinenumber(node.getLineNumber());
						AxisIterator ai = node.iterateAxis((byte) Axis.ATTRIBUTE);
						while(ai.moveNext())
						{
							NodeInfo attrNode = (NodeInfo) ai.current();
							// Any attribute whose name contains id is taken as the unit id.
							if (attrNode.getDisplayName().Contains("id"))
							{
								unit.setId(attrNode.getStringValue());
							}
						}
						ai.close();
						ai = node.iterateAxis((byte) Axis.CHILD);
						while(ai.moveNext())
						{
							NodeInfo childNode = (NodeInfo) ai.current();
							// With a divide child, its numerator measure goes to MeasureTxt1 and
							// its denominator measure to MeasureTxt2, while a plain measure child
							// goes to MeasureTxt1. For example, a divide of iso4217:USD over
							// xbrli:shares gives MeasureTxt1 iso4217:USD and MeasureTxt2
							// xbrli:shares. When several measures share one slot, the last one
							// read is kept.
							if (childNode.getDisplayName().Contains("divide"))
							{
								// The divide, numerator and denominator fields hold the element's
								// prefixed name, such as xbrli:divide, not its content.
								unit.setDivide(childNode.getDisplayName());
								AxisIterator ai2 = childNode.iterateAxis((byte) Axis.CHILD);
								while(ai2.moveNext())
								{
									NodeInfo childNode2 = (NodeInfo) ai2.current();
									if(childNode2.getDisplayName().Contains("unitNumerator"))
									{
										unit.setUnitNumerator(childNode2.getDisplayName());
										AxisIterator ai3 = childNode2.iterateAxis((byte) Axis.CHILD);
										while(ai3.moveNext())
										{
											NodeInfo childNode3 = (NodeInfo) ai3.current();
											if(childNode3.getDisplayName().Contains("measure"))
											{
												unit.setMeasureTxt1(childNode3.getStringValue());
											}
										}
										ai3.close();
									}
									else if(childNode2.getDisplayName().Contains("unitDenominator"))
									{
										unit.setUnitDenominator(childNode2.getDisplayName());
										AxisIterator ai3 = childNode2.iterateAxis((byte) Axis.CHILD);
										while(ai3.moveNext())
										{
											NodeInfo childNode3 = (NodeInfo) ai3.current();
											if(childNode3.getDisplayName().Contains("measure"))
											{
												unit.setMeasureTxt2(childNode3.getStringValue());
											}
										}
										ai3.close();
									}
								}
								ai2.close();
							}
							else if(childNode.getDisplayName().Contains("measure"))
							{
								unit.setMeasureTxt1(childNode.getStringValue());
							}
						}
						ai.close();
					}
					arrUnit.add(unit);
				}
				rs.close();
			}
			catch (XQException e)
			{
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readUnitData method of InstanceModel");
			return arrUnit;
		}

		/// <summary>
		/// <para>This method is used to retrieve all name and values of context element's attribute</para> 
		/// <para> This also calls readEntity,readSegment and readPeriod to capture the summary of Context </para>
		/// </summary>
		/// <returns> a List of all context element</returns>
		public virtual ArrayList readContextData()
		{
			logger.log(Level.INFO, "Entering readContextData method of InstanceModel");
			ArrayList arrContext=new ArrayList();
			try
			{
				Context context;
				// Root children named context, with the xbrli prefix or in the default namespace,
				// become Context objects.
				XQResultSequence rs=xqe.executeQuery("let $x := /xbrli:xbrl/xbrli:context | /xbrli:xbrl/context return $x");
				while(rs.next())
				{
					context=new Context();
					SaxonXQItem item = (SaxonXQItem)rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo) item.getSaxonItem();
						context.setLinenumber(node.getLineNumber());
						AxisIterator ai = node.iterateAxis((byte) Axis.ATTRIBUTE);
						while(ai.moveNext())
						{
							NodeInfo attrNode = (NodeInfo) ai.current();
							if (attrNode.getDisplayName().Contains("id"))
							{
								context.setId(attrNode.getStringValue());
							}
						}
						ai.close();
						ai = node.iterateAxis((byte) Axis.CHILD);
						while(ai.moveNext())
						{
							NodeInfo childNode = (NodeInfo) ai.current();
							// Each child is routed by substring of its name: entity goes to
							// readEntity, segment or scenario to readSegment, and period to
							// readPeriod. With two children of one kind, the last one read is
							// kept.
							if (childNode.getDisplayName().Contains("entity"))
							{
								context.setEntity(readEntity(childNode));
							}
							else if(childNode.getDisplayName().Contains("segment")|| childNode.getDisplayName().Contains("scenario"))
							{
								// A scenario directly under the context is stored in the same slot
								// that a segment would use.
								context.setSegm(readSegment(childNode));
							}
							else if(childNode.getDisplayName().Contains("period"))
							{
								context.setPeriod(readPeriod(childNode));
							}
						}
						ai.close();
					}
					arrContext.add(context);
				}
				rs.close();
			}
			catch (XQException e)
			{
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readContextData method of InstanceModel");
			return arrContext;
		}

		/// <summary>
		/// This method is used to retrieve all name and values of footnoteLink element's attribute
		/// </summary>
		/// <returns> a List of all footnoteLink element</returns>
		public virtual ArrayList readFootNoteLinkData()
		{
			logger.log(Level.INFO, "Entering readFootNoteLinkData method of InstanceModel");
			ArrayList arrFootNoteLink=new ArrayList();
			try{
				FootNoteLink footNoteLink;
				// Root children named footnoteLink, with the link prefix or in the default
				// namespace, are read together with their footnotes, locators and arcs.
				XQResultSequence rs=xqe.executeQuery("let $x := /xbrli:xbrl/link:footnoteLink | /xbrli:xbrl/footnoteLink return $x");
				while(rs.next())
				{
					footNoteLink=new FootNoteLink();
					SaxonXQItem item = (SaxonXQItem)rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeFN = (NodeInfo) item.getSaxonItem();
						footNoteLink.setLinenumber(nodeFN.getLineNumber());
						AxisIterator aiFN1 = nodeFN.iterateAxis((byte) Axis.ATTRIBUTE);
						while(aiFN1.moveNext())
						{
							NodeInfo attrNode = (NodeInfo) aiFN1.current();
							// On the link element, an attribute containing type sets the type and
							// one containing role sets the role; other attributes are skipped.
							if (attrNode.getDisplayName().Contains("type"))
							{
								footNoteLink.setType(attrNode.getStringValue());
							}
							else if(attrNode.getDisplayName().Contains("role"))
							{
								footNoteLink.setRole(attrNode.getStringValue());
							}
						}
						aiFN1.close();
						AxisIterator aiFN2=nodeFN.iterateAxis((byte) Axis.CHILD);
						while(aiFN2.moveNext())
						{
							NodeInfo childnode = (NodeInfo) aiFN2.current();
							// Children are matched by exact name, with or without the link prefix,
							// so a child under another prefix is ignored. Each match is appended
							// to its own list on the footnote link.
							if(childnode.getDisplayName().Equals("footnote") || childnode.getDisplayName().Equals("link:footnote"))
							{
								footNoteLink.getArrFootNote().add(readFootNote(childnode));
							}
							else if(childnode.getDisplayName().Equals("loc") || childnode.getDisplayName().Equals("link:loc"))
							{
								footNoteLink.getArrLocator().add(readLocator(childnode));
							}
							else if(childnode.getDisplayName().Equals("footnoteArc") || childnode.getDisplayName().Equals("link:footnoteArc"))
							{
								footNoteLink.getArrFootNoteArcs().add(readFootNoteArcs(childnode));
							}
						}
						aiFN2.close();
					}
					arrFootNoteLink.add(footNoteLink);
				}
				rs.close();
			}catch (XQException e) {
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readFootNoteLinkData method of InstanceModel");
			return arrFootNoteLink;
		}

		/// <summary>
		/// <para> This method returns all the items and tuples that are children of the root element</para> 
		/// </summary>
		/// <returns> a Map holding the list of items under "element" and the list of tuples under "tuple"</returns>
		public virtual java.util.HashMap readItemData()
		{
			logger.log(Level.INFO, "Entering readItemData method of InstanceModel");
			HashMap itemTupleMap = new HashMap();
			ArrayList itemList = new ArrayList(); 
			ArrayList tupleList=new ArrayList(); 
			try
			{
				// All element children of the root are read, with the union covering both
				// spellings of the root; a node matched by both parts is returned once.
				XQResultSequence rs=xqe.executeQuery("let $x := /xbrli:xbrl/* | /xbrl/* return $x");
				while(rs.next())
				{
					SaxonXQItem item = (SaxonXQItem)rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo) item.getSaxonItem();
						// Children whose prefixed name contains one of these words are skipped,
						// since the methods above read them. The test is a substring test on the
						// prefixed name.
						if (!(node.getDisplayName().Contains("schemaRef") || node.getDisplayName().Contains("linkbaseRef") || node.getDisplayName().Contains("arcroleRef") || node.getDisplayName().Contains("roleRef") || node.getDisplayName().Contains("context") || node.getDisplayName().Contains("footnoteLink") || node.getDisplayName().Contains("unit")))
						{
							// A child with at least one element child is read as a tuple; any
							// other child becomes an item whose report value is its full string
							// value.
							if(node.iterateAxis((byte) Axis.CHILD, net.sf.saxon.pattern.NodeKindTest.ELEMENT).next() != null){
								Tuple tup=readTuple(node);
								tupleList.add(tup);
							}else{
								InsElement ins=new InsElement();
								ins.setLocalName(node.getDisplayName());
								ins.setLinenumber(node.getLineNumber());
								ins.setReportValue(node.getStringValue());
								AxisIterator ai = node.iterateAxis((byte) Axis.ATTRIBUTE);
								while(ai.moveNext())
								{
									NodeInfo attrNode = (NodeInfo) ai.current();
									// The attribute tests run in order and stop at the first
									// match, so each attribute sets at most one field.
									if (attrNode.getDisplayName().Contains("id"))
									{
										ins.setId(attrNode.getStringValue());
									}else if(attrNode.getDisplayName().Contains("contextRef")){
										ins.setContextRef(attrNode.getStringValue());
									}
									else if(attrNode.getDisplayName().Contains("unitRef")){
										ins.setUnitRef(attrNode.getStringValue());
									}
									else if(attrNode.getDisplayName().Contains("decimals") || attrNode.getDisplayName().Contains("precision")){
										ins.setDecimals(attrNode.getDisplayName());
										ins.setDecimalsAttributeName(attrNode.getStringValue());

									}else if(attrNode.getDisplayName().Contains("xsi:nil")){
										ins.setXsiNil(attrNode.getStringValue());
									}else if(attrNode.getDisplayName().Contains("xml:lang")){
										ins.setXmllang(attrNode.getStringValue());
									}
								}
								ai.close();
								itemList.add(ins);
							}
						}
					}
				}
				// Both keys are put only after the whole sequence has been read, so a query error
				// leaves the map empty.
				itemTupleMap.put("element",itemList);
				itemTupleMap.put("tuple",tupleList);
				rs.close();
			}
			catch (XQException e)
			{
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readItemData method of InstanceModel");
			return itemTupleMap;
		}


		/// <summary>
		/// This method is used to check whether the instance document contains schema element definitions </summary>
		/// <returns> true if Instance document has an element definition else false</returns>
		public  virtual bool isInvalidElement()
		{
			XQResultSequence rs=null;
			try
			{
				// An element declaration anywhere in the document, named xs:element, xsd:element
				// or plain element, makes the result true; the first match is enough.
				rs=xqe.executeQuery("let $x := //xs:element | //xsd:element | //element return $x");
				if(rs.next())
				{
					return true;
				}
			}
			catch (XQException e) {
				e.printStackTrace();
			}
			return false;
		}

		/// <summary>
		/// This method is used to check whether the root element of instance document is xbrl </summary>
		/// <returns> true if Instance document has xbrl as root else false</returns>
		public  virtual bool isRoot()
		{
			XQResultSequence rs=null;
			try
			{
				rs=xqe.executeQuery("let $x := /* return $x");
				if(rs.next())
				{
					SaxonXQItem item=(SaxonXQItem) rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node=(NodeInfo) item.getSaxonItem();
						// The root's prefixed name must be exactly xbrli:xbrl or xbrl, so a root
						// under any other prefix gives false.
						if(node.getDisplayName().Equals("xbrli:xbrl") || node.getDisplayName().Equals("xbrl"))
						{
							return true;
						}
					}
				}
			}catch (XQException e) {
				e.printStackTrace();
			}
			return false;
		}

		/// <summary>
		/// This method is used to first child of an instance document is schemaRef</summary> 
		/// <returns> true if when first child is schemaRef or link: alias for schemaRef otherwise it will return false</returns>
		public  virtual bool isFirstChild()
		{
			XQResultSequence rs=null;
			try
			{
				rs=xqe.executeQuery("let $x := /xbrli:xbrl/* | /xbrl/* return $x");
				// Only the first result is checked; a union result is in document order, so this
				// is the root's first element child.
				if(rs.next())
				{
					SaxonXQItem item=(SaxonXQItem) rs.getItem();
					if(item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node=(NodeInfo) item.getSaxonItem();
						// The accepted names are exactly link:schemaRef and schemaRef.
						if(node.getDisplayName().Equals("link:schemaRef"))
						{
							return true;
						}
						else if(node.getDisplayName().Equals("schemaRef"))
						{
							return true;
						}
					}
				}
			}catch (XQException e) {
				e.printStackTrace();
			}
			return false;
		}

		/// <summary>
		/// <para> This method checks for the presence of namespace URI in the instance Document </para> 
		/// </summary>
		/// <returns> Set of the namespace prefixes declared on the root element but not used in the document</returns>
		public virtual java.util.Set readNameSpaceList()
		{
			logger.log(Level.INFO, "Entering validate method,which takes NodeList and String as parameter, of NamespaceValidator");

			HashSet arrNamespace = new HashSet();

			try
			{
				SaxonXQItem item = null;
				// The root is fetched through the union of both spellings, and only the first
				// result is used.
				XQResultSequence rs = xqe.executeQuery("let $x := /xbrli:xbrl | /xbrl return $x");

				if(rs.next())
				{
					item = (SaxonXQItem) rs.getItem();
				}

				HashSet xmlNamespace = new HashSet();
				// item stays null when the root is neither xbrli:xbrl nor unprefixed xbrl; no
				// prefixes are then reported.
				if(item == null)
				{
					rs.close();
					return arrNamespace;
				}
				NodeInfo node = (NodeInfo) item.getSaxonItem();

				// First pass: collect the prefix of every descendant node that has one. Attributes
				// are not on the descendant axis, so a prefix used only on attributes is not
				// collected here.
				AxisIterator axi = node.iterateAxis((byte) Axis.DESCENDANT);
				while(axi.moveNext())
				{
					NodeInfo attrNode = (NodeInfo) axi.current();
					if(!attrNode.getPrefix().Equals("", System.StringComparison.OrdinalIgnoreCase)){
						xmlNamespace.add(attrNode.getPrefix());
					}
				}
				NamedNodeMap namedNodeMap = item.getNode().getAttributes();

				for(int cntNamedMap=0;cntNamedMap<namedNodeMap.getLength();cntNamedMap++){
					string localName = namedNodeMap.item(cntNamedMap).getLocalName();
					string nodeValue = namedNodeMap.item(cntNamedMap).getNodeValue();

					if(!xmlNamespace.contains(localName) && !localName.Equals("xml", System.StringComparison.OrdinalIgnoreCase) && !localName.Equals("xmlns", System.StringComparison.OrdinalIgnoreCase) && !nodeValue.Contains("www.w3.org")){
						arrNamespace.add(localName);
					}
				}

				// Second pass: a prefix still in the set is dropped when a prefixed descendant's
				// string value starts with that prefix and a colon. For example, with iso4217 left
				// in the set, an xbrli:measure whose text is iso4217:USD removes it.
				axi = node.iterateAxis((byte) Axis.DESCENDANT);
				while(axi.moveNext())
				{
					NodeInfo attrNode = (NodeInfo) axi.current();
					if(!attrNode.getPrefix().Equals("", System.StringComparison.OrdinalIgnoreCase) ){
						Iterator it = arrNamespace.iterator();
						while(it.hasNext()){
							string s = (string) it.next();
							if(attrNode.getStringValue().StartsWith(s+":", System.StringComparison.Ordinal)){
								// The loop breaks right after the removal, so the iterator is not
								// advanced over a set that has just changed; each node removes at
								// most one prefix.
								arrNamespace.remove(s);
								break;
							}
						}
					}
				}
				rs.close();
			}catch (XQException e) {
				e.printStackTrace();
			}

			logger.log(Level.INFO, "Exiting validate method of NamespaceValidator");
			return arrNamespace;
		}

		/// <summary>
		/// method to read the entity node
		/// </summary>
		/// <param name="entityNode"> entity  node </param>
		/// <returns> the Entity read from the node</returns>
		public virtual Entity readEntity(NodeInfo entityNode)
		{
			Entity entity=new Entity();
			entity.setName(entityNode.getDisplayName());
			entity.setLinenumber(entityNode.getLineNumber());
			AxisIterator ai = entityNode.iterateAxis((byte) Axis.CHILD);
			while(ai.moveNext())
			{
				NodeInfo childNode = (NodeInfo) ai.current();
				// The identifier's text becomes its value, and an attribute whose name contains
				// scheme sets the scheme; with several identifiers, the last one wins.
				if(childNode.getDisplayName().Contains("identifier"))
				{
					Identifier identifier=new Identifier();
					identifier.setLinenumber(childNode.getLineNumber());
					identifier.setValue(childNode.getStringValue());
					AxisIterator ai2 = childNode.iterateAxis((byte) Axis.ATTRIBUTE);
					while(ai2.moveNext())
					{
						NodeInfo attrNode = (NodeInfo) ai2.current();
						if(attrNode.getDisplayName().Contains("scheme"))
						{
							identifier.setScheme(attrNode.getStringValue());
						}
					}
					ai2.close();
					entity.setIdentifier(identifier);
				}
				else if(childNode.getDisplayName().Contains("segment") || childNode.getDisplayName().Contains("scenario")){
					// A segment or scenario nested in the entity is read by the same method as one
					// directly under the context.
					entity.setSegment(readSegment(childNode));
				}
			}
			ai.close();
			return entity;
		}

		/// <summary>
		/// method to read the segment node
		/// </summary>
		/// <param name="segmentNode"> segment node </param>
		/// <returns> the Segment read from the node</returns>
		public virtual Segment readSegment(NodeInfo segmentNode)
		{
			Segment segment=new Segment();
			// Type and name both get the element's prefixed name, such as xbrli:segment or
			// xbrli:scenario.
			segment.setType(segmentNode.getDisplayName());
			segment.setName(segmentNode.getDisplayName());
			segment.setLinenumber(segmentNode.getLineNumber());
			AxisIterator ai = segmentNode.iterateAxis((byte) Axis.CHILD);
			while(ai.moveNext())
			{
				NodeInfo childNode = (NodeInfo) ai.current();
				// A new member is created for every child; members filled from explicitMember and
				// from typedMember are both added to the segment.
				ExplicitMember expMemb=new ExplicitMember();
				if(childNode.getDisplayName().Contains("explicitMember"))
				{
					expMemb.setLocalName(childNode.getDisplayName());
					expMemb.setLinenumber(childNode.getLineNumber());
					expMemb.setTextContent(childNode.getStringValue());
					AxisIterator ai2 = childNode.iterateAxis((byte) Axis.ATTRIBUTE);
					while(ai2.moveNext())
					{
						NodeInfo attrNode = (NodeInfo) ai2.current();
						// Every attribute is kept, keyed by its prefixed name, so the dimension
						// attribute is found under the key dimension.
						expMemb.getDimension().put(attrNode.getDisplayName(),attrNode.getStringValue());
					}
					ai2.close();
					ai2.close();
					segment.getArrExplicitMember().add(expMemb);
				}
				else if(childNode.getDisplayName().Contains("typedMember"))
				{
					// For a typedMember, only its attributes are copied, into the typed dimension
					// map; its name, line and content are not set. A child of any other name
					// creates a member that is never added.
					AxisIterator ai2 = childNode.iterateAxis((byte) Axis.ATTRIBUTE);
					while(ai2.moveNext())
					{
						NodeInfo attrOfTypedMember = (NodeInfo) ai2.current();
						expMemb.getTypedDimension().put(attrOfTypedMember.getDisplayName(), attrOfTypedMember.getStringValue());
					}
					ai2.close();
					segment.getArrExplicitMember().add(expMemb);
				}
			}
			ai.close();
			return segment;
		}

		/// <summary>
		/// method to read the period node
		/// </summary>
		/// <param name="periodNode"> period node </param>
		/// <returns> the Period read from the node</returns>
		public virtual Period readPeriod(NodeInfo periodNode)
		{
			Period period=new Period();
			period.setLinenumber(periodNode.getLineNumber());
			AxisIterator ai = periodNode.iterateAxis((byte) Axis.CHILD);
			while(ai.moveNext())
			{
				NodeInfo childOfPeriodNode = (NodeInfo) ai.current();
				// instant and forever both set the end date, and an empty forever element stores
				// an empty string. A startDate and endDate pair fills both fields.
				if(childOfPeriodNode.getDisplayName().Contains("instant"))
				{
					period.setEndDate(childOfPeriodNode.getStringValue());
				}
				else if(childOfPeriodNode.getDisplayName().Contains("forever"))
				{
					period.setEndDate(childOfPeriodNode.getStringValue());
				}
				else if(childOfPeriodNode.getDisplayName().Contains("startDate"))
				{
					period.setStartDate(childOfPeriodNode.getStringValue());
				}
				else if(childOfPeriodNode.getDisplayName().Contains("endDate"))
				{
					period.setEndDate(childOfPeriodNode.getStringValue());
				}
			}
			ai.close();
			return period;
		}

		/// <summary>
		/// method to read the FootNote node
		/// </summary>
		/// <param name="footNoteNode"> footNote node </param>
		/// <returns> the FootNote read from the node</returns>
		public virtual FootNote readFootNote(NodeInfo footNoteNode)
		{
			FootNote footNote=new FootNote();
			footNote.setLinenumber(footNoteNode.getLineNumber());
			footNote.setLocalName(footNoteNode.getDisplayName());
			// The text content is the element's full string value, so text inside nested markup is
			// joined into it.
			footNote.setTextcontent(footNoteNode.getStringValue());
			AxisIterator ai = footNoteNode.iterateAxis((byte) Axis.ATTRIBUTE);
			while(ai.moveNext())
			{
				NodeInfo attrNode = (NodeInfo) ai.current();
				// Matching is by substring in this order, and the first test that matches takes
				// the attribute, for example xlink:type, xlink:role, xml:lang and xlink:label.
				if(attrNode.getDisplayName().Contains("type"))
				{
					footNote.setType(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("role"))
				{
					footNote.setRole(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("lang"))
				{
					footNote.setLang(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("label"))
				{
					footNote.setLabel(attrNode.getStringValue());
				}
			}
			ai.close();
			return footNote;
		}

		/// <summary>
		/// method to read the Locator node
		/// </summary>
		/// <param name="locatorNode"> locator node </param>
		/// <returns> the Locator read from the node</returns>
		public virtual Locator readLocator(NodeInfo locatorNode)
		{
			Locator locator=new Locator();
			locator.setLocalName(locatorNode.getDisplayName());
			locator.setLinenumber(locatorNode.getLineNumber());
			AxisIterator ai = locatorNode.iterateAxis((byte) Axis.ATTRIBUTE);
			while(ai.moveNext())
			{
				NodeInfo attrNode = (NodeInfo) ai.current();
				if(attrNode.getDisplayName().Contains("type"))
				{
					locator.setType(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("role"))
				{
					locator.setRole(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("href"))
				{
					locator.setHref(attrNode.getStringValue());
				}else if(attrNode.getDisplayName().EndsWith("label", System.StringComparison.Ordinal)){
					locator.setLabel(attrNode.getStringValue());
				}
			}
			ai.close();
			return locator;
		}

		/// <summary>
		/// method to read the FootNoteArc node
		/// </summary>
		/// <param name="footNoteArcNode"> footNoteArc node </param>
		/// <returns> the Arcs read from the node</returns>
		public virtual Arcs readFootNoteArcs(NodeInfo footNoteArcNode)
		{
			Arcs arcs=new Arcs();
			arcs.setLocalName(footNoteArcNode.getDisplayName());
			arcs.setLinenumber(footNoteArcNode.getLineNumber());
			AxisIterator ai = footNoteArcNode.iterateAxis((byte) Axis.ATTRIBUTE);
			while(ai.moveNext())
			{
				NodeInfo attrNode = (NodeInfo) ai.current();
				// xlink:from and xlink:to become from and to, the labels that the arc connects;
				// order is stored as text and is not parsed.
				if(attrNode.getDisplayName().Contains("type"))
				{
					arcs.setType(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("arcrole"))
				{
					arcs.setArcRole(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("from"))
				{
					arcs.setFrom(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("to"))
				{
					arcs.setTo(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("order"))
				{
					arcs.setOrder(attrNode.getStringValue());
				}
			}
			ai.close();
			return arcs;
		}

		/// <summary>
		/// Maps the name of the root node and of each of its children to its position
		/// </summary>
		/// <param name="root"> node whose children are numbered </param>
		/// <returns> Map of node name to its position, the root being 0</returns>
		public virtual HashMap getOrderOfElement(Node root)
		{
			HashMap orderMap = new HashMap();
			orderMap.put(root.getNodeName(), java.lang.Integer.valueOf(0));
			NodeList childList = root.getChildNodes();
			// Positions count every DOM child, text nodes included, and a repeated name keeps its
			// last position. For example, children #text, link:schemaRef, #text, xbrli:context
			// give link:schemaRef 2, #text 3 and xbrli:context 4.
			for(int cnt=0;cnt<childList.getLength();cnt++){
				orderMap.put(childList.item(cnt).getNodeName(), java.lang.Integer.valueOf(cnt+1));
			}
			return orderMap;
		}

		/// <summary>
		/// This method reads the namespace prefixes declared on the first node, leaving out the W3C namespaces
		/// </summary>
		/// <returns> namespace prefixes declared in the Instance Document </returns>
		public virtual java.util.List readNameSpaceList(NodeList nodeList)
		{
			logger.log(Level.INFO, "Entering validate method,which takes NodeList and String as parameter, of NamespaceValidator");
			ArrayList arrNamespace = new ArrayList();
			// The list must hold at least one node. The prefix is the text after the first colon,
			// so xmlns:iso4217 gives iso4217, while a plain xmlns has no colon, IndexOf gives -1,
			// and the whole name xmlns is added.
			if(nodeList.item(0).hasAttributes()){
				NamedNodeMap namednodemap = nodeList.item(0).getAttributes();
				for(int cnt=0;cnt<namednodemap.getLength();cnt++){
					if(namednodemap.item(cnt).getNodeName().Contains("xmlns") && !namednodemap.item(cnt).getNodeValue().Contains("www.w3.org"))
						arrNamespace.add(namednodemap.item(cnt).getNodeName().Substring(namednodemap.item(cnt).getNodeName().IndexOf(':')+1));
				}
			}
			logger.log(Level.INFO, "Exiting validate method of NamespaceValidator");
			return arrNamespace;
		}

		/// <summary>
		/// Shared by every instance and every call: checkNameSpaceList sets it when a prefix is
		/// found, and getNameSpaceListNotUsed resets it before each prefix, so these methods are
		/// not meant to run at the same time on different threads.
		/// </summary>
		private static bool flag = false;

		/// <summary>
		/// Lists the prefixes declared on the first node that nothing beneath it uses; the prefixes
		/// are built as in readNameSpaceList, but trimmed.
		/// </summary>
		public virtual java.util.List getNameSpaceListNotUsed(NodeList nodeList)
		{
			logger.log(Level.INFO, "Entering validate method,which takes NodeList and String as parameter, of NamespaceValidator");
			ArrayList arrNamespace = new ArrayList();
			ArrayList arrNamespaceNotUsed=new ArrayList();
			if(nodeList.item(0).hasAttributes()){
				NamedNodeMap namednodemap = nodeList.item(0).getAttributes();
				for(int cnt=0;cnt<namednodemap.getLength();cnt++){
					if(namednodemap.item(cnt).getNodeName().Contains("xmlns") && !namednodemap.item(cnt).getNodeValue().Contains("www.w3.org"))
						arrNamespace.add(namednodemap.item(cnt).getNodeName().Substring(namednodemap.item(cnt).getNodeName().IndexOf(':')+1).Trim());
				}
			}

			// With no child nodes the check is skipped and an empty list is returned, even when
			// prefixes are declared.
			if(nodeList.item(0).hasChildNodes()){
				NodeList nlChild = nodeList.item(0).getChildNodes();
				for(int i=0;i<arrNamespace.size();i++)
				{
					// flag is reset for each prefix so that a find for the previous prefix does
					// not carry over.
					flag=false;
					int cn =0;
					string t= checkNameSpaceList(nlChild, (string)arrNamespace.get(i),cn);
					// checkNameSpaceList returns the prefix when it found no use of it, and an
					// empty string when it did.
					if(!t.Equals("")){
						arrNamespaceNotUsed.add(t);
					}
				}
			}
			logger.log(Level.INFO, "Exiting validate method of NamespaceValidator");
			return arrNamespaceNotUsed;
		}

		/// <summary>
		/// Searches a node list depth first for the prefix followed by a colon, in node names, text
		/// content and attribute names.
		/// </summary>
		public virtual string checkNameSpaceList(NodeList childlist, string arrNamespace, int cn)
		{
			string newArrNamespace = arrNamespace+":";
			// Once flag is true, set by this call or by an earlier one for the same prefix,
			// nothing more is searched and the empty string is returned.
			if(flag==false)
			{
				for(int i=0;i<childlist.getLength();i++)
				{
					if(childlist.item(i).getNodeName().Contains(newArrNamespace))
					{
						cn = cn+1;
						flag = true;
						break;
					}
					// getTextContent of an element covers all text beneath it, so a value such as
					// iso4217:USD deep inside is already found at the top-level child.
					if(childlist.item(i).getTextContent()!=null){
						if(childlist.item(i).getTextContent().Contains(newArrNamespace))
						{
							cn = cn+1;
							flag = true;
							break;
						}
					}
					if(!flag && childlist.item(i).hasAttributes()){
						NamedNodeMap namednodemap = childlist.item(i).getAttributes();
						for(int j=0;j<namednodemap.getLength();j++){
							if(namednodemap.item(j).getNodeName().Contains(newArrNamespace)){
								flag = true;
								cn = cn+1;
								break;
							}
						}
					}
					// The recursive call's return value is not used; a find comes back through
					// flag, which then makes this call return the empty string.
					if(!flag && childlist.item(i).hasChildNodes()){
						NodeList nlchildofchild = childlist.item(i).getChildNodes();
						if(flag==false)
							checkNameSpaceList(nlchildofchild, arrNamespace,cn);
					}
				}
				// Reaching this point with flag still false means no node in this list or below it
				// used the prefix.
				if(flag==false)
					return arrNamespace;
			}
			return "";
		}

		/// <summary>
		/// method to read the Tuple node and its children
		/// </summary>
		/// <param name="tupleNode"> tuple node </param>
		/// <returns> the Tuple read from the node</returns>
		private Tuple readTuple(NodeInfo tupleNode){
			Tuple t = new Tuple();
			ArrayList childlist = new ArrayList();
			t.setLocalName(tupleNode.getDisplayName());
			t.setLinenumber(tupleNode.getLineNumber());
			// Attributes are read with the same tests, in the same order, as an item in
			// readItemData.
			AxisIterator ai = tupleNode.iterateAxis((byte) Axis.ATTRIBUTE);
			while(ai.moveNext())
			{
				NodeInfo attrNode = (NodeInfo) ai.current();
				if (attrNode.getDisplayName().Contains("id"))
				{
					t.setId(attrNode.getStringValue());
				}else if(attrNode.getDisplayName().Contains("contextRef")){
					t.setContextRef(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("unitRef")){
					t.setUnitRef(attrNode.getStringValue());
				}
				else if(attrNode.getDisplayName().Contains("decimals") || attrNode.getDisplayName().Contains("precision")){
					t.setDecimals(attrNode.getDisplayName());
					t.setDecimalsAttributeName(attrNode.getStringValue());
				}else if(attrNode.getDisplayName().Contains("xsi:nil")){
					t.setXsiNil(attrNode.getStringValue());
				}else if(attrNode.getDisplayName().Contains("xml:lang")){
					t.setXmllang(attrNode.getStringValue());
				}
			}
			ai.close();
			// Only element children are visited, so text between them is ignored. A child with its
			// own element children becomes a nested tuple through recursion, and any other child
			// becomes an item in the tuple's item list.
			ai = tupleNode.iterateAxis((byte) Axis.CHILD, net.sf.saxon.pattern.NodeKindTest.ELEMENT);
			while(ai.moveNext())
			{
				NodeInfo childNode = (NodeInfo) ai.current();
				if(childNode.iterateAxis((byte) Axis.CHILD, net.sf.saxon.pattern.NodeKindTest.ELEMENT).next() != null){
					Tuple t1=readTuple(childNode);
					t.getChildTuple().add(t1);
				}else{
					InsElement ins=new InsElement();
					ins.setLocalName(childNode.getDisplayName());
					ins.setReportValue(childNode.getStringValue());
					ins.setLinenumber(childNode.getLineNumber());
					AxisIterator ai1 = childNode.iterateAxis((byte) Axis.ATTRIBUTE);
					while(ai1.moveNext())
					{
						NodeInfo attrNode = (NodeInfo) ai1.current();
						if (attrNode.getDisplayName().Contains("id"))
						{
							ins.setId(attrNode.getStringValue());
						}else if(attrNode.getDisplayName().Contains("contextRef")){
							ins.setContextRef(attrNode.getStringValue());
						}
						else if(attrNode.getDisplayName().Contains("unitRef")){
							ins.setUnitRef(attrNode.getStringValue());
						}
						else if(attrNode.getDisplayName().Contains("decimals") || attrNode.getDisplayName().Contains("precision")){
							ins.setDecimals(attrNode.getDisplayName());
							ins.setDecimalsAttributeName(attrNode.getStringValue());
						}else if(attrNode.getDisplayName().Contains("xsi:nil")){
							ins.setXsiNil(attrNode.getStringValue());
						}else if(attrNode.getDisplayName().Contains("xml:lang")){
							ins.setXmllang(attrNode.getStringValue());
						}
					}
					ai1.close();
					childlist.add(ins);
				}
			}
			ai.close();
			t.setTupleItem(childlist);
			return t;
		}
	}

}
