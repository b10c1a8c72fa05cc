/*
 * Builds the per-document model for a validation run: load chooses instance or schema handling by
 * the root element, then pulls in referenced schemas, linkbases and, recursively, imports into a
 * fresh LocalDAO. Every referenced file is resolved through lookForFile, which can fetch a remote
 * file into the app folder. loadedDocs and the not-found list keep a document from being loaded
 * twice within one run. A failure is printed and recorded as an invalid_file error instead of
 * being thrown, so load always returns its LocalDAO.
 */
using IKVM.Attributes;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.process;
using com.brarozo.xbrl.validator.util;
using com.brarozo.xbrl.xquery;


namespace com.brarozo.xbrl.validator.datamodel
{
	public class DiscoverFiles : global::java.lang.Object
	{
		/// <summary>
		/// Resolves the file name against path, downloading it if needed, and parses it as a
		/// linkbase into localDAO.
		/// </summary>
		public static LinkbaseDocument readLinkbaseFile(string fileName, string path, LocalDAO localDAO)
		{
			LinkBaseModel linkBaseModel = new LinkBaseModel();
			return linkBaseModel.loadDocument(DiscoverFiles.lookForFile(fileName, path), localDAO);
		}

		[Throws(new string[] { "javax.xml.xquery.XQException" })]
		public static SchemaDocument readSchemaFile(string fileName, string path, LocalDAO localDAO)
		{
			SchemaModel schemaModel = new SchemaModel();
			return schemaModel.loadDocument(DiscoverFiles.lookForFile(fileName, path), localDAO);
		}

		/// <summary>
		/// Keeps everything up to and including the last separator as FILEPATH, e.g. "C:\dir\a.xml"
		/// gives "C:\dir\" and "/x/y/a.xml" gives "/x/y/". Backslash is tested first. With no
		/// separator only a message is printed and FILEPATH keeps its old value.
		/// </summary>
		public static void setPath(string args, LocalDAO localDAO)
		{
			if (args.Contains("\\"))
			{
				localDAO.setFILEPATH(args.Substring(0, args.LastIndexOf('\\') + 1));
				return;
			}
			if (args.Contains("/"))
			{
				localDAO.setFILEPATH(args.Substring(0, args.LastIndexOf('/') + 1));
				return;
			}
			java.lang.System.@out.println("Please specify absolute path of XBRL document.");
		}

		[Throws(new string[] { "javax.xml.parsers.ParserConfigurationException", "org.xml.sax.SAXException", "java.io.IOException" })]
		public static string checkFileType(string root)
		{
			// The result depends only on the root element name, prefixed or not; any other root,
			// including a linkbase root or an unknown one, falls through to "link".
			if (root.Equals("xbrli:xbrl") || root.Equals("xbrl"))
			{
				return "instance";
			}
			if (root.Equals("xsd:schema") || root.Equals("xs:schema") || root.Equals("schema"))
			{
				return "xsd";
			}
			return "link";
		}

		/// <summary>
		/// Each load replaces this with a new LocalDAO, so results from one load never carry into
		/// the next.
		/// </summary>
		private LocalDAO localDAO;
		[Signature("Ljava/util/Set<Ljava/lang/String;>;")]
		private java.util.Set loadedDocs;
		private PrepareDataModel prepareDataModel;

		/// <summary>
		/// Maps a .NET exception to its Java form. A null result means it has none, and the catch
		/// blocks then rethrow the original.
		/// </summary>
		private static java.lang.Exception toJavaException(System.Exception ex)
		{
			return ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
		}

