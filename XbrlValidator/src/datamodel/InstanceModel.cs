/*
 * Reads one XBRL instance document into an InstanceDocument by running XQuery queries through one
 * Saxon XQJ expression (xqe) that is bound to the document. loadDocument creates and binds that
 * expression, then calls the read and check methods in a fixed order: equal-context pairs, schema
 * references, linkbase and role references, units, contexts, facts, footnote links, structural
 * checks and namespace usage. Along the way the read methods fill three shared collections:
 * prefixes seen in names and values, entries gathered from units, and the contexts read, which the
 * fact readers use to link each fact to its context. Contexts are therefore read before facts, and
 * the namespace check runs only after every read step. A few DOM-based helpers at the end test
 * namespace declarations on a NodeList, using a static flag shared by all instances.
 */
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.pattern;
using net.sf.saxon.xqj;
using org.apache.log4j;
using org.w3c.dom;
namespace com.brarozo.xbrl.validator.datamodel
{
	public class InstanceModel
	{
		
		/// <summary>
		/// Static, so one value is shared by every InstanceModel. getNameSpaceListNotUsed resets it
		/// to false before each prefix, and checkNameSpaceList sets it to true on the first use it
		/// finds. The recursive calls learn that a use was found from this flag, not from their
		/// return values.
		/// </summary>
		private static bool flag = false;
		
