/*
 * Loads an XBRL instance or schema file and finds, resolves and parses every schema and linkbase
 * it reaches, gathering the results in a new LocalDAO. The public load method sets the base
 * folder, opens FRIS and FRTA error buckets, reads the root element through XQuery and sorts the
 * file as an instance, schema or other. It then runs schemas, the instance model, linkbases,
 * imports and includes in that order. The loadedDocs set tracks bare file names for one load, and
 * lookForFile's "NULL" string marks files it cannot find. A second group of private methods uses
 * one shared XQuery expression to collect file names by category in XqueryloadedDocs.
 */
using System;
using ikvm.extensions;
namespace com.brarozo.xbrl.validator.datamodel
{
	
	/// <summary>
	/// Each load call replaces localDAO and reuses loadedDocs and expr, so two loads on the same
	/// instance interfere if they overlap.
	/// </summary>
	public class DiscoverFiles:java.lang.Object
	{
		/// <summary>
		/// FRTA error bucket of the current load. load sets it, and the getter exposes it so other
		/// code can add FRTA errors to the same file entry.
		/// </summary>
		private java.util.HashMap localErrorDetailFRTA;
		/// <summary>
		/// Replaced on every load. Most private methods read its FILEPATH, error detail and
		/// document lists, so they only work after load has set it.
		/// </summary>
		private com.brarozo.xbrl.validator.dao.LocalDAO localDAO = null;
		/// <summary>
		/// Bare file names of documents already loaded during the current load. The import and
		/// include loaders check it to stop recursion and duplicates, and load clears it at the
		/// end.
		/// </summary>
		private java.util.Set loadedDocs = new java.util.HashSet();
		private PrepareDataModel prepareDataModel = null;
		/// <summary>
		/// Maps a category key ("StandardTaxonomies", "XSD", "Imports", "ImportsLinkbases", a
		/// linkbase kind or a caller's group id) to an ArrayList of file names or hrefs. Missing
		/// files are listed with a " File Not Found" suffix.
		/// </summary>
		private java.util.HashMap XqueryloadedDocs = null;
		/// <summary>
		/// Parsed XQItem per file name, kept for this instance so the XQuery methods parse a file
		/// only once.
		/// </summary>
		private java.util.Hashtable loadedXQDocs = null;
		/// <summary>
		/// Connection and expression are created once in init. expr is reused by every XQuery
		/// method, which rebinds its input before each query.
		/// </summary>
		private net.sf.saxon.xqj.SaxonXQConnection con = null;
		private net.sf.saxon.xqj.SaxonXQExpression expr = null;
		/// <summary>
		/// FRIS error bucket of the current load, created alongside the FRTA one.
		/// </summary>
		private java.util.HashMap localErrorDetail;
		
		public DiscoverFiles()
		{
			// Created before init so the model builder exists even when the XQuery setup fails.
			prepareDataModel = new PrepareDataModel();
			// A failure in init is only printed. con and expr then stay null, and the methods that
			// use them throw into their own catch blocks.
			init();
		}
		
		/// <summary>
		/// Resolves the bare file name against the given folder and parses it as a linkbase. When
		/// the file is not found, the "NULL" string from lookForFile goes to loadDocument
		/// unchanged.
		/// </summary>
		public static com.brarozo.xbrl.validator.dao.LinkbaseDocument readLinkbaseFile(System.String fileName, System.String path, com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			com.brarozo.xbrl.validator.datamodel.LinkBaseModel linkbase = new com.brarozo.xbrl.validator.datamodel.LinkBaseModel();
			return linkbase.loadDocument(DiscoverFiles.lookForFile(fileName, path), localDAO);
		}
		
		/// <summary>
		/// Same resolution as readLinkbaseFile, but the file is parsed as a schema.
		/// </summary>
		public static com.brarozo.xbrl.validator.dao.SchemaDocument readSchemaFile(System.String fileName, System.String path, com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			com.brarozo.xbrl.validator.datamodel.SchemaModel schemaModel = new com.brarozo.xbrl.validator.datamodel.SchemaModel();
			return schemaModel.loadDocument(DiscoverFiles.lookForFile(fileName, path), localDAO);
		}
		
		/// <summary>
		/// Sets up the two XQuery caches and the one reusable expression used by the query methods.
		/// </summary>
		private void  init()
		{
			try
			{
				this.loadedXQDocs = new java.util.Hashtable();
				
				this.XqueryloadedDocs = new java.util.HashMap();

                // The cast ties this class to the Saxon implementation of XQJ. createExpression on
                // it gives the expr that later gets rebound again and again.
                con = (net.sf.saxon.xqj.SaxonXQConnection)com.brarozo.xbrl.validator.connection.XQueryConnection.getConnection();
				expr = (net.sf.saxon.xqj.SaxonXQExpression) this.con.createExpression();				
            }
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
			}
		}
		