		/// <summary>
		/// Must run after the instance document is set, because it reads that document's schemaRefs
		/// with no null check. The "NULL" string from lookForFile means not found, and the href's
		/// file name is then recorded as missing.
		/// </summary>
		private void loadSchema()
		{
			string schemaPath = null;
			string schemaRefHref = null;
			try
			{
				java.util.List arrSchemaRef = this.localDAO.getInstanceDocument().getArrSchemaRef();
				for (int i = 0; i < arrSchemaRef.size(); i++)
				{
					schemaRefHref = ((SchemaRef)arrSchemaRef.get(i)).getHref();
					schemaPath = DiscoverFiles.lookForFile(schemaRefHref, this.localDAO.getFILEPATH());
					if (!schemaPath.Equals("NULL"))
					{
						this.loadedDocs.add(FileStructure.getFileName(schemaPath));
						// the instance model has already loaded the schemas it refers to
						if (!this.localDAO.getArrSchemaDocument().contains(new SchemaDocument(FileStructure.getFileName(schemaPath))))
						this.localDAO.getArrSchemaDocument().add(this.prepareDataModel.prepareSchemaModel(schemaPath, this.localDAO));
					}
					else
					{
						this.localDAO.getArrDocNotFound().add(FileStructure.getFileName(schemaRefHref));
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = DiscoverFiles.toJavaException(ex);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
				java.util.HashMap usgaapErrors = ErrorModel.addErrorType("USGAAP", this.localDAO.getErrorDetail());
				java.util.HashMap fileErrors = ErrorModel.addFile(schemaPath, usgaapErrors);
				ErrorModel.addErrorCode("invalid_file", fileErrors, schemaRefHref);
			}
		}

		/// <summary>
		/// Collects the resolved linkbase paths first, from the instance (if any) and then from
		/// every schema already in localDAO, and parses them only afterwards. It therefore depends
		/// on loadSchema having run, and a parse failure leaves the remaining paths unloaded.
		/// </summary>
		private void loadLinkbase()
		{
			java.util.ArrayList linkbasePaths = new java.util.ArrayList();
			string text = null;
			try
			{
				if (this.localDAO.getInstanceDocument() != null)
				{
					for (int i = 0; i < this.localDAO.getInstanceDocument().getArrLinkBaseRef().size(); i++)
					{
						text = ((LinkBaseRef)this.localDAO.getInstanceDocument().getArrLinkBaseRef().get(i)).getHref();
						text = DiscoverFiles.lookForFile(text, this.localDAO.getFILEPATH());
						if (!text.Equals("NULL"))
						{
							linkbasePaths.add(text);
						}
						else
						{
							this.localDAO.getArrDocNotFound().add(((LinkBaseRef)this.localDAO.getInstanceDocument().getArrLinkBaseRef().get(i)).getHref());
						}
					}
				}
				for (int j = 0; j < this.localDAO.getArrSchemaDocument().size(); j++)
				{
					SchemaDocument schemaDocument = (SchemaDocument)this.localDAO.getArrSchemaDocument().get(j);
					for (int k = 0; k < schemaDocument.getArrlinkBaseRef().size(); k++)
					{
						text = ((LinkBaseRef)schemaDocument.getArrlinkBaseRef().get(k)).getHref();
						text = DiscoverFiles.lookForFile(text, this.localDAO.getFILEPATH());
						if (!text.Equals("NULL"))
						{
							linkbasePaths.add(text);
						}
						else
						{
							this.localDAO.getArrDocNotFound().add(((LinkBaseRef)schemaDocument.getArrlinkBaseRef().get(k)).getHref());
						}
					}
				}
				for (int l = 0; l < linkbasePaths.size(); l++)
				{
					text = (string)linkbasePaths.get(l);
					this.loadedDocs.add(FileStructure.getFileName(text));
					LinkbaseDocument linkbaseDocument = this.prepareDataModel.prepareLinkbaseModel(text, this.localDAO);
					this.localDAO.getArrLinkbaseDocument().add(linkbaseDocument);
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = DiscoverFiles.toJavaException(ex);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
				java.util.HashMap usgaapErrors = ErrorModel.addErrorType("USGAAP", this.localDAO.getErrorDetail());
				java.util.HashMap fileErrors = ErrorModel.addFile(text, usgaapErrors);
				ErrorModel.addErrorCode("invalid_file", fileErrors, exception.getMessage());
			}
		}

		/// <summary>
		/// Looks for the file name locally first. When that fails and the name contains "http", it
		/// downloads the file into the app folder and returns that folder, with forward slashes,
		/// plus the file name. This happens whether or not the download produced a file, so the
		/// "NULL" sentinel is returned only for non-http names.
		/// </summary>
		public static string lookForFile(string fileName, string path)
		{
			string filePath = FileStructure.getFilePath(FileStructure.getFileName(fileName), path);
			if (filePath.Equals("NULL") && fileName.Contains("http"))
			{
				FileDownload.download(fileName, SharedDAO.getAPPPATH() + java.io.File.separator);
				filePath = (SharedDAO.getAPPPATH() + java.io.File.separator).Replace('\\', '/') + FileStructure.getFileName(fileName);
			}
			return filePath;
		}

		/// <summary>
		/// The schema count is read again on every pass, so schemas that loadImportSchema appends
		/// during the loop are visited too, and their linkbase refs get loaded.
		/// </summary>
		private void loadImport()
		{
			for (int i = 0; i < this.localDAO.getArrSchemaDocument().size(); i++)
			{
				SchemaDocument schemaDocument = (SchemaDocument)this.localDAO.getArrSchemaDocument().get(i);
				this.loadImportSchema(schemaDocument.getArrImport());
				this.loadImportLinkbase(schemaDocument.getArrlinkBaseRef());
			}
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Import;>;)V")]
		private void loadImportSchema(java.util.List arrImport)
		{
			string importFileName = null;
			try
			{
				for (int i = 0; i < arrImport.size(); i++)
				{
					// Imports whose string form is empty are skipped.
					if (!((Import)arrImport.get(i)).toString().Equals(""))
					{
						importFileName = FileStructure.getFileName(((Import)arrImport.get(i)).toString());
						// Names already loaded or already known to be missing are never retried,
						// and this is what ends the recursion on circular imports.
						if (!this.loadedDocs.contains(importFileName) && !this.localDAO.getArrDocNotFound().contains(importFileName))
						{
							// A document found in the shared cache is reused without parsing, but
							// its own imports are still walked.
							if (SharedDAO.getSharedHash().containsKey(importFileName))
							{
								SchemaDocument schemaDocument = (SchemaDocument)SharedDAO.getSharedHash().get(importFileName);
								this.localDAO.getArrSchemaDocument().add(schemaDocument);
								this.loadedDocs.add(FileStructure.getFileName(importFileName));
								this.loadImportSchema(schemaDocument.getArrImport());
							}
							else
							{
								string schemaPath = DiscoverFiles.lookForFile(importFileName, this.localDAO.getFILEPATH());
								if (!schemaPath.Equals("NULL"))
								{
									SchemaDocument schemaDocument = this.prepareDataModel.prepareSchemaModel(schemaPath, this.localDAO);
									this.localDAO.getArrSchemaDocument().add(schemaDocument);
									this.loadedDocs.add(FileStructure.getFileName(importFileName));
									this.loadImportSchema(schemaDocument.getArrImport());
								}
								else
								{
									this.localDAO.getArrDocNotFound().add(FileStructure.getFileName(importFileName));
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = DiscoverFiles.toJavaException(ex);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
				java.util.HashMap usgaapErrors = ErrorModel.addErrorType("USGAAP", this.localDAO.getErrorDetail());
				java.util.HashMap fileErrors = ErrorModel.addFile(importFileName, usgaapErrors);
				ErrorModel.addErrorCode("invalid_file", fileErrors, exception.getMessage());
			}
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkBaseRef;>;)V")]
		private void loadImportLinkbase(java.util.List arrImport)
		{
			string linkbaseFileName = null;
			try
			{
				for (int i = 0; i < arrImport.size(); i++)
				{
					linkbaseFileName = FileStructure.getFileName(((LinkBaseRef)arrImport.get(i)).toString());
					// Unlike schema imports, linkbases are not followed any further, because a
					// linkbase brings in no documents here.
					if (!this.loadedDocs.contains(linkbaseFileName) && !this.localDAO.getArrDocNotFound().contains(linkbaseFileName))
					{
						if (SharedDAO.getSharedHash().containsKey(linkbaseFileName))
						{
							LinkbaseDocument linkbaseDocument = (LinkbaseDocument)SharedDAO.getSharedHash().get(linkbaseFileName);
							this.localDAO.getArrLinkbaseDocument().add(linkbaseDocument);
							this.loadedDocs.add(FileStructure.getFileName(linkbaseFileName));
						}
						else
						{
							string linkbasePath = DiscoverFiles.lookForFile(linkbaseFileName, this.localDAO.getFILEPATH());
							if (!linkbasePath.Equals("NULL"))
							{
								LinkbaseDocument linkbaseDocument = this.prepareDataModel.prepareLinkbaseModel(linkbasePath, this.localDAO);
								this.localDAO.getArrLinkbaseDocument().add(linkbaseDocument);
								this.loadedDocs.add(FileStructure.getFileName(linkbaseFileName));
							}
							else
							{
								this.localDAO.getArrDocNotFound().add(FileStructure.getFileName(linkbaseFileName));
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = DiscoverFiles.toJavaException(ex);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
				java.util.HashMap usgaapErrors = ErrorModel.addErrorType("USGAAP", this.localDAO.getErrorDetail());
				java.util.HashMap fileErrors = ErrorModel.addFile(linkbaseFileName, usgaapErrors);
				ErrorModel.addErrorCode("invalid_file", fileErrors, exception.getMessage());
			}
		}

		public DiscoverFiles()
		{
			localDAO = null;
			loadedDocs = new java.util.HashSet();
			prepareDataModel = new PrepareDataModel();
		}

		/// <summary>
		/// Fills the shared cache that the import walks check before they parse any file.
		/// </summary>
		public virtual void loadSharedData() => PrepareDataModel.readSharedData();

		/// <summary>
		/// The file must be readable by XQueryFunctions.getXQItem. That call sits outside the try,
		/// so its errors propagate to the caller rather than being recorded. The order schemas,
		/// linkbases, imports matters, because each step reads what the previous one added to
		/// localDAO.
		/// </summary>
		public virtual LocalDAO load(string fileName)
		{
			localDAO = new LocalDAO();
			DiscoverFiles.setPath(fileName, localDAO);
			javax.xml.xquery.XQItem xqItemType = XQueryFunctions.getXQItem(fileName);
			try
			{
				string fileType = DiscoverFiles.checkFileType(XQueryFunctions.getRoot(xqItemType));
				if (fileType.Equals("instance"))
				{
					loadedDocs.add(FileStructure.getFileName(fileName));
					localDAO.setInstanceDocument(prepareDataModel.prepareInstanceModel(xqItemType, fileName, localDAO));
					loadSchema();
					loadLinkbase();
					loadImport();
				}
				else if (fileType.Equals("xsd"))
				{
					loadedDocs.add(FileStructure.getFileName(fileName));
					// For a schema root there is no instance, so loadSchema is skipped and
					// loadLinkbase starts from this schema.
					localDAO.getArrSchemaDocument().add(prepareDataModel.prepareSchemaModel(xqItemType, fileName, localDAO));
					loadLinkbase();
					loadImport();
				}
				else
				{
					java.lang.System.@out.println("Please input either instance/schema file.");
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = DiscoverFiles.toJavaException(ex);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
				java.util.HashMap hashMap = ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
				java.util.HashMap hashMap2 = ErrorModel.addFile(fileName, hashMap);
				string message = exception.getMessage();
				// Angle brackets are removed from the message, so "bad <tag>" becomes "bad tag"
				// before it is stored.
				if (message != null && (message.Contains("<") || message.Contains(">")))
				{
					message = exception.getMessage().Replace("<", "");
					if (message.Contains(">"))
					{
						message = message.Replace(">", "");
					}
				}
				else
				{
					message = exception.getMessage();
				}
				ErrorModel.addErrorCode("invalid_file", hashMap2, message);
			}
			// Clearing here lets the same DiscoverFiles instance run another load without skipping
			// files seen earlier.
			loadedDocs.clear();
			return localDAO;
		}

		[Throws(new string[] { "java.io.IOException" })]
		public static void main(string[] args)
		{
			DiscoverFiles discoverFiles = new DiscoverFiles();
			SharedDAO.setAPPPATH("D:/XBRL/Testing/conf");
			Validator.getMemory();
			java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
			discoverFiles.loadSharedData();
			discoverFiles.load("D:/Sample/sample-20090930.xml");
			Validator.getMemory();
			java.lang.System.@out.println("\n==========  " + java.lang.System.currentTimeMillis() / 1000L + "  ==========\n");
			discoverFiles.load("D:/Example/example-20081231.xml");
			java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
			Validator.getMemory();
		}
	}
}