		private static global::org.apache.log4j.Logger logger = Logger.getLogger(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::com.brarozo.xbrl.validator.datamodel.InstanceModel).TypeHandle));
		
		/// <summary>
		/// The single expression that every query method in this class runs on. loadDocument
		/// creates it and binds the document as its context item, so '/' in each query means that
		/// document. It is null until then and is closed at the end of loadDocument.
		/// </summary>
		private global::net.sf.saxon.xqj.SaxonXQExpression xqe = null;
		
		/// <summary>
		/// Prefixes seen in use. Read methods add the text before the first ':' of element names,
		/// attribute names and some values, such as measures, member values and format.
		/// readNameSpaceList subtracts this set from the declared prefixes to find the unused ones.
		/// </summary>
		private global::java.util.HashSet nameSpaceList;
		
		/// <summary>
		/// Filled by readUnitData. The key is the string value of each node from iterateAxis(8) on
		/// a unit and on its children, and the value is that node's display name. A later put with
		/// the same key replaces the earlier value. addUnitNameSpaceList copies the entries into
		/// the document's map.
		/// </summary>
		private global::java.util.HashMap unitNameSpace;
		
		/// <summary>
		/// One ContextDao per context read by readContextData, in document order. readItemData and
		/// readTuple find a fact's context here with indexOf on a probe ContextDao that has only
		/// its id set.
		/// </summary>
		private global::java.util.List contextDaos;
		
		/// <summary>
		/// A new object starts with no expression and empty collections. No method here clears the
		/// collections, so only a fresh object gives a load with no entries left from earlier
		/// loads.
		/// </summary>
		public InstanceModel()
		{
			xqe = null;
			nameSpaceList = new global::java.util.HashSet();
			unitNameSpace = new global::java.util.HashMap();
			contextDaos = new global::java.util.ArrayList();
		}
		
		/// <summary>
		/// Overload for a file path. XQueryFunctions.getXQItem turns the path into the document
		/// item, and the same path is then used to name the result.
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.InstanceDocument loadDocument(string fileName, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			javax.xml.xquery.XQItem xQItem = global::com.brarozo.xbrl.xquery.XQueryFunctions.getXQItem(fileName);
			return this.loadDocument(xQItem, fileName, localDAO);
		}
		
		/// <summary>
		/// Builds the InstanceDocument step by step. On an XQException it prints the stack trace
		/// and returns the object as far as it got, or null if the failure came before the object
		/// was created. Each read method also catches its own XQException and returns what it has,
		/// so one failed query leaves its part empty while later steps still run.
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.InstanceDocument loadDocument(global::javax.xml.xquery.XQItem doc, string fileName, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument = null;
			HashMap hashMap;
			try
			{
				logger.log(Level.INFO, "Entering loadDocument method,which takes Document as parameter, of InstanceModel");
				global::java.lang.System.@out.println("Loading file : " + global::com.brarozo.xbrl.validator.util.FileStructure.getFileName(fileName));
				// Backslashes become forward slashes, so "a\b\c.xml" becomes "a/b/c.xml". The
				// println above received the path as it was passed in.
				fileName = fileName.Replace('\\', '/');
				global::javax.xml.xquery.XQStaticContext staticContext = global::com.brarozo.xbrl.xquery.XQueryConnection.getConnection().getStaticContext();
				staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/instance");
				global::com.brarozo.xbrl.xquery.XQueryConnection.getConnection().setStaticContext(staticContext);
				// The expression is created only after the static context is stored back, because
				// it takes its static context at creation.
				xqe = (SaxonXQExpression)global::com.brarozo.xbrl.xquery.XQueryConnection.getConnection().createExpression();
				// Binding the document as the context item makes '/' and '//' in every later query
				// refer to it. Every query method in the class depends on this binding, which
				// lasts until the close below.
				xqe.bindItem(XQConstants.CONTEXT_ITEM, doc);
				instanceDocument = new global::com.brarozo.xbrl.validator.dao.InstanceDocument();
				// Runs first on the freshly created object and fills its list of context pairs
				// that the query finds equal.
				setSEqualContext(instanceDocument);
				instanceDocument.setFileName(global::com.brarozo.xbrl.validator.util.FileStructure.getFileName(fileName));
				instanceDocument.setBaseAttribute(chkbaseAttribute());
				instanceDocument.setArrSchemaRef(readSchemaRef());
				// The schemas the instance refers to are loaded before its facts are read, since
				// getSubGrp finds an item's substitution group only in loaded schemas.
				for (int i = 0; instanceDocument.getArrSchemaRef() != null && i < instanceDocument.getArrSchemaRef().size(); i++)
				{
					string href = ((global::com.brarozo.xbrl.validator.dao.SchemaRef)instanceDocument.getArrSchemaRef().get(i)).getHref();
					// A schema is loaded only if localDAO holds no SchemaDocument equal to one
					// built from the file name alone, and DiscoverFiles.lookForFile does not
					// answer "NULL". A file reached through two different paths is therefore
					// loaded once.
					if (!localDAO.getArrSchemaDocument().contains(new global::com.brarozo.xbrl.validator.dao.SchemaDocument(global::com.brarozo.xbrl.validator.util.FileStructure.getFileName(href))) && !DiscoverFiles.lookForFile(href, localDAO.getFILEPATH()).Equals("NULL"))
					{
						localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(href, localDAO.getFILEPATH(), localDAO));
					}
				}
				// Besides recording the references, this loads into localDAO any schema or
				// linkbase file they name that is not loaded yet.
				instanceDocument.setArrLinkBaseRef(readLinkBaseRef(localDAO));
				instanceDocument.setArrArcRoleRef(readArcRoleRef());
				instanceDocument.setArrRoleRef(readRoleRef());
				// Besides building the units, this call adds entries from measures to the
				// document's namespace map and fills unitNameSpace.
				instanceDocument.setArrUnit(readUnitData(instanceDocument));
				// Must come before readItemData, because it fills contextDaos, where each fact
				// looks up its context.
				instanceDocument.setArrContext(readContextData(localDAO));
				hashMap = readItemData(localDAO);
				// The three lists sit under the fixed keys that readItemData uses. If its query
				// failed before the puts, get returns null for each of them.
				instanceDocument.setArrElement((global::java.util.List)hashMap.get("element"));
				instanceDocument.setTupleElement((global::java.util.List)hashMap.get("tuple"));
				instanceDocument.setInvalidFactList((global::java.util.List)hashMap.get("invalidFact"));
				instanceDocument.setArrFootNoteLink(readFootNoteLinkData());
				instanceDocument.setInvalidChild(isInvalidElement());
				// isRoot also stores the root's child order and copies the root's attributes into
				// the namespace map, which readNameSpaceList reads next.
				instanceDocument.setRoot(isRoot(instanceDocument));
				instanceDocument.setFirstChild(isFirstChild());
				// Prints the time in whole seconds since the epoch. Together with the print after
				// chkScenario, it brackets the namespace and segment checks.
				global::java.lang.System.@out.println(global::java.lang.System.currentTimeMillis() / 1000L);
				// Runs after every read step and after isRoot. Entries from unitNameSpace reach
				// the map only afterwards, through addUnitNameSpaceList, so they play no part in
				// this result.
				instanceDocument.setNameSpaceListNotUsed(readNameSpaceList(instanceDocument));
				addUnitNameSpaceList(instanceDocument);
				chkSegment(instanceDocument);
				chkScenario(instanceDocument);
				global::java.lang.System.@out.println(global::java.lang.System.currentTimeMillis() / 1000L);
				// Closed once the last query has run. Every query method needs xqe to be open and
				// bound.
				xqe.close();
				doc.close();
				logger.log(Level.INFO, "Exiting loadDocument method of InstanceModel");
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			return instanceDocument;
		}
		
		/// <summary>
		/// Stores one entry in the document for each pair of contexts that the query finds equal.
		/// Each entry holds the first context's id, a '$' and the second context's id. With fewer
		/// than two contexts the query returns nothing and the list is empty.
		/// </summary>
		public virtual void setSEqualContext(global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument)
		{
			logger.log(Level.INFO, "Entering setSEqualContext method of InstanceModel");
			global::java.lang.ClassLoader classLoader = global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::com.brarozo.xbrl.validator.connection.XQuery).TypeHandle).getClassLoader();
			// Functions with the validator: prefix come from the module at this resource path,
			// located through the XQuery class's class loader. Its URL is written into the import
			// line of the query.
			string moduleLocation = classLoader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
			try
			{
				// The for clauses with where $j > $x visit each unordered pair of contexts once,
				// earlier context first, so four contexts give 6 pairs. A pair is emitted as id,
				// '$', id, '~' only if every nested test passes: matching child counts and names,
				// deep-equal segments, equal periods, matching attribute values and text, the
				// scenarioVal checks, and deep-equal explicitMember and typedMember lists wherever
				// the second context has them. Periods compare only the day part of each
				// difference, so a difference under one day counts as equal.
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("import module namespace validator = \"MyXQueryLib\" at \"" + moduleLocation + "\"; \n"
					+ "let $context := /xbrli:xbrl/xbrli:context \n"
					+ "let $temp1 := if(count($context)>1) \n"
					+ "then( \n"
					+ "for $x in (1 to count($context)),$j in ($x to count($context)) \n"
					+ "let $node := $context[$x] \n"
					+ "let $restofthenodes := $context[$j] \n"
					+ "where $j > $x \n"
					+ "return \n"
					+ "let $temp := if(count($context)>1) \n"
					+ "then( \n"
					+ "if(count($node/child::*) = count(($restofthenodes)/child::*)) \n"
					+ "then(if($restofthenodes/child::*[name()=($node/child::*)/name()] and count($restofthenodes/child::*/child::*/name())=count(($node/child::*/child::*)/name())) \n"
					+ "then(if($restofthenodes/child::*/child::*[name()=($node/child::*/child::*)/name()]  ) \n"
					+ "then(if(deep-equal($restofthenodes/*/*[contains(name(),':segment')],$node/*/*[contains(name(),':segment')])) \n"
					+ "then(  if((abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='xbrli:period']/*[name()='xbrli:instant'])))-xs:dateTime(validator:chkdate($node/child::*[name()='xbrli:period']/*[name()='xbrli:instant']))))=0)  or ((abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='xbrli:period']/*[name()='xbrli:startDate'])))-xs:dateTime(validator:chkdate($node/child::*[name()='xbrli:period']/*[name()='xbrli:startDate']))))=0  and abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='xbrli:period']/*[name()='xbrli:endDate'])))-xs:dateTime(validator:chkdate($node/child::*[name()='xbrli:period']/*[name()='xbrli:endDate']))))=0)) or   (abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='period']/*[name()='instant'])))-xs:dateTime(validator:chkdate($node/child::*[name()='period']/*[name()='instant']))))=0)  or ((abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='period']/*[name()='startDate'])))-xs:dateTime(validator:chkdate($node/child::*[name()='period']/*[name()='startDate']))))=0  and abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='period']/*[name()='endDate'])))-xs:dateTime(validator:chkdate($node/child::*[name()='period']/*[name()='endDate']))))=0))) \n"
					+ "then(   (:if(deep-equal($restofthenodes/child::*[contains(name(),'period')],$node/child::*[contains(name(),'period')]) ) then(  :)\n"
					+ "if($restofthenodes/child::*/child::*[attribute::*=($node/child::*/child::*)/attribute::* and text()=($node/child::*/child::*)/text()]) \n"
					+ "then (if($restofthenodes//child::*[contains(name(),'scenarioVal')]) \n"
					+ "then(if($restofthenodes//child::*[contains(name(),'scenarioVal')]//attribute::*[name() = $node//child::*[contains(name(),'scenarioVal')]//attribute::*/name()  and not(name()='id') and(count($restofthenodes//child::*[contains(name(),'scenarioVal')]//attribute::* )=count($node//child::*[contains(name(),'scenarioVal')]//attribute::*/name()))]) \n"
					+ "then( \n"
					+ "let $attr1 := $node//*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/attribute::* except $node//*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/attribute::*[name()= 'id'] \n"
					+ "let $attrr2 := $restofthenodes//*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/attribute::* except $restofthenodes//*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/attribute::*[name()= 'id'] \n"
					+ "return \n"
					+ "if(validator:value-except($attr1/name(),$attrr2/name())) \n"
					+ "then() \n"
					+ "else( \n"
					+ "if($restofthenodes//child::*[contains(name(),'scenarioVal')]//*[data(attribute::*) = data($node//child::*[contains(name(),'scenarioVal')]//attribute::*) and not(data(attribute::* = 'NaN'))]) \n"
					+ "then (if($restofthenodes//*[contains(name(),'scenarioVal')]//*[name()=($node//child::*[contains(name(),'scenarioVal')]/*/*/*)/name() ]) \n"
					+ "then(if($restofthenodes//*[contains(name(),'scenarioVal')]//*[position()=1][name()=$node//child::*[contains(name(),'scenarioVal')]/*/*/*[position()=1]/name()] and $restofthenodes//*[contains(name(),'scenarioVal')]/*/*/*[position()=2][name()=$node//child::*[contains(name(),'scenarioVal')]/*/*/*[position()=2]/name()] and $restofthenodes//*[contains(name(),'scenarioVal')]/*/*/*[position()=3][name()=$node//child::*[contains(name(),'scenarioVal')]/*/*/*[position()=3]/name()]) \n"
					+ "then( \n"
					+ "if($restofthenodes//*[contains(name(),'scenarioVal')]/*/*/*[(normalize-space(xs:string(validator:chkcast(text())))=$node//child::*[contains(name(),'scenarioVal')]/*/*/*/normalize-space(xs:string(validator:chkcast(text()))) )and count($restofthenodes//*[contains(name(),'scenarioVal')]/*/*/*[normalize-space(xs:string(validator:chkcast(text())))=$node//child::*[contains(name(),'scenarioVal')]/*/*/*/normalize-space(xs:string(validator:chkcast(text())))])=count($node//child::*[contains(name(),'scenarioVal')]/*/*/*/normalize-space(xs:string(validator:chkcast(text()))))]) \n"
					+ "then(if($restofthenodes/xbrli:scenario/*[contains(name(),'explicitMember')]) \n"
					+ "then( if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'explicitMember')],$node/xbrli:scenario/*[contains(name(),'explicitMember')])) \n"
					+ "then(if($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')]) \n"
					+ "then(if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')],$node/xbrli:scenario/*[contains(name(),'typedMember')])) \n"
					+ "then(data($node/@id),'$',data($restofthenodes/@id),'~') \n"
					+ " else() \n"
					+ ") \n"
					+ "else(data($node/@id),'$',data($restofthenodes/@id),'~') \n"
					+ ") \n"
					+ "else() \n"
					+ ") \n"
					+ "else(if($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')]) \n"
					+ "then( if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')],$node/xbrli:scenario/*[contains(name(),'typedMember')])) \n"
					+ "then(data($node/@id),'$',data($restofthenodes/@id),'~') \n"
					+ "else() \n"
					+ ") \n"
					+ "else(data($node/@id),'$',data($restofthenodes/@id),'~') \n"
					+ ")) \n"
					+ "else() \n"
					+ ") \n"
					+ "else() \n"
					+ ") \n"
					+ "else() \n"
					+ ") \n"
					+ "else() \n"
					+ ") \n"
					+ ")else() \n"
					+ ") \n"
					+ "else(if($restofthenodes/xbrli:scenario/*[contains(name(),'explicitMember')]) \n"
					+ "then( if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'explicitMember')],$node/xbrli:scenario/*[contains(name(),'explicitMember')])) \n"
					+ "then(if($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')]) \n"
					+ "then(if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')],$node/xbrli:scenario/*[contains(name(),'typedMember')])) \n"
					+ "then(data($node/@id),'$',data($restofthenodes/@id),'~') \n"
					+ "else() \n"
					+ ") \n"
					+ "else(data($node/@id),'$',data($restofthenodes/@id),'~') \n"
					+ ") \n"
					+ "else() \n"
					+ ") \n"
					+ "else(if($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')]) \n"
					+ "then( if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')],$node/xbrli:scenario/*[contains(name(),'typedMember')])) \n"
					+ "then(data($node/@id),'$',data($restofthenodes/@id),'~') \n"
					+ "else() \n"
					+ ") \n"
					+ "else(data($node/@id),'$',data($restofthenodes/@id),'~') \n"
					+ ")) \n"
					+ ") \n"
					+ "else() \n"
					+ "  ) \n"
					+ "else() \n"
					+ ") \n"
					+ "else() \n"
					+ ") \n"
					+ "else() "
					+ ")"
					+ "else() \n"
					+ ") \n"
					+ "else() \n"
					+ ") \n"
					+ "else() \n"
					+ "return $temp \n"
					+ ") \n"
					+ "else() \n"
					+ "return $temp1");
				// The ids and separators come back as one string. Splitting on '~' and trimming
				// each piece gives one entry per emitted pair.
				string @string = xQResultSequence.getSequenceAsString(null);
				StringTokenizer stringTokenizer = new StringTokenizer(@string, "~");
				ArrayList arrayList = new ArrayList();
				while (stringTokenizer.hasMoreTokens())
				{
					arrayList.add(stringTokenizer.nextToken().Trim());
				}
				instanceDocument.setSequal_list(arrayList);
				int i = 0;
				while (i < instanceDocument.getSequal_list().size())
				{
					global::java.lang.System.@out.println("sequal entry in instance : " + (string)instanceDocument.getSequal_list().get(i));
					i++;
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting setSEqualContext method of InstanceModel");
		}
		
		/// <summary>
		/// Returns true when any element in the document carries an xml:base attribute. Only the
		/// first result is needed, and a query error yields false.
		/// </summary>
		public virtual bool chkbaseAttribute()
		{
			logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
			int num = 0;
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := //*/@xml:base return $x");
				if (xQResultSequence.next())
				{
					num = 1;
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
			return num != 0;
		}
		
		/// <summary>
		/// Reads each linkbaseRef under the root into a LinkBaseRef. As a side effect, it loads
		/// into localDAO the schema or linkbase file each href names, if that file is not already
		/// there.
		/// </summary>
		public virtual global::java.util.ArrayList readLinkBaseRef(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			logger.log(Level.INFO, "Entering readLinkBaseRef method of InstanceModel");
			ArrayList arrayList = new ArrayList();
			// These two objects serve only as probes for the contains checks below. Their file
			// name is overwritten for each href, and neither is ever added to a list.
			global::com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument = new global::com.brarozo.xbrl.validator.dao.SchemaDocument();
			global::com.brarozo.xbrl.validator.dao.LinkbaseDocument linkbaseDocument = new global::com.brarozo.xbrl.validator.dao.LinkbaseDocument();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/link:linkbaseRef | /xbrli:xbrl/linkbaseRef return $x");
				while (xQResultSequence.next())
				{
					global::com.brarozo.xbrl.validator.dao.LinkBaseRef linkBaseRef = new global::com.brarozo.xbrl.validator.dao.LinkBaseRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					string itemName = ((NodeInfo)saxonXQItem.getSaxonItem()).getDisplayName();
					if (itemName.Contains(":"))
					{
						// The prefix is the text before the first ':', so "link:linkbaseRef" adds
						// "link".
						nameSpaceList.add(itemName.Substring(0, itemName.IndexOf(":")));
					}
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
							}
							// Branches test substrings of the attribute name in this order, and
							// the first hit wins. xlink:arcrole goes to the arc role, not the role.
							if (nodeInfo2.getDisplayName().Contains("type"))
							{
								linkBaseRef.setType(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("href"))
							{
								linkBaseRef.setHref(nodeInfo2.getStringValue());
								string stringValue = nodeInfo2.getStringValue();
								string fileName;
								// The file name is the text after the last '/', so
								// "dir/sub/pre.xml" gives "pre.xml". A value with no '/' is used
								// as it is. Only this name, not the folder part, is passed to
								// DiscoverFiles together with localDAO's file path.
								if (stringValue.Contains("/"))
								{
									fileName = stringValue.Substring(stringValue.LastIndexOf("/") + 1);
								}
								else
								{
									fileName = stringValue;
								}
								schemaDocument.setFileName(fileName);
								linkbaseDocument.setFileName(fileName);
								// A file is loaded only when neither list already holds a document
								// with that name. The extension picks the list: .xsd goes to
								// schemas, .xml goes to linkbases, and any other ending loads
								// nothing. An XQException during loading is dropped, so the
								// reference is still recorded.
								if (!localDAO.getArrSchemaDocument().contains(schemaDocument) && !localDAO.getArrLinkbaseDocument().contains(linkbaseDocument))
								{
									try
									{
										if (fileName.EndsWith(".xsd"))
										{
											localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(fileName, localDAO.getFILEPATH(), localDAO));
										}
										else if (fileName.EndsWith(".xml"))
										{
											localDAO.getArrLinkbaseDocument().add(DiscoverFiles.readLinkbaseFile(fileName, localDAO.getFILEPATH(), localDAO));
										}
									}
									catch (XQException)
									{
									}
								}
							}
							else if (nodeInfo2.getDisplayName().Contains("role") && !nodeInfo2.getDisplayName().Contains("arcrole"))
							{
								linkBaseRef.setRole(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("arcrole"))
							{
								linkBaseRef.setArcRole(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						// The line number comes from the linkbaseRef element itself. A result that
						// is not a NodeInfo still adds an empty LinkBaseRef.
						linkBaseRef.setLinenumber(nodeInfo.getLineNumber());
					}
					arrayList.add(linkBaseRef);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readLinkBaseRef method of InstanceModel");
			return arrayList;
		}
		
		/// <summary>
		/// Reads each arcroleRef under the root into an ArcRoleRef, one attribute at a time. Unlike
		/// readLinkBaseRef, it records no prefixes in nameSpaceList.
		/// </summary>
		public virtual global::java.util.ArrayList readArcRoleRef()
		{
			logger.log(Level.INFO, "Entering readArcRoleRef method of InstanceModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/link:arcroleRef | /xbrli:xbrl/arcroleRef return $x");
				while (xQResultSequence.next())
				{
					global::com.brarozo.xbrl.validator.dao.ArcRoleRef arcRoleRef = new global::com.brarozo.xbrl.validator.dao.ArcRoleRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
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
							else if (nodeInfo2.getDisplayName().Contains("role") && !nodeInfo2.getDisplayName().Contains("arcroleURI"))
							{
								arcRoleRef.setRole(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("arcroleURI"))
							{
								arcRoleRef.setArcroleURI(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						arcRoleRef.setLinenumber(nodeInfo.getLineNumber());
					}
					arrayList.add(arcRoleRef);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readArcRoleRef method of InstanceModel");
			return arrayList;
		}
		
		/// <summary>
		/// Reads each roleRef under the root into a RoleRef, in the same way as readArcRoleRef but
		/// with roleURI in place of arcroleURI. It records no prefixes.
		/// </summary>
		public virtual global::java.util.ArrayList readRoleRef()
		{
			logger.log(Level.INFO, "Entering readRoleRefData method,which takes NodeList as parameter, of LinkBaseDocument");
			ArrayList arrayList = new ArrayList();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/link:roleRef | /xbrli:xbrl/roleRef return $x");
				while (xQResultSequence.next())
				{
					global::com.brarozo.xbrl.validator.dao.RoleRef roleRef = new global::com.brarozo.xbrl.validator.dao.RoleRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("type"))
							{
								roleRef.setType(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("href"))
							{
								roleRef.setHref(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("role") && !nodeInfo2.getDisplayName().Contains("roleURI"))
							{
								roleRef.setRole(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("roleURI"))
							{
								roleRef.setRoleURI(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						roleRef.setLinenumber(nodeInfo.getLineNumber());
					}
					arrayList.add(roleRef);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting from readRoleRefData method of LinkBaseDocument ");
			return arrayList;
		}
		
		/// <summary>
		/// Reads every unit under the root into a Unit with its id, line number and measures.
		/// Measures directly under the unit go to MeasureTxt1. A divide sends numerator measures to
		/// MeasureTxt1 and denominator measures to MeasureTxt2, so iso4217:USD over xbrli:shares
		/// gives [iso4217:USD] and [xbrli:shares]. Prefixes from names and from measure values go
		/// to nameSpaceList, which is how "iso4217" counts as used.
		/// </summary>
		public virtual global::java.util.ArrayList readUnitData(global::com.brarozo.xbrl.validator.dao.InstanceDocument ins_doc)
		{
			logger.log(Level.INFO, "Entering readUnitData method of InstanceModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/xbrli:unit | /xbrli:xbrl/unit return $x");
				while (xQResultSequence.next())
				{
					global::com.brarozo.xbrl.validator.dao.Unit unit = new global::com.brarozo.xbrl.validator.dao.Unit();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						unit.setLinenumber(nodeInfo.getLineNumber());
						if (nodeInfo.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(nodeInfo.getDisplayName().Substring(0, nodeInfo.getDisplayName().IndexOf(":")));
						}
						// Each node from iterateAxis(8) on the unit becomes an entry in
						// unitNameSpace, with its string value as key and its display name as
						// value. The same is done for every node under the unit in the loop below.
						AxisIterator axisIterator = nodeInfo.iterateAxis(8);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							unitNameSpace.put(nodeInfo2.getStringValue(), nodeInfo2.getDisplayName());
						}
						axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
							}
							// Any attribute whose name contains "id" sets the id. If there are
							// several, the last one read wins.
							if (nodeInfo2.getDisplayName().Contains("id"))
							{
								unit.setId(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis(3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							AxisIterator axisIterator2 = nodeInfo2.iterateAxis(8);
							while (axisIterator2.moveNext())
							{
								NodeInfo nodeInfo3 = (NodeInfo)axisIterator2.current();
								unitNameSpace.put(nodeInfo3.getStringValue(), nodeInfo3.getDisplayName());
							}
							if (nodeInfo2.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
							}
							// setDivide, setUnitNumerator and setUnitDenominator record the
							// element's display name, not its content.
							if (nodeInfo2.getDisplayName().Contains("divide"))
							{
								unit.setDivide(nodeInfo2.getDisplayName());
								AxisIterator axisIterator3 = nodeInfo2.iterateAxis(3);
								while (axisIterator3.moveNext())
								{
									NodeInfo nodeInfo4 = (NodeInfo)axisIterator3.current();
									if (nodeInfo4.getDisplayName().Contains(":"))
									{
										nameSpaceList.add(nodeInfo4.getDisplayName().Substring(0, nodeInfo4.getDisplayName().IndexOf(":")));
									}
									if (nodeInfo4.getDisplayName().Contains("unitNumerator"))
									{
										unit.setUnitNumerator(nodeInfo4.getDisplayName());
										AxisIterator axisIterator4 = nodeInfo4.iterateAxis(3);
										while (axisIterator4.moveNext())
										{
											NodeInfo nodeInfo5 = (NodeInfo)axisIterator4.current();
											if (nodeInfo5.getDisplayName().Contains(":"))
											{
												nameSpaceList.add(nodeInfo5.getDisplayName().Substring(0, nodeInfo5.getDisplayName().IndexOf(":")));
											}
											// A measure value such as "iso4217:USD" contributes
											// its prefix in the same way a name does.
											if (nodeInfo5.getStringValue().Contains(":"))
											{
												nameSpaceList.add(nodeInfo5.getStringValue().Substring(0, nodeInfo5.getStringValue().IndexOf(":")));
											}
											if (nodeInfo5.getDisplayName().Contains("measure"))
											{
												unit.getMeasureTxt1().add(nodeInfo5.getStringValue());
											}
										}
										axisIterator4.close();
									}
									else if (nodeInfo4.getDisplayName().Contains("unitDenominator"))
									{
										unit.setUnitDenominator(nodeInfo4.getDisplayName());
										AxisIterator axisIterator5 = nodeInfo4.iterateAxis(3);
										while (axisIterator5.moveNext())
										{
											NodeInfo nodeInfo6 = (NodeInfo)axisIterator5.current();
											if (nodeInfo6.getDisplayName().Contains(":"))
											{
												nameSpaceList.add(nodeInfo6.getDisplayName().Substring(0, nodeInfo6.getDisplayName().IndexOf(":")));
											}
											if (nodeInfo6.getStringValue().Contains(":"))
											{
												nameSpaceList.add(nodeInfo6.getStringValue().Substring(0, nodeInfo6.getStringValue().IndexOf(":")));
											}
											if (nodeInfo6.getDisplayName().Contains("measure"))
											{
												unit.getMeasureTxt2().add(nodeInfo6.getStringValue());
											}
										}
										axisIterator5.close();
									}
								}
								axisIterator3.close();
							}
							else if (nodeInfo2.getDisplayName().Contains("measure"))
							{
								axisIterator2 = nodeInfo2.iterateAxis(8);
								while (axisIterator2.moveNext())
								{
									NodeInfo nodeInfo3 = (NodeInfo)axisIterator2.current();
									if (!nodeInfo3.getDisplayName().Equals("xml"))
									{
										ins_doc.getNameSpaceMap().put(nodeInfo3.getStringValue(), nodeInfo3.getDisplayName());
									}
								}
								if (nodeInfo2.getStringValue().Contains(":"))
								{
									nameSpaceList.add(nodeInfo2.getStringValue().Substring(0, nodeInfo2.getStringValue().IndexOf(":")));
								}
								unit.getMeasureTxt1().add(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
					}
					// A unit is added even when its result is not a NodeInfo, in which case the
					// Unit stays empty.
					arrayList.add(unit);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readUnitData method of InstanceModel");
			return arrayList;
		}
		
		/// <summary>
		/// Reads each context under the root into a Context and records a ContextDao pairing it
		/// with its id in contextDaos. The id comes from an attribute whose name contains "id".
		/// Children are dispatched by name: entity to readEntity, a segment or scenario child to
		/// readSegment, and period to readPeriod. If there are several segment or scenario
		/// children, the last one read sets Segm.
		/// </summary>
		public virtual global::java.util.ArrayList readContextData(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			logger.log(Level.INFO, "Entering readContextData method of InstanceModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/xbrli:context | /xbrli:xbrl/context return $x");
				while (xQResultSequence.next())
				{
					global::com.brarozo.xbrl.validator.dao.Context context = new global::com.brarozo.xbrl.validator.dao.Context();
					global::com.brarozo.xbrl.validator.dao.ContextDao contextDao = new global::com.brarozo.xbrl.validator.dao.ContextDao();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						if (nodeInfo.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(nodeInfo.getDisplayName().Substring(0, nodeInfo.getDisplayName().IndexOf(":")));
						}
						context.setLinenumber(nodeInfo.getLineNumber());
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
							}
							if (nodeInfo2.getDisplayName().Contains("id"))
							{
								context.setId(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis(3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
							}
							if (nodeInfo2.getDisplayName().Contains("entity"))
							{
								context.setEntity(this.readEntity(nodeInfo2, localDAO));
							}
							else if (nodeInfo2.getDisplayName().Contains("segment") || nodeInfo2.getDisplayName().Contains("scenario"))
							{
								context.setSegm(this.readSegment(nodeInfo2, localDAO));
							}
							else if (nodeInfo2.getDisplayName().Contains("period"))
							{
								context.setPeriod(this.readPeriod(nodeInfo2));
							}
						}
						axisIterator.close();
					}
					// The ContextDao is filled after the node is read, so its id is the one found
					// above, or null when no id attribute matched.
					contextDao.setContext(context);
					contextDao.setContextId(context.getId());
					arrayList.add(context);
					contextDaos.add(contextDao);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readContextData method of InstanceModel");
			return arrayList;
		}
		
		/// <summary>
		/// Classifies each child of the root that is not a reference, context, unit or footnote
		/// link by the substitution group that getSubGrp returns. A group ending in ":tuple" gives
		/// a Tuple and one ending in ":item" gives an InsElement. Any other group, including the
		/// empty string for a name found in no loaded schema, is recorded by name as an invalid
		/// fact. Results are returned under "element", "tuple" and "invalidFact".
		/// </summary>
		public virtual global::java.util.HashMap readItemData(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			logger.log(Level.INFO, "Entering readItemData method of InstanceModel");
			ArrayList invalidFacts = new ArrayList();
			HashMap hashMap = new HashMap();
			ArrayList elements = new ArrayList();
			ArrayList tuples = new ArrayList();
			// A single probe reused for every lookup. Only its id is set before each indexOf,
			// which finds the first ContextDao equal to it.
			global::com.brarozo.xbrl.validator.dao.ContextDao contextDao = new global::com.brarozo.xbrl.validator.dao.ContextDao();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/* | /xbrl/* return $x");
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						if (nodeInfo.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(nodeInfo.getDisplayName().Substring(0, nodeInfo.getDisplayName().IndexOf(":")));
						}
						// Only these 14 exact display names are skipped: the 7 structural elements
						// with their link: or xbrli: prefix, and the same 7 without a prefix.
						if (!nodeInfo.getDisplayName().Equals("link:schemaRef") && !nodeInfo.getDisplayName().Equals("link:linkbaseRef") && !nodeInfo.getDisplayName().Equals("link:arcroleRef") && !nodeInfo.getDisplayName().Equals("link:roleRef") && !nodeInfo.getDisplayName().Equals("xbrli:context") && !nodeInfo.getDisplayName().Equals("link:footnoteLink") && !nodeInfo.getDisplayName().Equals("xbrli:unit") && !nodeInfo.getDisplayName().Equals("schemaRef") && !nodeInfo.getDisplayName().Equals("linkbaseRef") && !nodeInfo.getDisplayName().Equals("arcroleRef") && !nodeInfo.getDisplayName().Equals("roleRef") && !nodeInfo.getDisplayName().Equals("context") && !nodeInfo.getDisplayName().Equals("footnoteLink") && !nodeInfo.getDisplayName().Equals("unit"))
						{
							// "p:Sales" is looked up as "Sales". A group of "xbrli:item" then
							// makes it an item.
							string subGrp = this.getSubGrp(nodeInfo.getDisplayName(), localDAO);
							if (subGrp.EndsWith(":tuple"))
							{
								// readTuple reads the tuple's children and some of its attributes.
								// The loop below reads the attributes again with a longer list of
								// branches, including periodType, scale and format.
								global::com.brarozo.xbrl.validator.dao.Tuple tuple = this.readTuple(nodeInfo, localDAO);
								AxisIterator axisIterator = nodeInfo.iterateAxis(2);
								while (axisIterator.moveNext())
								{
									NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
									if (nodeInfo2.getDisplayName().Contains(":"))
									{
										nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
									}
									if (nodeInfo2.getDisplayName().Contains("id"))
									{
										tuple.setId(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("xbrli:periodType"))
									{
										tuple.setPeriodType(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("contextRef"))
									{
										tuple.setContextRef(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("unitRef"))
									{
										tuple.setUnitRef(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("decimals") || nodeInfo2.getDisplayName().Contains("precision"))
									{
										if (!tuple.isPrecisionflag())
										{
											tuple.setPrecisionflag(true);
										}
										else
										{
											tuple.setPrecisionflag(false);
										}
										tuple.setDecimals(nodeInfo2.getStringValue());
										tuple.setDecimalsAttributeName(nodeInfo2.getDisplayName());
									}
									else if (nodeInfo2.getDisplayName().Contains("xsi:nil"))
									{
										tuple.setXsiNil(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("xml:lang"))
									{
										tuple.setXmllang(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("scale"))
									{
										tuple.setScale(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("format"))
									{
										if (nodeInfo2.getStringValue().Contains(":"))
										{
											nameSpaceList.add(nodeInfo2.getStringValue().Substring(0, nodeInfo2.getStringValue().IndexOf(":")));
										}
										tuple.setFormat(nodeInfo2.getStringValue());
									}
									else
									{
										// Any attribute not matched by a branch above marks the
										// tuple as having an invalid attribute.
										tuple.setInvalidAttrFlag(true);
									}
								}
								axisIterator.close();
								tuples.add(tuple);
							}
							else if (subGrp.EndsWith(":item"))
							{
								global::com.brarozo.xbrl.validator.dao.InsElement insElement = new global::com.brarozo.xbrl.validator.dao.InsElement();
								insElement.setLocalName(nodeInfo.getDisplayName());
								insElement.setLinenumber(nodeInfo.getLineNumber());
								insElement.setReportValue(nodeInfo.getStringValue());
								AxisIterator axisIterator = nodeInfo.iterateAxis(2);
								while (axisIterator.moveNext())
								{
									NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
									if (nodeInfo2.getDisplayName().Contains(":"))
									{
										nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
									}
									if (nodeInfo2.getDisplayName().Contains("id"))
									{
										insElement.setId(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("xbrli:periodType"))
									{
										insElement.setPeriodType(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("contextRef"))
									{
										insElement.setContextRef(nodeInfo2.getStringValue());
										// The fact's contextRef is set on the probe and looked up
										// in contextDaos. When no context has that id, indexOf
										// returns -1 and get(-1) throws. The exception is dropped,
										// so the element keeps its contextRef but gets no Context.
										contextDao.setContextId(nodeInfo2.getStringValue());
										try
										{
											insElement.setContext(((global::com.brarozo.xbrl.validator.dao.ContextDao)contextDaos.get(contextDaos.indexOf(contextDao))).getContext());
										}
										catch (global::java.lang.Exception)
										{
										}
									}
									else if (nodeInfo2.getDisplayName().Contains("unitRef"))
									{
										insElement.setUnitRef(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("decimals") || nodeInfo2.getDisplayName().Contains("precision"))
									{
										// The flag flips on each decimals or precision attribute.
										// One of them leaves it true, and both together leave it
										// false. The last one read supplies the stored value and
										// attribute name.
										if (!insElement.isPrecisionflag())
										{
											insElement.setPrecisionflag(true);
										}
										else
										{
											insElement.setPrecisionflag(false);
										}
										insElement.setDecimals(nodeInfo2.getStringValue());
										insElement.setDecimalsAttributeName(nodeInfo2.getDisplayName());
									}
									else if (nodeInfo2.getDisplayName().Contains("xsi:nil"))
									{
										insElement.setXsiNil(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("xml:lang"))
									{
										insElement.setXmllang(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("scale"))
									{
										insElement.setScale(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("format"))
									{
										if (nodeInfo2.getStringValue().Contains(":"))
										{
											nameSpaceList.add(nodeInfo2.getStringValue().Substring(0, nodeInfo2.getStringValue().IndexOf(":")));
										}
										insElement.setFormat(nodeInfo2.getStringValue());
									}
									else
									{
										// As for tuples, any attribute that no branch matches sets
										// the invalid-attribute flag on the item.
										insElement.setInvalidAttrFlag(true);
									}
								}
								axisIterator.close();
								elements.add(insElement);
							}
							else
							{
								// For a fact whose substitution group is neither tuple nor item,
								// only the display name is kept.
								invalidFacts.add(nodeInfo.getDisplayName());
							}
						}
					}
				}
				// The map is filled only after the loop ends, so an XQException inside the loop
				// leaves it empty.
				hashMap.put("element", elements);
				hashMap.put("tuple", tuples);
				hashMap.put("invalidFact", invalidFacts);
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readItemData method of InstanceModel");
			return hashMap;
		}
		
		/// <summary>
		/// Reads each footnoteLink under the root: its type and role attributes, and the display
		/// name of every node under it, in order, into the child list. Its footnote, loc and
		/// footnoteArc children, with or without the link: prefix, are read through readFootNote,
		/// readLocator and readFootNoteArcs.
		/// </summary>
		public virtual global::java.util.ArrayList readFootNoteLinkData()
		{
			logger.log(Level.INFO, "Entering readFootNoteLinkData method of InstanceModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/link:footnoteLink | /xbrli:xbrl/footnoteLink return $x");
				while (xQResultSequence.next())
				{
					global::com.brarozo.xbrl.validator.dao.FootNoteLink footNoteLink = new global::com.brarozo.xbrl.validator.dao.FootNoteLink();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						if (nodeInfo.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(nodeInfo.getDisplayName().Substring(0, nodeInfo.getDisplayName().IndexOf(":")));
						}
						footNoteLink.setLinenumber(nodeInfo.getLineNumber());
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
							}
							if (nodeInfo2.getDisplayName().Contains("type"))
							{
								footNoteLink.setType(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("role"))
							{
								footNoteLink.setRole(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis(3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
							}
							// Every node is listed before the exact-name dispatch below. Names
							// outside the six accepted ones add nothing else.
							footNoteLink.getChildList().add(nodeInfo2.getDisplayName());
							if (nodeInfo2.getDisplayName().Equals("footnote") || nodeInfo2.getDisplayName().Equals("link:footnote"))
							{
								footNoteLink.getArrFootNote().add(this.readFootNote(nodeInfo2));
							}
							else if (nodeInfo2.getDisplayName().Equals("loc") || nodeInfo2.getDisplayName().Equals("link:loc"))
							{
								footNoteLink.getArrLocator().add(this.readLocator(nodeInfo2));
							}
							else if (nodeInfo2.getDisplayName().Equals("footnoteArc") || nodeInfo2.getDisplayName().Equals("link:footnoteArc"))
							{
								footNoteLink.getArrFootNoteArcs().add(this.readFootNoteArcs(nodeInfo2));
							}
						}
						axisIterator.close();
					}
					arrayList.add(footNoteLink);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readFootNoteLinkData method of InstanceModel");
			return arrayList;
		}
		
		/// <summary>
		/// Returns true when the document holds an element named element anywhere, with the xs or
		/// xsd prefix or without one. Returns false when there is none or the query throws.
		/// </summary>
		public virtual bool isInvalidElement()
		{
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := //xs:element | //xsd:element | //element return $x");
				if (xQResultSequence.next())
				{
					return true;
				}
				return false;
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			return false;
		}
		
		/// <summary>
		/// Returns true when the root element is named xbrl, with any prefix or none. In that case
		/// it also stores the root's child order through getOrderOfElement. It then copies every
		/// root attribute into the document's namespace map, keyed by the attribute value with the
		/// attribute name as the mapped value, so a declaration xmlns:abc maps its URI to
		/// "xmlns:abc".
		/// </summary>
		public virtual bool isRoot(global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument)
		{
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /* return $x");
				if (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						// EndsWith(":xbrl") accepts any prefix, for example "xbrli:xbrl".
						if (nodeInfo.getDisplayName().EndsWith(":xbrl") || nodeInfo.getDisplayName().Equals("xbrl"))
						{
							NamedNodeMap attributes = saxonXQItem.getNode().getAttributes();
							instanceDocument.setOrderMap(this.getOrderOfElement(saxonXQItem.getNode()));
							int i = 0;
							while (i < attributes.getLength())
							{
								// The value is the key, so a later attribute with the same value
								// replaces the earlier name.
								instanceDocument.getNameSpaceMap().put(attributes.item(i).getNodeValue(), attributes.item(i).getNodeName());
								i++;
							}
							return true;
						}
					}
				}
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			return false;
		}
		
		/// <summary>
		/// Returns true only when the first child element of the root is schemaRef, either as
		/// link:schemaRef or unprefixed. Children come back in document order, and only the first
		/// one is examined.
		/// </summary>
		public virtual bool isFirstChild()
		{
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/* | /xbrl/* return $x");
				if (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						if (nodeInfo.getDisplayName().Equals("link:schemaRef") || nodeInfo.getDisplayName().Equals("schemaRef"))
						{
							return true;
						}
					}
				}
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			return false;
		}
		
		/// <summary>
		/// Computes the declared prefixes that no read step saw in use. Each map value, which is an
		/// attribute name, gives the text after its first ':'. Names ending in :xml, :xmlns, :link
		/// or :xlink are left out. Every prefix in nameSpaceList is then removed from the result.
		/// </summary>
		public virtual global::java.util.Set readNameSpaceList(global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument)
		{
			logger.log(Level.INFO, "Entering validate method,which takes NodeList and String as parameter, of NamespaceValidator");
			HashSet notUsed = new HashSet();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl | /xbrl return $x");
				Iterator iterator = instanceDocument.getNameSpaceMap().keySet().iterator();
				while (iterator.hasNext())
				{
					string prefixName = (string)instanceDocument.getNameSpaceMap().get(iterator.next());
					if (!prefixName.EndsWith(":xml") && !prefixName.EndsWith(":xmlns") && !prefixName.EndsWith(":link") && !prefixName.EndsWith(":xlink"))
					{
						// "xmlns:abc" gives "abc". A name with no ':' is kept whole, because
						// IndexOf gives -1 and the substring starts at 0, so "xmlns" stays
						// "xmlns". An attribute such as xsi:schemaLocation gives "schemaLocation".
						// Both of those are dropped at the end.
						notUsed.add(prefixName.Substring(prefixName.IndexOf(":") + 1));
					}
				}
				// By now nameSpaceList holds every prefix the read steps of loadDocument
				// collected.
				iterator = nameSpaceList.iterator();
				while (iterator.hasNext())
				{
					notUsed.remove(iterator.next());
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting validate method of NamespaceValidator");
			// These removals drop the names produced by a default declaration and by a
			// schemaLocation attribute, since neither names a prefix.
			if (notUsed.contains("xmlns"))
			{
				notUsed.remove("xmlns");
			}
			if (notUsed.contains("schemaLocation"))
			{
				notUsed.remove("schemaLocation");
			}
			return notUsed;
		}
		
		/// <summary>
		/// Copies each unitNameSpace entry into the document's namespace map unless its key is
		/// already there. Entries taken from the root or from measures keep their names.
		/// </summary>
		public virtual void addUnitNameSpaceList(global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument)
		{
			logger.log(Level.INFO, "Entering validate method,which takes NodeList and String as parameter, of NamespaceValidator");
			Iterator iterator = unitNameSpace.keySet().iterator();
			while (iterator.hasNext())
			{
				string key = (string)iterator.next();
				if (!instanceDocument.getNameSpaceMap().containsKey(key))
				{
					instanceDocument.getNameSpaceMap().put(key, (string)unitNameSpace.get(key));
				}
			}
		}
		
		/// <summary>
		/// Sets validSegment to true when some descendant of an element named segment has a name
		/// containing any of the listed words. For example, "my:periodCode" contains "period",
		/// while "my:region" contains none. Only the first result is needed, and the flag is left
		/// untouched when nothing matches.
		/// </summary>
		public virtual void chkSegment(global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument)
		{
			logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $segment_contains := //*[name()='segment']/descendant::*/xs:string(name()) \nreturn if(not(empty($segment_contains)))then( \nfor $i in $segment_contains \nreturn if(contains($i,'context') or contains($i,'identifier') or \ncontains($i,'segment') or contains($i,'startDate') or \ncontains($i,'endDate') or contains($i,'instant') or \ncontains($i,'forever') or contains($i,'item') or \ncontains($i,'entity') or contains($i,'period') or \ncontains($i,'scenario') or contains($i,'measure') or \ncontains($i,'divide') or contains($i,'unit') or \ncontains($i,'unitNumerator') or contains($i,'unitDenominator') or \ncontains($i,'numerator') or contains($i,'denominator') or \ncontains($i,'xbrl') or contains($i,'tuple'))then('error')else()) \nelse()");
				if (xQResultSequence.next())
				{
					instanceDocument.setValidSegment(true);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
		}
		
		/// <summary>
		/// Runs the same test as chkSegment on descendants of elements named scenario. A match sets
		/// validScenario to true.
		/// </summary>
		public virtual void chkScenario(global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument)
		{
			logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $segment_contains := //*[name()='scenario']/descendant::*/xs:string(name()) \nreturn if(not(empty($segment_contains)))then( \nfor $i in $segment_contains \nreturn if(contains($i,'context') or contains($i,'identifier') or \ncontains($i,'segment') or contains($i,'startDate') or \ncontains($i,'endDate') or contains($i,'instant') or \ncontains($i,'forever') or contains($i,'item') or \ncontains($i,'entity') or contains($i,'period') or \ncontains($i,'scenario') or contains($i,'measure') or \ncontains($i,'divide') or contains($i,'unit') or \ncontains($i,'unitNumerator') or contains($i,'unitDenominator') or \ncontains($i,'numerator') or contains($i,'denominator') or \ncontains($i,'xbrl') or contains($i,'tuple'))then('error')else()) \nelse()");
				if (xQResultSequence.next())
				{
					instanceDocument.setValidScenario(true);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
		}
		
		/// <summary>
		/// Builds an Entity from its children. An identifier gives its text as the value and the
		/// attribute whose name contains "scheme" as the scheme. A segment or scenario child is
		/// read through readSegment. With several such children, the last one read wins.
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.Entity readEntity(NodeInfo entityNode, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			global::com.brarozo.xbrl.validator.dao.Entity entity = new global::com.brarozo.xbrl.validator.dao.Entity();
			entity.setName(entityNode.getDisplayName());
			entity.setLinenumber(entityNode.getLineNumber());
			AxisIterator axisIterator = entityNode.iterateAxis(3);
			while (axisIterator.moveNext())
			{
				NodeInfo childNode = (NodeInfo)axisIterator.current();
				if (childNode.getDisplayName().Contains(":"))
				{
					nameSpaceList.add(childNode.getDisplayName().Substring(0, childNode.getDisplayName().IndexOf(":")));
				}
				if (childNode.getDisplayName().Contains("identifier"))
				{
					global::com.brarozo.xbrl.validator.dao.Identifier identifier = new global::com.brarozo.xbrl.validator.dao.Identifier();
					identifier.setLinenumber(childNode.getLineNumber());
					identifier.setValue(childNode.getStringValue());
					AxisIterator attributeIterator = childNode.iterateAxis(2);
					while (attributeIterator.moveNext())
					{
						NodeInfo attributeNode = (NodeInfo)attributeIterator.current();
						if (attributeNode.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(attributeNode.getDisplayName().Substring(0, attributeNode.getDisplayName().IndexOf(":")));
						}
						if (attributeNode.getDisplayName().Contains("scheme"))
						{
							identifier.setScheme(attributeNode.getStringValue());
						}
					}
					attributeIterator.close();
					entity.setIdentifier(identifier);
				}
				else if (childNode.getDisplayName().Contains("segment") || childNode.getDisplayName().Contains("scenario"))
				{
					entity.setSegment(this.readSegment(childNode, localDAO));
				}
			}
			axisIterator.close();
			return entity;
		}
		
		/// <summary>
		/// Builds a Segment from the children of a segment or scenario element. Explicit and
		/// implicit members become ExplicitMember, and typed members become TypedMember. Any other
		/// named child is looked up in the schemas, and an item or tuple group sets the
		/// invalid-element flag. Prefixes of names and of string values go to nameSpaceList.
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.Segment readSegment(NodeInfo segmentNode, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			global::com.brarozo.xbrl.validator.dao.Segment segment = new global::com.brarozo.xbrl.validator.dao.Segment();
			segment.setType(segmentNode.getDisplayName());
			segment.setName(segmentNode.getDisplayName());
			segment.setLinenumber(segmentNode.getLineNumber());
			AxisIterator axisIterator = segmentNode.iterateAxis(3);
			while (axisIterator.moveNext())
			{
				NodeInfo childNode = (NodeInfo)axisIterator.current();
				if (childNode.getDisplayName().Contains(":"))
				{
					nameSpaceList.add(childNode.getDisplayName().Substring(0, childNode.getDisplayName().IndexOf(":")));
				}
				// The prefix of the string value is taken too, so a member whose text is "d:North"
				// marks "d" as used.
				if (childNode.getStringValue().Contains(":"))
				{
					nameSpaceList.add(childNode.getStringValue().Substring(0, childNode.getStringValue().IndexOf(":")));
				}
				AxisIterator innerIterator;
				NodeInfo innerNode;
				if (childNode.getDisplayName().Contains("explicitMember") || childNode.getDisplayName().Contains("implicitMember"))
				{
					global::com.brarozo.xbrl.validator.dao.ExplicitMember explicitMember = new global::com.brarozo.xbrl.validator.dao.ExplicitMember();
					explicitMember.setLocalName(childNode.getDisplayName());
					explicitMember.setLinenumber(childNode.getLineNumber());
					explicitMember.setTextContent(childNode.getStringValue().Trim());
					innerIterator = childNode.iterateAxis(2);
					while (innerIterator.moveNext())
					{
						innerNode = (NodeInfo)innerIterator.current();
						if (innerNode.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(innerNode.getDisplayName().Substring(0, innerNode.getDisplayName().IndexOf(":")));
						}
						if (innerNode.getStringValue().Contains(":"))
						{
							nameSpaceList.add(innerNode.getStringValue().Substring(0, innerNode.getStringValue().IndexOf(":")));
						}
						// Each attribute overwrites the dimension fields, so the last one read is
						// kept. A member with dimension="d:Region" and text "d:North" gets
						// "d:Region" as its dimension name and "d:North" as its text.
						explicitMember.setDimensionName(innerNode.getStringValue().Trim());
						explicitMember.setDimAttributeLocalName(innerNode.getDisplayName());
					}
					innerIterator.close();
					segment.getArrExplicitMember().add(explicitMember);
				}
				else if (childNode.getDisplayName().Contains("typedMember"))
				{
					global::com.brarozo.xbrl.validator.dao.TypedMember typedMember = new global::com.brarozo.xbrl.validator.dao.TypedMember();
					typedMember.setLocalName(childNode.getDisplayName());
					typedMember.setLinenumber(childNode.getLineNumber());
					typedMember.setTextContent(childNode.getStringValue().Trim());
					innerIterator = childNode.iterateAxis(2);
					while (innerIterator.moveNext())
					{
						innerNode = (NodeInfo)innerIterator.current();
						if (innerNode.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(innerNode.getDisplayName().Substring(0, innerNode.getDisplayName().IndexOf(":")));
						}
						if (innerNode.getStringValue().Contains(":"))
						{
							nameSpaceList.add(innerNode.getStringValue().Substring(0, innerNode.getStringValue().IndexOf(":")));
						}
						typedMember.setDimensionName(innerNode.getStringValue().Trim());
					}
					innerIterator.close();
					innerIterator = childNode.iterateAxis(3);
					while (innerIterator.moveNext())
					{
						innerNode = (NodeInfo)innerIterator.current();
						// Nodes with an empty display name are skipped. Among the named ones, the
						// last one becomes the member's child node.
						if (!innerNode.getDisplayName().Equals(""))
						{
							if (innerNode.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(innerNode.getDisplayName().Substring(0, innerNode.getDisplayName().IndexOf(":")));
							}
							if (innerNode.getStringValue().Contains(":"))
							{
								nameSpaceList.add(innerNode.getStringValue().Substring(0, innerNode.getStringValue().IndexOf(":")));
							}
							typedMember.setChildNode(innerNode);
						}
					}
					segment.getArrTypedMember().add(typedMember);
				}
				else if (!childNode.getDisplayName().Equals(""))
				{
					// Only the prefixes found under this child are recorded; its content is not
					// stored.
					if (childNode.hasChildNodes())
					{
						innerIterator = childNode.iterateAxis(3);
						while (innerIterator.moveNext())
						{
							innerNode = (NodeInfo)innerIterator.current();
							if (innerNode.getDisplayName().Contains(":"))
							{
								nameSpaceList.add(innerNode.getDisplayName().Substring(0, innerNode.getDisplayName().IndexOf(":")));
							}
							if (innerNode.getStringValue().Contains(":"))
							{
								nameSpaceList.add(innerNode.getStringValue().Substring(0, innerNode.getStringValue().IndexOf(":")));
							}
						}
						innerIterator.close();
					}
					string subGrp = this.getSubGrp(childNode.getDisplayName(), localDAO);
					// The group must equal "xbrli:item" or "xbrli:tuple" apart from letter case.
					if (string.Equals(subGrp, "xbrli:item", global::System.StringComparison.OrdinalIgnoreCase) || string.Equals(subGrp, "xbrli:tuple", global::System.StringComparison.OrdinalIgnoreCase))
					{
						segment.setInvalidElementFlag(true);
					}
				}
			}
			axisIterator.close();
			return segment;
		}
		
		/// <summary>
		/// Fills a Period from its children. periodFlag flips on each instant, forever or startDate
		/// child but not on endDate. One instant, one forever, or a startDate with an endDate each
		/// end with the flag true, while an instant plus a startDate ends false. Both instant and
		/// endDate write the end date, and forever stores its own display name there, for example
		/// "xbrli:forever".
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.Period readPeriod(NodeInfo periodNode)
		{
			global::com.brarozo.xbrl.validator.dao.Period period = new global::com.brarozo.xbrl.validator.dao.Period();
			period.setLinenumber(periodNode.getLineNumber());
			AxisIterator axisIterator = periodNode.iterateAxis(3);
			while (axisIterator.moveNext())
			{
				NodeInfo childNode = (NodeInfo)axisIterator.current();
				if (childNode.getDisplayName().Contains(":"))
				{
					nameSpaceList.add(childNode.getDisplayName().Substring(0, childNode.getDisplayName().IndexOf(":")));
				}
				if (childNode.getDisplayName().Contains("instant"))
				{
					if (!period.isPeriodFlag())
					{
						period.setPeriodFlag(true);
					}
					else
					{
						period.setPeriodFlag(false);
					}
					period.setEndDate(childNode.getStringValue());
				}
				else if (childNode.getDisplayName().Contains("forever"))
				{
					if (!period.isPeriodFlag())
					{
						period.setPeriodFlag(true);
					}
					else
					{
						period.setPeriodFlag(false);
					}
					period.setEndDate(childNode.getDisplayName());
				}
				else if (childNode.getDisplayName().Contains("startDate"))
				{
					if (!period.isPeriodFlag())
					{
						period.setPeriodFlag(true);
					}
					else
					{
						period.setPeriodFlag(false);
					}
					period.setStartDate(childNode.getStringValue());
				}
				else if (childNode.getDisplayName().Contains("endDate"))
				{
					period.setEndDate(childNode.getStringValue());
				}
			}
			axisIterator.close();
			return period;
		}
		
		/// <summary>
		/// Returns the substitution group of the first loaded schema element whose name equals the
		/// local part of name. "p:Sales" is searched as "Sales" in each schema of localDAO, in
		/// order, and a name with no ':' is used whole. Returns the empty string when no schema has
		/// the name, which callers treat as neither item nor tuple.
		/// </summary>
		public virtual string getSubGrp(string name, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			global::com.brarozo.xbrl.validator.dao.XsdElement xsdElement = new global::com.brarozo.xbrl.validator.dao.XsdElement();
			xsdElement.setName(name.Substring(name.IndexOf(":") + 1));
			global::java.util.List schemaDocuments = localDAO.getArrSchemaDocument();
			for (int i = 0; i < schemaDocuments.size(); i++)
			{
				global::com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument = (global::com.brarozo.xbrl.validator.dao.SchemaDocument)schemaDocuments.get(i);
				// contains and indexOf both compare against a probe XsdElement that has only its
				// name set.
				if (schemaDocument.getArrXsdElement().contains(xsdElement))
				{
					int index = schemaDocument.getArrXsdElement().indexOf(xsdElement);
					if (index != -1)
					{
						global::com.brarozo.xbrl.validator.dao.XsdElement found = (global::com.brarozo.xbrl.validator.dao.XsdElement)schemaDocument.getArrXsdElement().get(index);
						return found.getSubstitutionGroup();
					}
				}
			}
			return "";
		}
		
		/// <summary>
		/// Reads a tuple recursively: first its attributes, then each child element. A child whose
		/// group ends in ":tuple" becomes a nested Tuple, and every other child becomes an
		/// InsElement in the tuple's item list. Child facts get their Context from contextDaos in
		/// the same way as in readItemData.
		/// </summary>
		private global::com.brarozo.xbrl.validator.dao.Tuple readTuple(NodeInfo tupleNode, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			global::com.brarozo.xbrl.validator.dao.Tuple tuple = new global::com.brarozo.xbrl.validator.dao.Tuple();
			ArrayList tupleItems = new ArrayList();
			tuple.setLocalName(tupleNode.getDisplayName());
			tuple.setLinenumber(tupleNode.getLineNumber());
			AxisIterator axisIterator = tupleNode.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo attributeNode = (NodeInfo)axisIterator.current();
				if (attributeNode.getDisplayName().Contains(":"))
				{
					nameSpaceList.add(attributeNode.getDisplayName().Substring(0, attributeNode.getDisplayName().IndexOf(":")));
				}
				if (attributeNode.getDisplayName().Contains("id"))
				{
					tuple.setId(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("contextRef"))
				{
					tuple.setContextRef(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("unitRef"))
				{
					tuple.setUnitRef(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("decimals") || attributeNode.getDisplayName().Contains("precision"))
				{
					if (!tuple.isPrecisionflag())
					{
						tuple.setPrecisionflag(true);
					}
					else
					{
						tuple.setPrecisionflag(false);
					}
					tuple.setDecimals(attributeNode.getStringValue());
					tuple.setDecimalsAttributeName(attributeNode.getDisplayName());
				}
				else if (attributeNode.getDisplayName().Contains("xsi:nil"))
				{
					tuple.setXsiNil(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("xml:lang"))
				{
					tuple.setXmllang(attributeNode.getStringValue());
				}
			}
			axisIterator.close();
			// NodeKindTest.ELEMENT keeps only element nodes, so text between children does not
			// become an item.
			axisIterator = tupleNode.iterateAxis(3, NodeKindTest.ELEMENT);
			global::com.brarozo.xbrl.validator.dao.ContextDao contextDao = new global::com.brarozo.xbrl.validator.dao.ContextDao();
			while (axisIterator.moveNext())
			{
				NodeInfo childNode = (NodeInfo)axisIterator.current();
				if (childNode.getDisplayName().Contains(":"))
				{
					nameSpaceList.add(childNode.getDisplayName().Substring(0, childNode.getDisplayName().IndexOf(":")));
				}
				// Recursion depth follows how deeply tuples nest in the document.
				if (this.getSubGrp(childNode.getDisplayName(), localDAO).EndsWith(":tuple"))
				{
					tuple.getChildTuple().add(this.readTuple(childNode, localDAO));
				}
				else
				{
					global::com.brarozo.xbrl.validator.dao.InsElement insElement = new global::com.brarozo.xbrl.validator.dao.InsElement();
					insElement.setLocalName(childNode.getDisplayName());
					insElement.setReportValue(childNode.getStringValue());
					insElement.setLinenumber(childNode.getLineNumber());
					AxisIterator attributeIterator = childNode.iterateAxis(2);
					while (attributeIterator.moveNext())
					{
						NodeInfo attributeNode = (NodeInfo)attributeIterator.current();
						if (attributeNode.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(attributeNode.getDisplayName().Substring(0, attributeNode.getDisplayName().IndexOf(":")));
						}
						if (attributeNode.getDisplayName().Contains("id"))
						{
							insElement.setId(attributeNode.getStringValue());
						}
						else if (attributeNode.getDisplayName().Contains("contextRef"))
						{
							insElement.setContextRef(attributeNode.getStringValue());
							contextDao.setContextId(attributeNode.getStringValue());
							try
							{
								insElement.setContext(((global::com.brarozo.xbrl.validator.dao.ContextDao)contextDaos.get(contextDaos.indexOf(contextDao))).getContext());
							}
							catch (global::java.lang.Exception)
							{
							}
						}
						else if (attributeNode.getDisplayName().Contains("unitRef"))
						{
							insElement.setUnitRef(attributeNode.getStringValue());
						}
						else if (attributeNode.getDisplayName().Contains("decimals") || attributeNode.getDisplayName().Contains("precision"))
						{
							if (!insElement.isPrecisionflag())
							{
								insElement.setPrecisionflag(true);
							}
							else
							{
								insElement.setPrecisionflag(false);
							}
							insElement.setDecimals(attributeNode.getStringValue());
							insElement.setDecimalsAttributeName(attributeNode.getDisplayName());
						}
						else if (attributeNode.getDisplayName().Contains("xsi:nil"))
						{
							insElement.setXsiNil(attributeNode.getStringValue());
						}
						else if (attributeNode.getDisplayName().Contains("xml:lang"))
						{
							insElement.setXmllang(attributeNode.getStringValue());
						}
						else
						{
							// Any attribute that no branch above matches marks the item as having
							// an invalid attribute.
							insElement.setInvalidAttrFlag(true);
						}
					}
					attributeIterator.close();
					tupleItems.add(insElement);
				}
			}
			axisIterator.close();
			tuple.setTupleItem(tupleItems);
			return tuple;
		}
		
		/// <summary>
		/// Builds a FootNote. Its text content is a self-closing tag for the display name of each
		/// node under it, followed by the footnote's full string value. A footnote whose only child
		/// is an empty br element gives "&lt;br/&gt;".
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.FootNote readFootNote(NodeInfo footNoteNode)
		{
			global::com.brarozo.xbrl.validator.dao.FootNote footNote = new global::com.brarozo.xbrl.validator.dao.FootNote();
			footNote.setLinenumber(footNoteNode.getLineNumber());
			footNote.setLocalName(footNoteNode.getDisplayName());
			string textContent = "";
			AxisIterator axisIterator;
			NodeInfo node;
			if (footNoteNode.hasChildNodes())
			{
				axisIterator = footNoteNode.iterateAxis(3);
				while (axisIterator.moveNext())
				{
					node = (NodeInfo)axisIterator.current();
					try
					{
						textContent = textContent + "<" + node.getDisplayName() + "/>";
					}
					catch (global::System.Exception)
					{
					}
				}
			}
			textContent = textContent + footNoteNode.getStringValue();
			footNote.setTextcontent(textContent);
			axisIterator = footNoteNode.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				node = (NodeInfo)axisIterator.current();
				if (node.getDisplayName().Contains(":"))
				{
					nameSpaceList.add(node.getDisplayName().Substring(0, node.getDisplayName().IndexOf(":")));
				}
				// Attribute names are tested in the order type, role, lang, label, and the first
				// hit wins.
				if (node.getDisplayName().Contains("type"))
				{
					footNote.setType(node.getStringValue());
				}
				else if (node.getDisplayName().Contains("role"))
				{
					footNote.setRole(node.getStringValue());
				}
				else if (node.getDisplayName().Contains("lang"))
				{
					footNote.setLang(node.getStringValue());
				}
				else if (node.getDisplayName().Contains("label"))
				{
					footNote.setLabel(node.getStringValue());
				}
			}
			axisIterator.close();
			return footNote;
		}
		
		/// <summary>
		/// Builds a Locator from its type, role, href and label attributes. The label name must end
		/// the attribute name, while the others only need to appear somewhere in it.
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.Locator readLocator(NodeInfo locatorNode)
		{
			global::com.brarozo.xbrl.validator.dao.Locator locator = new global::com.brarozo.xbrl.validator.dao.Locator();
			locator.setLocalName(locatorNode.getDisplayName());
			locator.setLinenumber(locatorNode.getLineNumber());
			AxisIterator axisIterator = locatorNode.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo attributeNode = (NodeInfo)axisIterator.current();
				if (attributeNode.getDisplayName().Contains(":"))
				{
					nameSpaceList.add(attributeNode.getDisplayName().Substring(0, attributeNode.getDisplayName().IndexOf(":")));
				}
				if (attributeNode.getDisplayName().Contains("type"))
				{
					locator.setType(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("role"))
				{
					locator.setRole(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("href"))
				{
					locator.setHref(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().EndsWith("label"))
				{
					locator.setLabel(attributeNode.getStringValue());
				}
			}
			axisIterator.close();
			return locator;
		}
		
		/// <summary>
		/// Builds an Arcs from its type, arcrole, from, to and order attributes, matched by
		/// substring in that order.
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.Arcs readFootNoteArcs(NodeInfo footNoteArcNode)
		{
			global::com.brarozo.xbrl.validator.dao.Arcs arcs = new global::com.brarozo.xbrl.validator.dao.Arcs();
			arcs.setLocalName(footNoteArcNode.getDisplayName());
			arcs.setLinenumber(footNoteArcNode.getLineNumber());
			AxisIterator axisIterator = footNoteArcNode.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo attributeNode = (NodeInfo)axisIterator.current();
				if (attributeNode.getDisplayName().Contains(":"))
				{
					nameSpaceList.add(attributeNode.getDisplayName().Substring(0, attributeNode.getDisplayName().IndexOf(":")));
				}
				if (attributeNode.getDisplayName().Contains("type"))
				{
					arcs.setType(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("arcrole"))
				{
					arcs.setArcRole(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("from"))
				{
					arcs.setFrom(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("to"))
				{
					arcs.setTo(attributeNode.getStringValue());
				}
				else if (attributeNode.getDisplayName().Contains("order"))
				{
					arcs.setOrder(attributeNode.getStringValue());
				}
			}
			axisIterator.close();
			return arcs;
		}
		
		/// <summary>
		/// Lists the root's name followed by the names of its DOM child nodes in document order,
		/// skipping only "#text" nodes. A root xbrli:xbrl holding link:schemaRef and xbrli:context,
		/// with whitespace between them, gives [xbrli:xbrl, link:schemaRef, xbrli:context]. Comment
		/// nodes appear as "#comment".
		/// </summary>
		public virtual global::java.util.List getOrderOfElement(global::org.w3c.dom.Node root)
		{
			ArrayList order = new ArrayList();
			order.add(root.getNodeName());
			NodeList childNodes = root.getChildNodes();
			for (int i = 0; i < childNodes.getLength(); i++)
			{
				if (!childNodes.item(i).getNodeName().Equals("#text"))
				{
					order.add(childNodes.item(i).getNodeName());
				}
			}
			return order;
		}
		
		/// <summary>
		/// Returns null and reads nothing.
		/// </summary>
		public virtual global::com.brarozo.xbrl.validator.dao.InstanceDocument readFactForContextPlaceholderUnused()
		{
			return null;
		}
		
		/// <summary>
		/// Reads each schemaRef under the root. It returns null instead of an empty list when there
		/// are none, which the loop in loadDocument allows for.
		/// </summary>
		public virtual global::java.util.ArrayList readSchemaRef()
		{
			logger.log(Level.INFO, "Entering readSchemaRef method of InstanceModel");
			ArrayList arrayList = new ArrayList();
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl/link:schemaRef | /xbrli:xbrl/schemaRef return $x");
				while (xQResultSequence.next())
				{
					global::com.brarozo.xbrl.validator.dao.SchemaRef schemaRef = new global::com.brarozo.xbrl.validator.dao.SchemaRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						if (nodeInfo.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(nodeInfo.getDisplayName().Substring(0, nodeInfo.getDisplayName().IndexOf(":")));
						}
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							// The role branch runs first, so any attribute whose name contains
							// "role" is stored with its name and value before type and href are
							// tried.
							if (nodeInfo2.getDisplayName().Contains("role"))
							{
								schemaRef.setRoleAttrName(nodeInfo2.getDisplayName());
								schemaRef.setRoleValue(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("type"))
							{
								schemaRef.setType(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("href"))
							{
								schemaRef.setHref(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						schemaRef.setLinenumber(nodeInfo.getLineNumber());
					}
					arrayList.add(schemaRef);
				}
				xQResultSequence.close();
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readSchemaRef method of InstanceModel");
			return arrayList.size() <= 0 ? null : arrayList;
		}
		
		/// <summary>
		/// Adds to an already built document the facts that carry this context's id in contextRef,
		/// anywhere under the root. Tuples go to the tuple list of localDAO's instance document.
		/// Items go to the context's fact set and to instanceDocument's element list, and other
		/// facts go to its invalid list. It queries through xqe, so that expression must be bound
		/// to the document.
		/// </summary>
		public virtual void readFactForContext(global::com.brarozo.xbrl.validator.dao.Context context, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO, global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument)
		{
			try
			{
				string contextId = context.getId();
				if (contextId != null)
				{
					// The id is embedded in a single-quoted string literal. Doubling quotes keeps
					// it a literal, so "a'b" becomes 'a''b'. & becomes &amp; because XQuery string
					// literals read & as the start of an entity reference. A null id concatenates
					// as empty and matches contextRef=''.
					contextId = contextId.Replace("&", "&amp;").Replace("'", "''");
				}
				global::javax.xml.xquery.XQResultSequence xQResultSequence = this.xqe.executeQuery("let $x := /xbrli:xbrl//*[@contextRef='" + contextId + "'] return $x");
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is global::net.sf.saxon.om.NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						if (nodeInfo.getDisplayName().Contains(":"))
						{
							nameSpaceList.add(nodeInfo.getDisplayName().Substring(0, nodeInfo.getDisplayName().IndexOf(":")));
						}
						if (!nodeInfo.getDisplayName().Equals("link:schemaRef") && !nodeInfo.getDisplayName().Equals("link:linkbaseRef") && !nodeInfo.getDisplayName().Equals("link:arcroleRef") && !nodeInfo.getDisplayName().Equals("link:roleRef") && !nodeInfo.getDisplayName().Equals("xbrli:context") && !nodeInfo.getDisplayName().Equals("link:footnoteLink") && !nodeInfo.getDisplayName().Equals("xbrli:unit") && !nodeInfo.getDisplayName().Equals("schemaRef") && !nodeInfo.getDisplayName().Equals("linkbaseRef") && !nodeInfo.getDisplayName().Equals("arcroleRef") && !nodeInfo.getDisplayName().Equals("roleRef") && !nodeInfo.getDisplayName().Equals("context") && !nodeInfo.getDisplayName().Equals("footnoteLink") && !nodeInfo.getDisplayName().Equals("unit"))
						{
							string subGrp = this.getSubGrp(nodeInfo.getDisplayName(), localDAO);
							if (subGrp.EndsWith(":tuple"))
							{
								global::com.brarozo.xbrl.validator.dao.Tuple tuple = this.readTuple(nodeInfo, localDAO);
								AxisIterator axisIterator = nodeInfo.iterateAxis(2);
								while (axisIterator.moveNext())
								{
									NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
									if (nodeInfo2.getDisplayName().Contains(":"))
									{
										nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
									}
									if (nodeInfo2.getDisplayName().Contains("id"))
									{
										tuple.setId(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("xbrli:periodType"))
									{
										tuple.setPeriodType(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("contextRef"))
									{
										tuple.setContextRef(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("unitRef"))
									{
										tuple.setUnitRef(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("decimals") || nodeInfo2.getDisplayName().Contains("precision"))
									{
										if (!tuple.isPrecisionflag())
										{
											tuple.setPrecisionflag(true);
										}
										else
										{
											tuple.setPrecisionflag(false);
										}
										tuple.setDecimals(nodeInfo2.getStringValue());
										tuple.setDecimalsAttributeName(nodeInfo2.getDisplayName());
									}
									else if (nodeInfo2.getDisplayName().Contains("xsi:nil"))
									{
										tuple.setXsiNil(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("xml:lang"))
									{
										tuple.setXmllang(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("scale"))
									{
										tuple.setScale(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("format"))
									{
										if (nodeInfo2.getStringValue().Contains(":"))
										{
											nameSpaceList.add(nodeInfo2.getStringValue().Substring(0, nodeInfo2.getStringValue().IndexOf(":")));
										}
										tuple.setFormat(nodeInfo2.getStringValue());
									}
									else
									{
										tuple.setInvalidAttrFlag(true);
									}
								}
								axisIterator.close();
								localDAO.getInstanceDocument().getTupleElement().add(tuple);
							}
							else if (subGrp.EndsWith(":item"))
							{
								global::com.brarozo.xbrl.validator.dao.InsElement insElement = new global::com.brarozo.xbrl.validator.dao.InsElement();
								insElement.setLocalName(nodeInfo.getDisplayName());
								insElement.setLinenumber(nodeInfo.getLineNumber());
								insElement.setReportValue(nodeInfo.getStringValue());
								AxisIterator axisIterator = nodeInfo.iterateAxis(2);
								while (axisIterator.moveNext())
								{
									NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
									if (nodeInfo2.getDisplayName().Contains(":"))
									{
										nameSpaceList.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(":")));
									}
									if (nodeInfo2.getDisplayName().Contains("id"))
									{
										insElement.setId(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("xbrli:periodType"))
									{
										insElement.setPeriodType(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("contextRef"))
									{
										insElement.setContextRef(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("unitRef"))
									{
										insElement.setUnitRef(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("decimals") || nodeInfo2.getDisplayName().Contains("precision"))
									{
										if (!insElement.isPrecisionflag())
										{
											insElement.setPrecisionflag(true);
										}
										else
										{
											insElement.setPrecisionflag(false);
										}
										insElement.setDecimals(nodeInfo2.getStringValue());
										insElement.setDecimalsAttributeName(nodeInfo2.getDisplayName());
									}
									else if (nodeInfo2.getDisplayName().Contains("xsi:nil"))
									{
										insElement.setXsiNil(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("xml:lang"))
									{
										insElement.setXmllang(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("scale"))
									{
										insElement.setScale(nodeInfo2.getStringValue());
									}
									else if (nodeInfo2.getDisplayName().Contains("format"))
									{
										if (nodeInfo2.getStringValue().Contains(":"))
										{
											nameSpaceList.add(nodeInfo2.getStringValue().Substring(0, nodeInfo2.getStringValue().IndexOf(":")));
										}
										insElement.setFormat(nodeInfo2.getStringValue());
									}
									else
									{
										insElement.setInvalidAttrFlag(true);
									}
								}
								axisIterator.close();
								context.getFactSet().add(insElement);
								instanceDocument.getArrElement().add(insElement);
							}
							else
							{
								instanceDocument.getInvalidFactList().add(nodeInfo.getDisplayName());
							}
						}
					}
				}
			}
			catch (XQException ox)
			{
				ox.printStackTrace();
			}
		}
		
		public virtual global::java.util.List readNameSpaceList(global::org.w3c.dom.NodeList nodeList)
		{
			logger.log(Level.INFO, "Entering validate method,which takes NodeList and String as parameter, of NamespaceValidator");
			ArrayList arrayList = new ArrayList();
			if (nodeList.item(0).hasAttributes())
			{
				NamedNodeMap attributes = nodeList.item(0).getAttributes();
				for (int i = 0; i < attributes.getLength(); i++)
				{
					if (attributes.item(i).getNodeName().Contains("xmlns") && !attributes.item(i).getNodeValue().Contains("www.w3.org"))
					{
						arrayList.add(attributes.item(i).getNodeName().Substring(attributes.item(i).getNodeName().IndexOf(':') + 1));
					}
				}
			}
			logger.log(Level.INFO, "Exiting validate method of NamespaceValidator");
			return arrayList;
		}
		
		/// <summary>
		/// Returns each prefix declared on the first node that checkNameSpaceList finds nowhere
		/// under it. The static flag is reset before each prefix. If the first node has no
		/// children, nothing is reported.
		/// </summary>
		public virtual global::java.util.List getNameSpaceListNotUsed(global::org.w3c.dom.NodeList nodeList)
		{
			logger.log(Level.INFO, "Entering validate method,which takes NodeList and String as parameter, of NamespaceValidator");
			ArrayList declared = new ArrayList();
			ArrayList notUsed = new ArrayList();
			int i;
			if (nodeList.item(0).hasAttributes())
			{
				NamedNodeMap attributes = nodeList.item(0).getAttributes();
				for (i = 0; i < attributes.getLength(); i++)
				{
					if (attributes.item(i).getNodeName().Contains("xmlns"))
					{
						declared.add(attributes.item(i).getNodeName().Substring(attributes.item(i).getNodeName().IndexOf(':') + 1).Trim());
					}
				}
			}
			if (nodeList.item(0).hasChildNodes())
			{
				NodeList childNodes = nodeList.item(0).getChildNodes();
				for (i = 0; i < declared.size(); i++)
				{
					InstanceModel.flag = false;
					int cn = 0;
					string result = this.checkNameSpaceList(childNodes, (string)declared.get(i), cn);
					if (!result.Equals(""))
					{
						notUsed.add(result);
					}
				}
			}
			logger.log(Level.INFO, "Exiting validate method of NamespaceValidator");
			return notUsed;
		}
		
		/// <summary>
		/// Looks for "prefix:" in the names, text content and attribute names of each node in
		/// childlist, and recurses into children when nothing matched. A hit sets the static flag
		/// and ends the scan at this level. Returns the prefix when the flag is still false at the
		/// end, otherwise the empty string. The recursive calls' return values are ignored, so
		/// callers rely on the flag alone.
		/// </summary>
		public virtual string checkNameSpaceList(global::org.w3c.dom.NodeList childlist, string arrNamespace, int cn)
		{
			string text = arrNamespace + ":";
			if (!InstanceModel.flag)
			{
				int i = 0;
				while (i < childlist.getLength())
				{
					if (childlist.item(i).getNodeName().Contains(text))
					{
						cn++;
						InstanceModel.flag = true;
						break;
					}
					// getTextContent covers all text below the node, so a value such as "abc:X"
					// deep inside is already found at this level.
					if (childlist.item(i).getTextContent() != null)
					{
						if (childlist.item(i).getTextContent().Contains(text))
						{
							cn++;
							InstanceModel.flag = true;
							break;
						}
					}
					if (!InstanceModel.flag && childlist.item(i).hasAttributes())
					{
						NamedNodeMap attributes = childlist.item(i).getAttributes();
						for (int j = 0; j < attributes.getLength(); j++)
						{
							if (attributes.item(j).getNodeName().Contains(text))
							{
								InstanceModel.flag = true;
								cn++;
								break;
							}
						}
					}
					if (!InstanceModel.flag && childlist.item(i).hasChildNodes() && !InstanceModel.flag)
					{
						NodeList childNodes = childlist.item(i).getChildNodes();
						this.checkNameSpaceList(childNodes, arrNamespace, cn);
					}
					i++;
				}
				if (!InstanceModel.flag)
				{
					return arrNamespace;
				}
			}
			return "";
		}
		
		/// <summary>
		/// Removes from usedNamespace every prefix found at or below the nodes of childIterator:
		/// node prefixes, attribute prefixes, and the text before ':' in a node's string value.
		/// Children are scanned before their parent's own checks. The loop at each level stops once
		/// the set is empty, so whatever remains was not found.
		/// </summary>
		public virtual void readUsednameSpace(global::java.util.Set usedNamespace, AxisIterator childIterator)
		{
			while (childIterator.moveNext())
			{
				if (usedNamespace.size() == 0)
				{
					break;
				}
				NodeInfo nodeInfo = (NodeInfo)childIterator.current();
				AxisIterator childIterator2 = nodeInfo.iterateAxis(3);
				this.readUsednameSpace(usedNamespace, childIterator2);
				// getPrefix gives the empty string for an unprefixed name, and such names remove
				// nothing.
				if (!nodeInfo.getPrefix().Equals(""))
				{
					usedNamespace.remove(nodeInfo.getPrefix());
				}
				if (nodeInfo.getStringValue().Contains(":"))
				{
					usedNamespace.remove(nodeInfo.getStringValue().Substring(0, nodeInfo.getStringValue().IndexOf(":")));
				}
				AxisIterator axisIterator = nodeInfo.iterateAxis(2);
				while (axisIterator.moveNext())
				{
					NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
					if (!nodeInfo2.getPrefix().Equals(""))
					{
						usedNamespace.remove(nodeInfo2.getPrefix());
					}
				}
			}
		}
	}
}