		/// <summary>
		/// Resolves a shared data file under APPPATH, caches its parsed item in the process-wide
		/// XQuery hash under its bare name, and records that name under "StandardTaxonomies".
		/// </summary>
		private void  readSharedData(System.String path)
		{
			
			System.String filePath = com.brarozo.xbrl.validator.util.FileStructure.getFilePath(path, com.brarozo.xbrl.validator.dao.SharedDAO.getAPPPATH());

			try
			{
				// A file already in the process-wide cache is not parsed again. Only its name is
				// recorded below.
				if (com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().containsKey(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath))))
				{
					javax.xml.xquery.XQItem item = (javax.xml.xquery.XQItem) com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().get(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)));
				}
				else
				{
					javax.xml.xquery.XQItem item = com.brarozo.xbrl.validator.datamodel.DiscoverFiles.getXQItem(filePath);
					// Stored in both the shared cache and this instance's cache under the bare
					// file name, so later lookups by name find it.
					com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().put(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)), item);
					loadedXQDocs.put(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)), item);
				}
				
				// A one-element list is either stored as new or appended. After two calls,
				// "StandardTaxonomies" holds [langValueList.xml, type.xml].
				java.util.ArrayList filenames = new java.util.ArrayList();
				filenames.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)));
				if (XqueryloadedDocs.get("StandardTaxonomies") == null)
					XqueryloadedDocs.put("StandardTaxonomies", filenames);
				else
					((java.util.ArrayList) XqueryloadedDocs.get("StandardTaxonomies")).addAll(filenames);
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
			}
		}
		
		/// <summary>
		/// Opens a reader on the file and parses it into an XQItem through the shared connection.
		/// On XQException or IOException the trace is printed and null is returned.
		/// </summary>
		private static javax.xml.xquery.XQItem getXQItem(System.String filePath)
		{
			javax.xml.xquery.XQItem item = null;
			try
			{
				java.io.InputStreamReader reader = com.brarozo.xbrl.validator.util.XMLReader.getInputStreamReader(filePath);
				net.sf.saxon.xqj.SaxonXQConnection connection = (net.sf.saxon.xqj.SaxonXQConnection) com.brarozo.xbrl.validator.connection.XQueryConnection.getConnection();
				item = connection.createItemFromDocument(reader, null, null);
				reader.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
			catch (java.io.IOException e)
			{
				e.printStackTrace();
			}
			return item;
		}
		
		/// <summary>
		/// Returns the FRTA bucket created by the most recent load, or whatever the setter last
		/// stored.
		/// </summary>
		public virtual java.util.HashMap getLocalErrorDetailFRTA()
		{
			
            return localErrorDetailFRTA;
		}
		
		public virtual void  setLocalErrorDetailFRTA(java.util.HashMap localErrorDetailFRTA)
		{
			
            this.localErrorDetailFRTA = localErrorDetailFRTA;
		}


		private void  buildSequence(com.brarozo.xbrl.validator.dao.LocalDAO localDAO1)
		{
            string message = "Unresolved compilation problems: \n\tXMLStreamReader cannot be resolved to a type\n\tXMLStreamReader cannot be resolved to a type\n";
			throw new java.lang.Error(message);
		}
		
		/// <summary>
		/// For each schema name under "XSD", this loads the schema, runs the linkbase-reference
		/// query and files each href under a key taken from its role. It then runs the import query
		/// and stores the schemaLocations under "Imports".
		/// </summary>
		private net.sf.saxon.xqj.SaxonXQExpression  readLinkbaseAndImports()
		{
			System.String xlinkHref = null;
			System.String linkbase = null;
			
			try
			{
				java.util.List xsdList = (java.util.List) XqueryloadedDocs.get("XSD");
				if (xsdList != null)
				{
					for (int xsdDoc = 0; xsdDoc < xsdList.size(); xsdDoc++)
					{
						
						// Schema names are resolved against the folder of the document passed to
						// load.
						xlinkHref = DiscoverFiles.lookForFile((System.String) xsdList.get(xsdDoc), localDAO.getFILEPATH());
						javax.xml.xquery.XQItem item;
						// The local cache is keyed by bare file name, so the same file reached by
						// two paths is parsed once.
						if (loadedXQDocs.containsKey(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(xlinkHref))))
						{
							item = (javax.xml.xquery.XQItem) loadedXQDocs.get(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(xlinkHref)));
						}
						else
						{
							item = com.brarozo.xbrl.validator.datamodel.DiscoverFiles.getXQItem(xlinkHref);
							loadedXQDocs.put(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(xlinkHref)), item);
						}
						// The item is bound to the external variable named docs. Both queries
						// below run on this same binding.
						expr.bindItem(new javax.xml.@namespace.QName("docs"), item);
						javax.xml.xquery.XQResultSequence result = expr.executeQuery(com.brarozo.xbrl.validator.connection.XQuery.getLinkbaseRef());
						
						while (result.next())
						{
							net.sf.saxon.xqj.SaxonXQItem xitem = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
							if (xitem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
							{
								net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo) xitem.getSaxonItem();
								net.sf.saxon.om.AxisIterator childEnum = node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
								while (childEnum.moveNext())
								{
									net.sf.saxon.om.NodeInfo attribute = (net.sf.saxon.om.NodeInfo) childEnum.current();
									// The role branch uses linkbase, which is set by an href
									// attribute of the same element. It depends on href being
									// visited before xlink:role.
									if (attribute.getDisplayName().Contains("href"))
									{
										xlinkHref = attribute.getStringValue();
										linkbase = DiscoverFiles.lookForFile(xlinkHref, localDAO.getFILEPATH());
									}
									else if (attribute.getDisplayName().Equals("xlink:role"))
									{
										System.String temp = attribute.getStringValue();
										java.util.ArrayList linkbaseList = new java.util.ArrayList();
										// A found linkbase is listed by its href. A missing one is
										// added to arrDocNotFound and listed with the " File Not
										// Found" suffix, which readloadImport and dispLoadedDocs
										// test for.
										if (!linkbase.Equals("NULL"))
										{
											linkbaseList.add(xlinkHref);
										}
										else
										{
											localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
											linkbaseList.add(xlinkHref + " File Not Found");
										}
										
										// The role is matched by substring. A role containing
										// "calculationLinkbaseRef" maps to the key
										// "calculationLinkbase", and any unmatched role maps to
										// "Linkbase".
										if (temp.Contains("presentationLinkbaseRef"))
										{
											temp = "presentationLinkbase";
										}
										else if (temp.Contains("calculationLinkbaseRef"))
										{
											temp = "calculationLinkbase";
										}
										else if (temp.Contains("definitionLinkbaseRef"))
										{
											temp = "definitionLinkbase";
										}
										else if (temp.Contains("labelLinkbaseRef"))
										{
											temp = "labelLinkbase";
										}
										else
										{
											temp = "Linkbase";
										}
										
										// Entries from several schemas build up in one list per
										// linkbase kind.
										if (XqueryloadedDocs.containsKey(temp))
										{
											((java.util.ArrayList) XqueryloadedDocs.get(temp)).addAll(linkbaseList);
										}
										else
										{
											XqueryloadedDocs.put(temp, linkbaseList);
										}
									}
								}
								childEnum.close();
							}
						}
						java.util.ArrayList importList = new java.util.ArrayList();
						// The import query runs on the same docs binding as the linkbase query
						// above.
						result = expr.executeQuery(com.brarozo.xbrl.validator.connection.XQuery.getXsdImports());
						while (result.next())
						{
							net.sf.saxon.xqj.SaxonXQItem xitem = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
							if (xitem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
							{
								net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo) xitem.getSaxonItem();
								net.sf.saxon.om.AxisIterator childEnum = node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
								while (childEnum.moveNext())
								{
									net.sf.saxon.om.NodeInfo attribute = (net.sf.saxon.om.NodeInfo) childEnum.current();
									if (attribute.getDisplayName().Contains("schemaLocation"))
									{
										xlinkHref = attribute.getStringValue();
										linkbase = DiscoverFiles.lookForFile(xlinkHref, localDAO.getFILEPATH());
										if (!linkbase.Equals("NULL"))
										{
											importList.add(xlinkHref);
										}
										else
										{
											// An empty schemaLocation is not added to
											// arrDocNotFound, but it is still listed with the
											// suffix.
											if (!xlinkHref.Equals(""))
											{
												localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
											}
											importList.add(xlinkHref + " File Not Found");
										}
									}
								}
								childEnum.close();
							}
						}
						// put replaces any earlier list. After the loop, "Imports" holds only the
						// last schema's imports.
						XqueryloadedDocs.put("Imports", importList);
					}
				}
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
				// Any failure records invalid_file under USGAAP against the href last read, with
				// the exception message as detail.
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(xlinkHref), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, System.Convert.ToString(e.getMessage()));
			}
			// Returns the shared expression with the last schema still bound to docs.
			return expr;
		}
		
		/// <summary>
		/// Processes every found entry of "Imports". loadImportSchema appends to this same list and
		/// size() is read on each pass, so nested imports are handled too: with [a.xsd] where a.xsd
		/// imports b.xsd, b.xsd is appended and visited at i = 1.
		/// </summary>
		private void  readloadImport()
		{
			java.util.ArrayList importList = (java.util.ArrayList) XqueryloadedDocs.get("Imports");
			if (importList != null)
			{
				for (int i = 0; i < importList.size(); i++)
				{
					// Entries marked missing are skipped, because there is no file to open.
					if (!((System.String) importList.get(i)).Contains("File Not Found"))
					{
						loadImportSchema((System.String) importList.get(i));
						loadImportLinkbase((System.String) importList.get(i));
					}	
				}
			}
		}
		
		/// <summary>
		/// Parses one imported schema and appends its own schemaLocations to "Imports". The shared
		/// cache here is keyed by the import string exactly as given, not by its bare file name.
		/// </summary>
		private void  loadImportSchema(System.String importFile)
		{
			System.String xlinkHref = null;
			java.util.ArrayList importList = new java.util.ArrayList();
			
			try
			{
				javax.xml.xquery.XQItem item;
				System.String linkFilePath;
				if (com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().containsKey(importFile))
				{
					item = (javax.xml.xquery.XQItem) com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().get(importFile);
				}
				else
				{
					// Only a cache miss resolves the file path. Parsing happens before the item is
					// stored in both caches.
					linkFilePath = DiscoverFiles.lookForFile(importFile, localDAO.getFILEPATH());
					item = com.brarozo.xbrl.validator.datamodel.DiscoverFiles.getXQItem(linkFilePath);
					loadedXQDocs.put(importFile, item);
					com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().put(importFile, item);
				}
				expr.bindItem(new javax.xml.@namespace.QName("docs"), item);
				javax.xml.xquery.XQResultSequence result = expr.executeQuery(com.brarozo.xbrl.validator.connection.XQuery.getXsdImports());
				while (result.next())
				{
					net.sf.saxon.xqj.SaxonXQItem xitem = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
					if (xitem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo) xitem.getSaxonItem();
						net.sf.saxon.om.AxisIterator childEnum = node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (childEnum.moveNext())
						{
							net.sf.saxon.om.NodeInfo attribute = (net.sf.saxon.om.NodeInfo) childEnum.current();
							if (attribute.getDisplayName().Contains("schemaLocation"))
							{
								xlinkHref = attribute.getStringValue();
								linkFilePath = DiscoverFiles.lookForFile(xlinkHref, localDAO.getFILEPATH());
								if (!linkFilePath.Equals("NULL"))
								{
									// Found imports already listed are skipped, which keeps
									// readloadImport from looping on schemas that import each
									// other.
									if (!((java.util.ArrayList) XqueryloadedDocs.get("Imports")).contains(xlinkHref))
									{
										importList.add(xlinkHref);
									}
								}
								else
								{
									// A missing file goes into arrDocNotFound only while it is not
									// yet listed, but a suffixed entry is appended on every visit.
									if (!((java.util.ArrayList) XqueryloadedDocs.get("Imports")).contains(xlinkHref))
									{
										localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
									}
									importList.add(xlinkHref + " File Not Found");
								}
							}
						}
						childEnum.close();
					}
				}
				((java.util.ArrayList) XqueryloadedDocs.get("Imports")).addAll(importList);
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
				// Errors are reported against the last schemaLocation read, under USGAAP, and also
				// printed with the import being processed.
				System.Console.Out.WriteLine("Exception in file : " + importFile);
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(xlinkHref), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, System.Convert.ToString(e.getMessage()));
			}
		}
		
		/// <summary>
		/// Reads the linkbase references of one imported schema and collects them under
		/// "ImportsLinkbases", skipping hrefs already listed there.
		/// </summary>
		private void  loadImportLinkbase(System.String importFile)
		{
			System.String xlinkHref = null;
			java.util.ArrayList linkbaseList = new java.util.ArrayList();
			
			try
			{
				javax.xml.xquery.XQItem item;
				System.String linkFilePath;
				if (com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().containsKey(importFile))
				{
					item = (javax.xml.xquery.XQItem) com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().get(importFile);
				}
				else
				{
					linkFilePath = DiscoverFiles.lookForFile(importFile, localDAO.getFILEPATH());
					item = com.brarozo.xbrl.validator.datamodel.DiscoverFiles.getXQItem(linkFilePath);
					loadedXQDocs.put(importFile, item);
					com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().put(importFile, item);
				}
				expr.bindItem(new javax.xml.@namespace.QName("docs"), item);
				// Read once before the query. On the first call it is null, so every href found is
				// accepted.
				java.util.ArrayList importedLinkbases = (java.util.ArrayList) XqueryloadedDocs.get("ImportsLinkbases");
				javax.xml.xquery.XQResultSequence result = expr.executeQuery(com.brarozo.xbrl.validator.connection.XQuery.getLinkbaseRef());
				while (result.next())
				{
					net.sf.saxon.xqj.SaxonXQItem xitem = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
					if (xitem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo) xitem.getSaxonItem();
						net.sf.saxon.om.AxisIterator childEnum = node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (childEnum.moveNext())
						{
							net.sf.saxon.om.NodeInfo attribute = (net.sf.saxon.om.NodeInfo) childEnum.current();
							if (attribute.getDisplayName().Contains("href"))
							{
								xlinkHref = attribute.getStringValue();
								linkFilePath = DiscoverFiles.lookForFile(xlinkHref, localDAO.getFILEPATH());
								if (!linkFilePath.Equals("NULL"))
								{
									// The duplicate check covers only earlier calls. A repeat
									// within this one call is still added.
									if (importedLinkbases == null || !importedLinkbases.contains(xlinkHref))
									{
										linkbaseList.add(xlinkHref);
									}
								}
								else
								{
									if (importedLinkbases == null || !importedLinkbases.contains(xlinkHref))
									{
										localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
									}
									linkbaseList.add(xlinkHref + " File Not Found");
								}
							}
						}
						childEnum.close();
					}
				}
				// The first call stores the list, and later calls append to it.
				if (XqueryloadedDocs.get("ImportsLinkbases") == null)
					XqueryloadedDocs.put("ImportsLinkbases", linkbaseList);
				else
					((java.util.ArrayList) XqueryloadedDocs.get("ImportsLinkbases")).addAll(linkbaseList);
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
				System.Console.Out.WriteLine("Exception in file : " + importFile);
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(xlinkHref), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, System.Convert.ToString(e.getMessage()));
			}
		}
		
		/// <summary>
		/// Finds the schemaRef href in the given file and, when that file exists, stores it as the
		/// only entry of "XSD". readLinkbaseAndImports later reads that entry.
		/// </summary>
		private void  readSchemaHref(System.String filePath)
		{
			System.String linkFilePath = null;
			System.String href = "";
			
			
			try
			{
				
				javax.xml.xquery.XQItem item;
				// Looks the file up by bare name in this instance's cache before parsing.
				if (loadedXQDocs.containsKey(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath))))
				{
					item = (javax.xml.xquery.XQItem) loadedXQDocs.get(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)));
				}
				else
				{
					
						item = com.brarozo.xbrl.validator.datamodel.DiscoverFiles.getXQItem(filePath);
						loadedXQDocs.put(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)), item);
					
				}
				expr.bindItem(new javax.xml.@namespace.QName("docs"), item);
				
				javax.xml.xquery.XQResultSequence result = expr.executeQuery(com.brarozo.xbrl.validator.connection.XQuery.getSchemaRef());
				while (result.next())
				{
					net.sf.saxon.xqj.SaxonXQItem xitem = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
					if (xitem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo) xitem.getSaxonItem();
						net.sf.saxon.om.AxisIterator iter = node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (iter.moveNext())
						{
							net.sf.saxon.om.NodeInfo axisIter = (net.sf.saxon.om.NodeInfo) iter.current();
							if (axisIter.getDisplayName().Contains("href"))
							{
								// Each href attribute overwrites the last, so with several
								// schemaRefs only the last href is kept.
								href = axisIter.getStringValue();
							}
						}
						iter.close();
					}
				}
				java.util.ArrayList schemaList = new java.util.ArrayList();
				linkFilePath = DiscoverFiles.lookForFile(href, localDAO.getFILEPATH());
				// When the schema is missing, it is recorded in arrDocNotFound and "XSD" is left
				// unchanged.
				if (linkFilePath.Equals("NULL"))
				{
					localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(href));
					linkFilePath = href + " File Not Found";
				}
				else
				{
					linkFilePath = href;
					schemaList.add(linkFilePath);
					XqueryloadedDocs.put("XSD", schemaList);
				}
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(linkFilePath), errorDetail);
				// Here the error detail is the href, not the exception message.
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, href);
			}
		}

		/// <summary>
		/// Shared data loading is handed to the static reader in PrepareDataModel, not to the
		/// XQuery path in this class.
		/// </summary>
		public virtual void  loadSharedData()
		{
			PrepareDataModel.readSharedData();
		}
		
		private void  XqueryloadSharedData()
		{
			// The five fixed shared files, each resolved under APPPATH by readSharedData.
			System.String[] commonFile = new System.String[]{"langValueList.xml", "type.xml", "currencyCodes.xml", "StandardTaxonomies.xml", "edgartaxonomies.xml"};
            for (int i = 0; i < commonFile.Length; i++)
			{
				try
				{
					// Each file gets its own try, so one failure does not stop the rest from
					// loading.
					readSharedData(commonFile[i]);
				}
				catch (System.Exception)
				{
				}
			}
		}
		
		/// <summary>
		/// Same caching as readSharedData, but the caller chooses the category key the file name is
		/// recorded under.
		/// </summary>
		private void  readMCAData(System.String path, System.String groupId)
		{
			System.String filePath = com.brarozo.xbrl.validator.util.FileStructure.getFilePath(path, com.brarozo.xbrl.validator.dao.SharedDAO.getAPPPATH());

			try
			{
				if (com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().containsKey(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath))))
				{
					javax.xml.xquery.XQItem item = (javax.xml.xquery.XQItem) com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().get(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)));
				}
				else
				{
					
						javax.xml.xquery.XQItem item = com.brarozo.xbrl.validator.datamodel.DiscoverFiles.getXQItem(filePath);
						com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHashXquery().put(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)), item);
						loadedXQDocs.put(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)), item);
					
				}
				
				java.util.ArrayList filenames = new java.util.ArrayList();
				filenames.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(System.Convert.ToString(filePath)));
				if (XqueryloadedDocs.get(groupId) == null)
					XqueryloadedDocs.put(groupId, filenames);
				else
					((java.util.ArrayList) XqueryloadedDocs.get(groupId)).addAll(filenames);
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
			}
		}
		
		/// <summary>
		/// Prints every category and its entries, numbered from 1, and counts only entries without
		/// the " File Not Found" suffix. "XSD" with [a.xsd, b.xsd File Not Found] prints two lines
		/// and adds 1 to the total.
		/// </summary>
		private void  dispLoadedDocs()
		{
			int totaldocs = 0;
			for (java.util.Iterator iter = XqueryloadedDocs.keySet().iterator(); iter.hasNext(); )
			{
				System.String key = (System.String) iter.next();
				java.util.ArrayList o = (java.util.ArrayList) XqueryloadedDocs.get(key);
				System.Console.Out.WriteLine(key + "   Path");
				System.Console.Out.WriteLine("--------------------");
				for (int i = 0; i < o.size(); i++)
				{
					Console.WriteLine(i + 1 + "  " + (System.String) o.get(i));
					if (!((System.String) o.get(i)).Contains("File Not Found"))
						totaldocs++;
				}
                System.Console.WriteLine("--------------------");
			}
            System.Console.WriteLine("Total Docs : " + totaldocs);
        }

		/// <summary>
		/// Entry point. It builds a fresh LocalDAO for one file and returns it even when loading
		/// fails partway.
		/// </summary>
		public virtual com.brarozo.xbrl.validator.dao.LocalDAO  load(System.String fileName)
		{
			localDAO = new com.brarozo.xbrl.validator.dao.LocalDAO();
			// Sets FILEPATH to the folder of the input. Every later lookForFile call resolves
			// against it, so this must run first.
			setPath(fileName, localDAO);
			
			// Both buckets are created up front, so FRIS and FRTA errors for this file share one
			// entry each.
			localErrorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("FRIS", localDAO.getErrorDetail());
			localErrorDetailFRTA = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("FRTA", localDAO.getErrorDetail());
			// Only "/" is checked, so "/data/f/abc.xml" gives "abc.xml", while a path with only
			// backslashes keeps its full text.
			System.String fileNameEsc = fileName.Contains("/")?fileName.Substring(fileName.LastIndexOf("/") + 1):fileName;
			java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(fileNameEsc), localErrorDetail);
			java.util.TreeMap localFiles = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(fileNameEsc), localErrorDetailFRTA);
			// Parse problems are reported into the FRIS file entry passed here.
			javax.xml.xquery.XQItem xbrl_xml = com.brarozo.xbrl.xquery.XQueryFunctions.getXQItem(fileName, files);
			try
			{
				System.String root = com.brarozo.xbrl.validator.datamodel.DiscoverFiles.checkFileType(com.brarozo.xbrl.xquery.XQueryFunctions.getRoot(xbrl_xml));
				
				// Instance order: schemaRefs are read from the raw file, their schemas are loaded,
				// and the instance model is built. Linkbases, imports and includes follow, because
				// they walk the schema list filled here.
				if (root.Equals("instance"))
				{
					loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(fileName));
					java.util.List xl = getSchemaList(fileName);
					loadPreSchema(xl, fileName);
					localDAO.setInstanceDocument(prepareDataModel.prepareInstanceModel(xbrl_xml, fileName, localDAO));
					// Replaces the instance's schema references with the SchemaRef list read by
					// getSchemaList.
					localDAO.getInstanceDocument().setArrSchemaRef(xl);
					loadLinkbase();
					loadImport();
					loadInclude();
				}
				else if (root.Equals("xsd"))
				{
					// A schema input is parsed directly as the first schema document, then goes
					// through the same linkbase, import and include steps.
					loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(fileName));
					localDAO.getArrSchemaDocument().add(prepareDataModel.prepareSchemaModel(xbrl_xml, fileName, localDAO));
					loadLinkbase();
					loadImport();
					loadInclude();
				}
				else
				{
					// Any other root, such as a linkbase, is reported as frta_4.2.2 in the FRTA
					// bucket.
					System.Console.WriteLine("Please input either instance/schema file.");
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("frta_4.2.2", localFiles, "");
				}
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
			}
			// Cleared so the next load on this instance starts with no remembered names.
			loadedDocs.clear();
			return localDAO;
		}
		
		/// <summary>
		/// Loads the schemas named by the instance's schemaRefs and skips those already in the
		/// schema list.
		/// </summary>
		private void  loadSchema()
		{
			try
			{
				java.util.List linkList = localDAO.getInstanceDocument().getArrSchemaRef();
				for (int count = 0; count < linkList.size(); count++)
				{
					System.String href = ((com.brarozo.xbrl.validator.dao.SchemaRef) linkList.get(count)).getHref();
					System.String linkFilePath = DiscoverFiles.lookForFile(href, localDAO.getFILEPATH());
					
					if (!linkFilePath.Equals("NULL"))
					{
						com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument = new com.brarozo.xbrl.validator.dao.SchemaDocument();
						// The file name comes from the last backslash, then the last "/", so
						// "C:\tax\a.xsd" and "/tax/a.xsd" both give "a.xsd".
						if (linkFilePath.Contains("\\"))
						{
							// Windows
							schemaDocument.setFileName(linkFilePath.Substring(linkFilePath.LastIndexOf("\\") + 1));
						}
						else if (linkFilePath.Contains("/"))
						{
							// Unix / Linux
							schemaDocument.setFileName(linkFilePath.Substring(linkFilePath.LastIndexOf("/") + 1));
						}
						else
						{
							// Unkown - just add full string.
							schemaDocument.setFileName(linkFilePath);
						}
						// The probe carries only a file name, so this check depends on how
						// SchemaDocument compares its instances.
						if (!localDAO.getArrSchemaDocument().contains((Object) schemaDocument))
						{
							loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(linkFilePath));
							localDAO.getArrSchemaDocument().add(prepareDataModel.prepareSchemaModel(linkFilePath, localDAO));
						}
					}
					else
					{
						// Not-found schemas are recorded by the bare name of their href.
						localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(href));
					}
				}
			}
			catch (System.Exception)
			{
				// Any failure is reported as invalid_file under XBRL against the instance's file
				// name.
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(localDAO.getInstanceDocument().getFileName()), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, localDAO.getInstanceDocument().getFileName());
			}
		}
		
		/// <summary>
		/// Walks the schema list while loadImportSchema adds to it. size() is read on each pass, so
		/// schemas added during the walk are visited too.
		/// </summary>
		private void  loadImport()
		{
			for (int count = 0; count < localDAO.getArrSchemaDocument().size(); count++)
			{
				com.brarozo.xbrl.validator.dao.SchemaDocument schema = (com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(count);
				loadImportSchema(schema.getArrImport());
				loadImportLinkbase(schema.getArrlinkBaseRef());
			}
		}
		
		/// <summary>
		/// Same walk for includes. It calls the linkbase loader again, but the loadedDocs check
		/// stops linkbases loaded earlier from loading twice.
		/// </summary>
		private void  loadInclude()
		{
			for (int count = 0; count < localDAO.getArrSchemaDocument().size(); count++)
			{
				com.brarozo.xbrl.validator.dao.SchemaDocument schema = (com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(count);
				loadIncludeSchema(schema.getIncludeElementList());
				loadImportLinkbase(schema.getArrlinkBaseRef());
			}
		}
		
		/// <summary>
		/// Searches for the bare file name under path and returns the "NULL" string when nothing is
		/// found. An http href that is not local is downloaded into APPPATH: an href ending in
		/// x.xsd gives APPPATH + "/x.xsd", with backslashes turned into slashes.
		/// </summary>
		private static System.String  lookForFile(System.String filename, System.String path)
		{
            System.String fname = com.brarozo.xbrl.validator.util.FileStructure.getFilePath(com.brarozo.xbrl.validator.util.FileStructure.getFileName(filename), path);
			
			if (fname.Equals("NULL"))
			{
				if (filename.Contains("http"))
				{
                    com.brarozo.xbrl.validator.util.FileDownload.download(filename, com.brarozo.xbrl.validator.dao.SharedDAO.getAPPPATH() + java.io.File.separator);
					// The returned path is built from APPPATH and the bare name, not from a second
					// search.
					fname = (com.brarozo.xbrl.validator.dao.SharedDAO.getAPPPATH() + java.io.File.separator).Replace('\\', '/') + com.brarozo.xbrl.validator.util.FileStructure.getFileName(filename);
				}
			}            
            return fname;
		}
		
		/// <summary>
		/// Keeps everything up to and including the last separator, so "/data/f/abc.xml" gives
		/// "/data/f/". Backslash is tried first. With no separator, only a message is printed and
		/// FILEPATH stays as LocalDAO created it.
		/// </summary>
		private static void  setPath(System.String filePath, com.brarozo.xbrl.validator.dao.LocalDAO dao)
		{
			if (filePath.Contains("\\"))
			{
				dao.setFILEPATH(filePath.Substring(0, filePath.LastIndexOf("\\") + 1));
			}
			else if (filePath.Contains("/"))
			{
				dao.setFILEPATH(filePath.Substring(0, filePath.LastIndexOf("/") + 1));
			}
			else
			{
				System.Console.Out.WriteLine("Please specify absolute path of XBRL document.");
			}
		}
		
		/// <summary>
		/// Only the xbrl test matches any prefix, so "xbrli:xbrl" is an instance. A schema must be
		/// named exactly "xsd:schema", "xs:schema" or "schema", and every other root, such as
		/// "link:linkbase", is "link".
		/// </summary>
		public static System.String  checkFileType(System.String root)
		{
			System.String fileType;
			
			if (root.EndsWith(":xbrl") || root.Equals("xbrl"))
			{
				fileType = "instance";
			}
			else if (root.Equals("xsd:schema") || root.Equals("xs:schema") || root.Equals("schema"))
			{
				fileType = "xsd";
			}
			else
			{
				fileType = "link";
			}
			return fileType;
		}
		
		/// <summary>
		/// Parses the file again and returns one SchemaRef per schemaRef element, prefixed or not,
		/// with role, type, href and line number.
		/// </summary>
		public virtual java.util.List  getSchemaList(System.String fileName)
		{
			java.util.ArrayList arrSchemaRef = new java.util.ArrayList();
			try
			{
				javax.xml.xquery.XQItem item = com.brarozo.xbrl.validator.datamodel.DiscoverFiles.getXQItem(fileName);
				javax.xml.xquery.XQStaticContext staticContext = com.brarozo.xbrl.validator.connection.XQueryConnection.getConnection().getStaticContext();
				// Set on the shared connection before the expression below is created, so that
				// expression and any created later on the connection use this default element
				// namespace.
				staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/instance");
				com.brarozo.xbrl.validator.connection.XQueryConnection.getConnection().setStaticContext(staticContext);
				// Replaces the shared expr field, so the other XQuery methods use this new
				// expression after the call.
				expr = (net.sf.saxon.xqj.SaxonXQExpression) con.createExpression();
				expr.bindItem(javax.xml.xquery.XQConstants.CONTEXT_ITEM, item);
				javax.xml.xquery.XQResultSequence result = expr.executeQuery("let $x := /xbrli:xbrl/link:schemaRef | /xbrli:xbrl/schemaRef return $x");
				while (result.next())
				{
					com.brarozo.xbrl.validator.dao.SchemaRef schemaRef = new com.brarozo.xbrl.validator.dao.SchemaRef();
					net.sf.saxon.xqj.SaxonXQItem xitem = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
					if (xitem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo) xitem.getSaxonItem();
						net.sf.saxon.om.AxisIterator childEnum = node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
						while (childEnum.moveNext())
						{
							net.sf.saxon.om.NodeInfo attribute = (net.sf.saxon.om.NodeInfo) childEnum.current();
							
							// Attribute names are matched by substring in the order role, type,
							// href. An "xlink:arcrole" attribute would land in the role branch.
							if (attribute.getDisplayName().Contains("role"))
							{
								schemaRef.setRoleAttrName(attribute.getDisplayName());
								schemaRef.setRoleValue(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("type"))
							{
								schemaRef.setType(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("href"))
							{
								schemaRef.setHref(attribute.getStringValue());
							}
						}
						childEnum.close();
						schemaRef.setLinenumber(node.getLineNumber());
					}
					// A SchemaRef is added for every result, even one that is not a node, in which
					// case its fields stay at their defaults.
					arrSchemaRef.add(schemaRef);
				}
				result.close();
			}
			catch (javax.xml.xquery.XQException ex)
			{
				ex.printStackTrace();
			}
            return arrSchemaRef;
        }
		
		/// <summary>
		/// Loads the schemas named in refs, reporting errors against payload, the input file name.
		/// </summary>
		private void  loadPreSchema(java.util.List refs, System.String payload)
		{
			java.util.HashMap localError = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
			java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(payload), localError);
			try
			{
				for (int count = 0; count < refs.size(); count++)
				{
					System.String href = ((com.brarozo.xbrl.validator.dao.SchemaRef) refs.get(count)).getHref();
					
					// With USGAAP checks on, a remote href missing from the shared href list gets
					// error 60309 and is not loaded. Local hrefs and listed remote ones are
					// resolved and loaded.
					if (href.Contains("http") && !com.brarozo.xbrl.validator.dao.SharedDAO.getHrefList().contains(href) && localDAO.isCHKUSGAAP())
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60309", files, href);
					}
					else
					{
						System.String linkFilePath = DiscoverFiles.lookForFile(href, localDAO.getFILEPATH());
						if (!linkFilePath.Equals("NULL"))
						{
							com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument = new com.brarozo.xbrl.validator.dao.SchemaDocument();
							if (linkFilePath.Contains("\\"))
							{
								// Windows
								schemaDocument.setFileName(linkFilePath.Substring(linkFilePath.LastIndexOf("\\") + 1));
							}
                            else if (linkFilePath.Contains("/"))
							{
								// Unix / Linux
								schemaDocument.setFileName(linkFilePath.Substring(linkFilePath.LastIndexOf("/") + 1));
							}
							else
							{
								// Unkown - just add full string.
								schemaDocument.setFileName(linkFilePath);
							}
							// A schema already in the list, judged by file name, is not parsed
							// again.
							if (!localDAO.getArrSchemaDocument().contains((Object) schemaDocument))
							{
								loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(linkFilePath));
								localDAO.getArrSchemaDocument().add(prepareDataModel.prepareSchemaModel(linkFilePath, localDAO));
							}
						}
						else
						{
							localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(href));
						}
					}
				}
			}
			catch (System.Exception)
			{
				// A failure stops the remaining refs and is reported as invalid_file under XBRL
				// against payload.
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
				java.util.TreeMap files2 = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(payload), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files2, payload);
			}
		}
		
		/// <summary>
		/// Collects the instance's found linkbase paths first, then loads every schema's linkbases,
		/// then loads the instance's ones. A single probe LinkbaseDocument is reused for the
		/// contains checks.
		/// </summary>
		private void  loadLinkbase()
		{
			java.util.ArrayList instanceLinkbases = new java.util.ArrayList();
			System.String href = null;
			com.brarozo.xbrl.validator.dao.LinkbaseDocument linkbaseDocument = new com.brarozo.xbrl.validator.dao.LinkbaseDocument();
			
			try
			{
				// There is no instance document when load was given a schema, so only schema
				// linkbases are handled then.
				if (localDAO.getInstanceDocument() != null)
				{
					for (int count = 0; count < localDAO.getInstanceDocument().getArrLinkBaseRef().size(); count++)
					{
						href = ((com.brarozo.xbrl.validator.dao.LinkBaseRef) localDAO.getInstanceDocument().getArrLinkBaseRef().get(count)).getHref();
						href = DiscoverFiles.lookForFile(href, localDAO.getFILEPATH());
						if (!href.Equals("NULL"))
						{
							instanceLinkbases.add(href);
						}
						else
						{
							// Unlike the import loaders, this records the raw href, not its bare
							// file name.
							localDAO.getArrDocNotFound().add(((com.brarozo.xbrl.validator.dao.LinkBaseRef) localDAO.getInstanceDocument().getArrLinkBaseRef().get(count)).getHref());
						}
					}
				}
				for (int count = 0; count < localDAO.getArrSchemaDocument().size(); count++)
				{
					com.brarozo.xbrl.validator.dao.SchemaDocument schema = (com.brarozo.xbrl.validator.dao.SchemaDocument) localDAO.getArrSchemaDocument().get(count);
					for (int index = 0; index < schema.getArrlinkBaseRef().size(); index++)
					{
						href = ((com.brarozo.xbrl.validator.dao.LinkBaseRef) schema.getArrlinkBaseRef().get(index)).getHref();
						href = DiscoverFiles.lookForFile(href, localDAO.getFILEPATH());
						if (!href.Equals("NULL"))
						{
							loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(href));
							// The probe's name is cut at the last "/" only.
							linkbaseDocument.setFileName(href.Substring(href.LastIndexOf("/") + 1));
							if (!localDAO.getArrLinkbaseDocument().contains(linkbaseDocument))
							{
								com.brarozo.xbrl.validator.dao.LinkbaseDocument preparedLinkbase = prepareDataModel.prepareLinkbaseModel(href, localDAO);
								// Each linkbase gets the flag of the schema that referenced it.
								preparedLinkbase.setFlag(schema.isFlag());
								localDAO.getArrLinkbaseDocument().add(preparedLinkbase);
							}
						}
						else
						{
							localDAO.getArrDocNotFound().add(((com.brarozo.xbrl.validator.dao.LinkBaseRef) schema.getArrlinkBaseRef().get(index)).getHref());
						}
					}
				}
				for (int count = 0; count < instanceLinkbases.size(); count++)
				{
					href = (System.String) instanceLinkbases.get(count);
					loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(href));
					if (!localDAO.getArrLinkbaseDocument().contains(linkbaseDocument))
					{
						com.brarozo.xbrl.validator.dao.LinkbaseDocument preparedLinkbase = prepareDataModel.prepareLinkbaseModel(href, localDAO);
						localDAO.getArrLinkbaseDocument().add(preparedLinkbase);
					}
				}
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
				// Errors are reported as invalid_file under XBRL against the href last handled.
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(href), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, System.Convert.ToString(e.getMessage()));
			}
		}
		
		/// <summary>
		/// Loads imported schemas recursively by bare file name, skipping names already loaded or
		/// known missing. Names are added to loadedDocs before each recursive call, so schemas that
		/// import each other end the recursion.
		/// </summary>
		private void  loadImportSchema(java.util.List arrImport)
		{
			System.String xlinkHref = null;
			
			try
			{
				for (int count = 0; count < arrImport.size(); count++)
				{
					// Imports whose text form is empty are skipped.
					if (!((com.brarozo.xbrl.validator.dao.Import) arrImport.get(count)).ToString().Equals(""))
					{
						xlinkHref = com.brarozo.xbrl.validator.util.FileStructure.getFileName(((com.brarozo.xbrl.validator.dao.Import) arrImport.get(count)).ToString());
						if (!loadedDocs.contains(xlinkHref) && !localDAO.getArrDocNotFound().contains(xlinkHref))
						{
							com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument;
							// A document found in the process-wide hash is added as the same
							// object, without parsing, and its own imports are followed.
							if (com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHash().containsKey(xlinkHref))
							{
								schemaDocument = ((com.brarozo.xbrl.validator.dao.SchemaDocument) com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHash().get(xlinkHref));
								localDAO.getArrSchemaDocument().add(schemaDocument);
								loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
								loadImportSchema(schemaDocument.getArrImport());
							}
							else
							{
								
								System.String linkFilePath = DiscoverFiles.lookForFile(xlinkHref, localDAO.getFILEPATH());
								if (!linkFilePath.Equals("NULL"))
								{
									schemaDocument = new com.brarozo.xbrl.validator.dao.SchemaDocument();
									if (xlinkHref.Contains("\\"))
									{
										// Windows
										schemaDocument.setFileName(xlinkHref.Substring(xlinkHref.LastIndexOf("\\") + 1));
									}
									else if (xlinkHref.Contains("/"))
									{
										// Unix / Linux
										schemaDocument.setFileName(xlinkHref.Substring(xlinkHref.LastIndexOf("/") + 1));
									}
									else
									{
										// Unkown - just add full string.
										schemaDocument.setFileName(xlinkHref);
									}
									// The file-name probe keeps a schema that is already listed
									// from being parsed again.
									if (!localDAO.getArrSchemaDocument().contains((Object) schemaDocument))
									{
										schemaDocument = prepareDataModel.prepareSchemaModel(linkFilePath, localDAO);
										localDAO.getArrSchemaDocument().add(schemaDocument);
										loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
										loadImportSchema(schemaDocument.getArrImport());
									}
								}
								else
								{
									// Recording the missing name here makes later visits skip it
									// through the check above.
									localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
								}
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(xlinkHref), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, System.Convert.ToString(e.getMessage()));
			}
		}
		
		/// <summary>
		/// Loads each referenced linkbase once by bare file name, taking it from the process-wide
		/// hash when present. Unlike the schema loaders, it does not recurse.
		/// </summary>
		private void  loadImportLinkbase(java.util.List arrLinkBaseRef)
		{
			System.String xlinkHref = null;
			
			try
			{
				for (int count = 0; count < arrLinkBaseRef.size(); count++)
				{
					xlinkHref = com.brarozo.xbrl.validator.util.FileStructure.getFileName(((com.brarozo.xbrl.validator.dao.LinkBaseRef) arrLinkBaseRef.get(count)).ToString());
					if (!loadedDocs.contains(xlinkHref) && !localDAO.getArrDocNotFound().contains(xlinkHref))
					{
						com.brarozo.xbrl.validator.dao.LinkbaseDocument linkbaseDocument;
						if (com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHash().containsKey(xlinkHref))
						{
							linkbaseDocument = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument) com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHash().get(xlinkHref));
							localDAO.getArrLinkbaseDocument().add(linkbaseDocument);
							loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
						}
						else
						{
							
							System.String linkFilePath = DiscoverFiles.lookForFile(xlinkHref, localDAO.getFILEPATH());
							if (!linkFilePath.Equals("NULL"))
							{
								linkbaseDocument = prepareDataModel.prepareLinkbaseModel(linkFilePath, localDAO);
								localDAO.getArrLinkbaseDocument().add(linkbaseDocument);
								loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
							}
							else
							{
								localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(xlinkHref), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, System.Convert.ToString(e.getMessage()));
			}
		}
		
		/// <summary>
		/// Same recursion as loadImportSchema, but for include entries. The empty test uses the
		/// text form, while the name is taken from getSchemaLocation.
		/// </summary>
		private void  loadIncludeSchema(java.util.List arrInclude)
		{
			System.String xlinkHref = null;
			
			try
			{
				for (int count = 0; count < arrInclude.size(); count++)
				{
					if (!((com.brarozo.xbrl.validator.dao.Include) arrInclude.get(count)).ToString().Equals(""))
					{
						xlinkHref = com.brarozo.xbrl.validator.util.FileStructure.getFileName(((com.brarozo.xbrl.validator.dao.Include) arrInclude.get(count)).getSchemaLocation());
						
						if (!loadedDocs.contains(xlinkHref) && !localDAO.getArrDocNotFound().contains(xlinkHref))
						{
							com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument;
							if (com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHash().containsKey(xlinkHref))
							{
								schemaDocument = ((com.brarozo.xbrl.validator.dao.SchemaDocument) com.brarozo.xbrl.validator.dao.SharedDAO.getSharedHash().get(xlinkHref));
								localDAO.getArrSchemaDocument().add(schemaDocument);
								loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
								// Included schemas from the shared hash have their own includes
								// followed as well.
								loadIncludeSchema(schemaDocument.getIncludeElementList());
							}
							else
							{
								
								System.String linkFilePath = DiscoverFiles.lookForFile(xlinkHref, localDAO.getFILEPATH());
								if (!linkFilePath.Equals("NULL"))
								{
									schemaDocument = new com.brarozo.xbrl.validator.dao.SchemaDocument();
									if (xlinkHref.Contains("\\"))
									{
										// Windows
										schemaDocument.setFileName(xlinkHref.Substring(xlinkHref.LastIndexOf("\\") + 1));
									}
									else if (xlinkHref.Contains("/"))
									{
										// Unix / Linux
										schemaDocument.setFileName(xlinkHref.Substring(xlinkHref.LastIndexOf("/") + 1));
									}
									else
									{
										// Unkown - just add full string.
										schemaDocument.setFileName(xlinkHref);
									}
									if (!localDAO.getArrSchemaDocument().contains((Object) schemaDocument))
									{
										schemaDocument = prepareDataModel.prepareSchemaModel(linkFilePath, localDAO);
										localDAO.getArrSchemaDocument().add(schemaDocument);
										loadedDocs.add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
										loadIncludeSchema(schemaDocument.getIncludeElementList());
									}
								}
								else
								{
									localDAO.getArrDocNotFound().add(com.brarozo.xbrl.validator.util.FileStructure.getFileName(xlinkHref));
								}
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				((System.Exception) e).printStackTrace();
				java.util.HashMap errorDetail = com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
				java.util.TreeMap files = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(xlinkHref), errorDetail);
				com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", files, System.Convert.ToString(e.getMessage()));
			}
		}
	}
}
