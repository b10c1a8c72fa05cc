using IKVM.Attributes;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.process;
using com.brarozo.xbrl.validator.util;
using com.brarozo.xbrl.xquery;


namespace com.brarozo.xbrl.validator.datamodel
{
	public class DiscoverFiles : global::java.lang.Object
	{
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

		private LocalDAO localDAO;
		[Signature("Ljava/util/Set<Ljava/lang/String;>;")]
		private java.util.Set loadedDocs;
		private PrepareDataModel prepareDataModel;

		private static java.lang.Exception toJavaException(System.Exception ex)
		{
			return ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
		}

		private void loadSchema()
		{
			string text = null;
			string text2 = null;
			try
			{
				java.util.List arrSchemaRef = this.localDAO.getInstanceDocument().getArrSchemaRef();
				for (int i = 0; i < arrSchemaRef.size(); i++)
				{
					text2 = ((SchemaRef)arrSchemaRef.get(i)).getHref();
					text = DiscoverFiles.lookForFile(text2, this.localDAO.getFILEPATH());
					if (!text.Equals("NULL"))
					{
						this.loadedDocs.add(FileStructure.getFileName(text));
						// the instance model has already loaded the schemas it refers to
						if (!this.localDAO.getArrSchemaDocument().contains(new SchemaDocument(FileStructure.getFileName(text))))
						this.localDAO.getArrSchemaDocument().add(this.prepareDataModel.prepareSchemaModel(text, this.localDAO));
					}
					else
					{
						this.localDAO.getArrDocNotFound().add(FileStructure.getFileName(text2));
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
				java.util.HashMap dictionary = ErrorModel.addErrorType("USGAAP", this.localDAO.getErrorDetail());
				java.util.HashMap dictionary2 = ErrorModel.addFile(text, dictionary);
				ErrorModel.addErrorCode("invalid_file", dictionary2, text2);
			}
		}

		private void loadLinkbase()
		{
			java.util.ArrayList arrayList = new java.util.ArrayList();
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
							arrayList.add(text);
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
							arrayList.add(text);
						}
						else
						{
							this.localDAO.getArrDocNotFound().add(((LinkBaseRef)schemaDocument.getArrlinkBaseRef().get(k)).getHref());
						}
					}
				}
				for (int l = 0; l < arrayList.size(); l++)
				{
					text = (string)arrayList.get(l);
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
				java.util.HashMap dictionary = ErrorModel.addErrorType("USGAAP", this.localDAO.getErrorDetail());
				java.util.HashMap dictionary2 = ErrorModel.addFile(text, dictionary);
				ErrorModel.addErrorCode("invalid_file", dictionary2, exception.getMessage());
			}
		}

		public static string lookForFile(string fileName, string path)
		{
			string text = FileStructure.getFilePath(FileStructure.getFileName(fileName), path);
			if (text.Equals("NULL") && fileName.Contains("http"))
			{
				FileDownload.download(fileName, SharedDAO.getAPPPATH() + java.io.File.separator);
				text = (SharedDAO.getAPPPATH() + java.io.File.separator).Replace('\\', '/') + FileStructure.getFileName(fileName);
			}
			return text;
		}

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
			string text = null;
			try
			{
				for (int i = 0; i < arrImport.size(); i++)
				{
					if (!((Import)arrImport.get(i)).toString().Equals(""))
					{
						text = FileStructure.getFileName(((Import)arrImport.get(i)).toString());
						if (!this.loadedDocs.contains(text) && !this.localDAO.getArrDocNotFound().contains(text))
						{
							if (SharedDAO.getSharedHash().containsKey(text))
							{
								SchemaDocument schemaDocument = (SchemaDocument)SharedDAO.getSharedHash().get(text);
								this.localDAO.getArrSchemaDocument().add(schemaDocument);
								this.loadedDocs.add(FileStructure.getFileName(text));
								this.loadImportSchema(schemaDocument.getArrImport());
							}
							else
							{
								string text2 = DiscoverFiles.lookForFile(text, this.localDAO.getFILEPATH());
								if (!text2.Equals("NULL"))
								{
									SchemaDocument schemaDocument = this.prepareDataModel.prepareSchemaModel(text2, this.localDAO);
									this.localDAO.getArrSchemaDocument().add(schemaDocument);
									this.loadedDocs.add(FileStructure.getFileName(text));
									this.loadImportSchema(schemaDocument.getArrImport());
								}
								else
								{
									this.localDAO.getArrDocNotFound().add(FileStructure.getFileName(text));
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
				java.util.HashMap dictionary = ErrorModel.addErrorType("USGAAP", this.localDAO.getErrorDetail());
				java.util.HashMap dictionary2 = ErrorModel.addFile(text, dictionary);
				ErrorModel.addErrorCode("invalid_file", dictionary2, exception.getMessage());
			}
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkBaseRef;>;)V")]
		private void loadImportLinkbase(java.util.List arrImport)
		{
			string text = null;
			try
			{
				for (int i = 0; i < arrImport.size(); i++)
				{
					text = FileStructure.getFileName(((LinkBaseRef)arrImport.get(i)).toString());
					if (!this.loadedDocs.contains(text) && !this.localDAO.getArrDocNotFound().contains(text))
					{
						if (SharedDAO.getSharedHash().containsKey(text))
						{
							LinkbaseDocument linkbaseDocument = (LinkbaseDocument)SharedDAO.getSharedHash().get(text);
							this.localDAO.getArrLinkbaseDocument().add(linkbaseDocument);
							this.loadedDocs.add(FileStructure.getFileName(text));
						}
						else
						{
							string text2 = DiscoverFiles.lookForFile(text, this.localDAO.getFILEPATH());
							if (!text2.Equals("NULL"))
							{
								LinkbaseDocument linkbaseDocument = this.prepareDataModel.prepareLinkbaseModel(text2, this.localDAO);
								this.localDAO.getArrLinkbaseDocument().add(linkbaseDocument);
								this.loadedDocs.add(FileStructure.getFileName(text));
							}
							else
							{
								this.localDAO.getArrDocNotFound().add(FileStructure.getFileName(text));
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
				java.util.HashMap dictionary = ErrorModel.addErrorType("USGAAP", this.localDAO.getErrorDetail());
				java.util.HashMap dictionary2 = ErrorModel.addFile(text, dictionary);
				ErrorModel.addErrorCode("invalid_file", dictionary2, exception.getMessage());
			}
		}

		public DiscoverFiles()
		{
			localDAO = null;
			loadedDocs = new java.util.HashSet();
			prepareDataModel = new PrepareDataModel();
		}

		public virtual void loadSharedData() => PrepareDataModel.readSharedData();

		public virtual LocalDAO load(string fileName)
		{
			localDAO = new LocalDAO();
			DiscoverFiles.setPath(fileName, localDAO);
			javax.xml.xquery.XQItem xqItemType = XQueryFunctions.getXQItem(fileName);
			try
			{
				string text = DiscoverFiles.checkFileType(XQueryFunctions.getRoot(xqItemType));
				if (text.Equals("instance"))
				{
					loadedDocs.add(FileStructure.getFileName(fileName));
					localDAO.setInstanceDocument(prepareDataModel.prepareInstanceModel(xqItemType, fileName, localDAO));
					loadSchema();
					loadLinkbase();
					loadImport();
				}
				else if (text.Equals("xsd"))
				{
					loadedDocs.add(FileStructure.getFileName(fileName));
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
