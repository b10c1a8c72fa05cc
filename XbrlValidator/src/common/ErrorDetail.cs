/*
 * Error data enters through two static channels that never meet. The first collects raw XML
 * fragments in errorBuffer and is written by writeErroFile. The second collects ErrorDetail
 * objects in errorList and is written by createErrorFile(folder). The three-argument
 * createErrorFile uses neither channel: it walks a nested table built by the caller and looks up
 * each code's text in the "error" resource bundle. Writers catch Java exceptions and only print
 * their stack traces, so a failed write is not reported to the caller. Instances are plain holders
 * whose fields are set one by one through the setters.
 */
using System;

namespace com.brarozo.xbrl.validator.common {
	
	/// <summary>
	/// Holds one validation error: code, type, description, file name and extra info lines. The
	/// static members also keep one XML buffer shared by the whole process. addError(errCode,
	/// errType, errDesc) and addError1 append to it, and writeErroFile writes it out. The
	/// five-argument addError keeps its error in errorList, which createErrorFile(folder) writes.
	/// </summary>
	public class ErrorDetail : global::java.lang.Object {
		
		/// <summary>
		/// Shared by all instances and threads. It starts with the XML declaration and an open
		/// ErrorDetail root, so writeErroFile must add the closing tag before writing. After
		/// writing, writeErroFile empties it back to the declaration and open root; only
		/// setErrorBuffer replaces it.
		/// </summary>
		private static global::java.lang.StringBuffer errorBuffer;
		
		/// <summary>
		/// Filled only by the five-argument addError under the class lock and read by
		/// createErrorFile(folder). Nothing shown removes entries, so each later write includes all
		/// earlier errors again.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/common/ErrorDetail;>;")]
		private static global::java.util.ArrayList errorList;
		
		/// <summary>
		/// Extra text lines for this error. The constructor starts it empty, the five-argument
		/// addError copies the caller's items into it, and setAddInfo swaps in the caller's own
		/// list.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
		private global::java.util.ArrayList addInfo;
		
		private string errCode;
		
		private string fileName;
		
		private string errType;
		
		private string errDescription;
		
		/// <summary>
		/// errNumber, linenumber and columnnumber are only read and written through their
		/// accessors. createErrorFile(folder) numbers errors by list position rather than by
		/// errNumber.
		/// </summary>
		private int errNumber;
		
		private int linenumber;
		
		private int columnnumber;
		
		/// <summary>
		/// Runs once before the class is first used, so the buffer already holds the declaration
		/// and open root when the first fragment is appended.
		/// </summary>
		static ErrorDetail()
		{
			errorBuffer = new global::java.lang.StringBuffer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><ErrorDetail>");
			errorList = new global::java.util.ArrayList();
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
		public virtual global::java.util.ArrayList getAddInfo()
		{
			return this.addInfo;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ErrorDetail()
		{
			this.addInfo = new global::java.util.ArrayList();
		}
		
		public virtual void setErrCode(string errCode)
		{
			this.errCode = errCode;
		}
		
		public virtual void setErrType(string errType)
		{
			this.errType = errType;
		}
		
		public virtual void setErrDescription(string errDescription)
		{
			this.errDescription = errDescription;
		}
		
		public virtual void setFileName(string fileName)
		{
			this.fileName = fileName;
		}
		
		public virtual string getErrCode()
		{
			return this.errCode;
		}
		
		public virtual string getErrType()
		{
			return this.errType;
		}
		
		public virtual string getErrDescription()
		{
			return this.errDescription;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
		public virtual global::java.util.HashMap readErrorCode()
		{
			// Returns a new map with exactly one entry, key xbrl1, whose value comes from the
			// error bundle. getBundle and getString throw MissingResourceException when the bundle
			// or key is missing, and that exception reaches the caller.
			global::java.util.HashMap map1 = new global::java.util.HashMap();
			global::java.util.ResourceBundle bundle = global::java.util.ResourceBundle.getBundle("error");
			string index = bundle.getString("xbrl1");
			map1.put("xbrl1", index);
			return map1;
		}
		
		/// <summary>
		/// errorDetailHash maps a section name to a map of file name to error code to a HashSet of
		/// element names, and each level becomes one tag level. A section or file whose inner map
		/// is empty is left out. Hashtable and HashMap have no fixed key order, so sections, files
		/// and codes can come out in any order.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;Ljava/lang/String;Ljava/lang/String;)V")]
		public static void createErrorFile(global::java.util.Hashtable errorDetailHash, string folder, string fileName1)
		{
			try
			{
				global::java.util.ResourceBundle resource = global::java.util.ResourceBundle.getBundle("error");
				global::java.io.File tempFile;
				// An empty fileName1 gives Error.xml. Otherwise the name is the part before the
				// first '.' plus -Error.xml, e.g. report.v2.xml becomes report-Error.xml. A
				// non-empty name with no '.' makes indexOf return -1, so substring throws and the
				// catch below only prints the trace.
				if (global::java.lang.String.instancehelper_equals(fileName1, ""))
				{
					tempFile = new global::java.io.File(folder + global::java.io.File.separator + "Error.xml");
				}
				else
				{
					tempFile = new global::java.io.File(folder + global::java.io.File.separator + global::java.lang.String.instancehelper_substring(fileName1, 0, global::java.lang.String.instancehelper_indexOf(fileName1, '.')) + "-Error.xml");
				}
				global::java.io.FileOutputStream fos = new global::java.io.FileOutputStream(tempFile);
				fos.write(global::java.lang.String.instancehelper_getBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><ErrorDetail>"));
				// Each section name becomes a tag name, so it must be a valid XML name.
				global::java.util.Iterator fileiterator = errorDetailHash.keySet().iterator();
				while (fileiterator.hasNext())
				{
					string file = (string)fileiterator.next();
					global::java.util.HashMap innerhash = (global::java.util.HashMap)errorDetailHash.get(file);
					if (innerhash.size() > 0)
					{
						fos.write(global::java.lang.String.instancehelper_getBytes("<" + file + ">"));
						global::java.util.Iterator filenameIterator = innerhash.keySet().iterator();
						while (filenameIterator.hasNext())
						{
							string filenName = (string)filenameIterator.next();
							global::java.util.HashMap errorcodehash = (global::java.util.HashMap)innerhash.get(filenName);
							if (errorcodehash.size() > 0)
							{
								// The file name is written as text inside filename, and the code
								// elements follow it as siblings of that text.
								fos.write(global::java.lang.String.instancehelper_getBytes("<filename>" + filenName));
								global::java.util.Iterator errorcodeiterator = errorcodehash.keySet().iterator();
								while (errorcodeiterator.hasNext())
								{
									string errorcode = (string)errorcodeiterator.next();
									// ErrorCode is written even when the code's element set is
									// empty. Type and description follow only for a non-empty set.
									fos.write(global::java.lang.String.instancehelper_getBytes("<ErrorCode>" + errorcode + "</ErrorCode>"));
									global::java.util.HashSet elementList = (global::java.util.HashSet)errorcodehash.get(errorcode);
									if (elementList.size() > 0)
									{
										// The bundle text is split at its last '#': 'Value
										// missing#Error' gives type Error and description Value
										// missing. With no '#', lastIndexOf is -1, so both type
										// and description become the whole text. A code missing
										// from the bundle throws and ends the whole write through
										// the catch.
										string errorDescription = resource.getString(errorcode);
										string errorType = global::java.lang.String.instancehelper_substring(errorDescription, global::java.lang.String.instancehelper_lastIndexOf(errorDescription, '#') + 1);
										global::java.util.Iterator elementNameIterator = elementList.iterator();
										if (elementList.size() > 0)
										{
											fos.write(global::java.lang.String.instancehelper_getBytes("<ErrorType>" + errorType + "</ErrorType>"));
											string errorDesc;
											if (global::java.lang.String.instancehelper_lastIndexOf(errorDescription, '#') == -1)
											{
												errorDesc = errorDescription;
											}
											else
											{
												errorDesc = global::java.lang.String.instancehelper_substring(errorDescription, 0, global::java.lang.String.instancehelper_lastIndexOf(errorDescription, '#'));
											}
											fos.write(global::java.lang.String.instancehelper_getBytes("<ErrorDescription>" + errorDesc));
											// Every element name in the set goes inside
											// ErrorDescription after the description text. HashSet
											// gives no fixed order.
											while (elementNameIterator.hasNext())
											{
												string elementname = (string)elementNameIterator.next();
												fos.write(global::java.lang.String.instancehelper_getBytes("<ElementName>" + elementname + "</ElementName>"));
											}
											fos.write(global::java.lang.String.instancehelper_getBytes("</ErrorDescription>"));
										}
									}
								}
								fos.write(global::java.lang.String.instancehelper_getBytes("</filename>"));
							}
						}
						fos.write(global::java.lang.String.instancehelper_getBytes("</" + file + ">"));
					}
				}
				fos.write(global::java.lang.String.instancehelper_getBytes("</ErrorDetail>"));
				fos.close();
			}
			catch (global::System.Exception ex)
			{
				// mapException converts the caught exception to its Java form. Java exceptions are
				// printed and swallowed, while anything that is not a java.lang.Exception is
				// rethrown.
				global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;Ljava/lang/String;)V")]
		public static void createErrorFile(global::java.util.Hashtable errorDetailHash, string folder)
		{
			throw new global::java.lang.Error("Unresolved compilation problems: \n\tCannot make a static reference to the non-static field LocalDAO.errorCount\n\tCannot make a static reference to the non-static field LocalDAO.warningCount\n");
		}
		
		/// <summary>
		/// Builds a DOM tree with one error element per errorList entry, in list order. A default
		/// Transformer then writes it to Error.xml in folder.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void createErrorFile(string folder)
		{
			try
			{
				global::java.lang.System.@out.println("Writing Error.xml.... Start");
				// Reads the shared list directly and leaves it unchanged.
				global::java.util.ArrayList info = errorList;
				global::javax.xml.parsers.DocumentBuilderFactory documentBuilderFactory = global::javax.xml.parsers.DocumentBuilderFactory.newInstance();
				global::javax.xml.parsers.DocumentBuilder documentBuilder = documentBuilderFactory.newDocumentBuilder();
				global::org.w3c.dom.Document document = documentBuilder.newDocument();
				global::org.w3c.dom.Element root = document.createElement("ErrorDetail");
				document.appendChild(root);
				for (int r = 0; r < info.size(); r++)
				{
					global::org.w3c.dom.Element error = document.createElement("error");
					root.appendChild(error);
					global::org.w3c.dom.Element errorcode = document.createElement("errorcode");
					errorcode.appendChild(document.createTextNode(((ErrorDetail)info.get(r)).errCode));
					error.appendChild(errorcode);
					global::org.w3c.dom.Element errornumber = document.createElement("errornumber");
					// errornumber is the 1-based list position, so the third stored error gets 3.
					errornumber.appendChild(document.createTextNode(global::java.lang.Integer.toString(r + 1)));
					error.appendChild(errornumber);
					global::org.w3c.dom.Element filename = document.createElement("filename");
					filename.appendChild(document.createTextNode(((ErrorDetail)info.get(r)).fileName));
					error.appendChild(filename);
					global::org.w3c.dom.Element errortype = document.createElement("errortype");
					errortype.appendChild(document.createTextNode(((ErrorDetail)info.get(r)).errType));
					error.appendChild(errortype);
					global::org.w3c.dom.Element errordescription = document.createElement("errordescription");
					errordescription.appendChild(document.createTextNode(((ErrorDetail)info.get(r)).errDescription));
					error.appendChild(errordescription);
					for (int j = 0; j < ((ErrorDetail)info.get(r)).getAddInfo().size(); j++)
					{
						// Info lines that are exactly empty or exactly one space get no addInfo
						// element. Any other text, including two spaces, is written.
						if (!global::java.lang.String.instancehelper_equals((string)((ErrorDetail)info.get(r)).getAddInfo().get(j), "") && !global::java.lang.String.instancehelper_equals((string)((ErrorDetail)info.get(r)).getAddInfo().get(j), " "))
						{
							global::org.w3c.dom.Element addInfo = document.createElement("addInfo");
							addInfo.appendChild(document.createTextNode((string)((ErrorDetail)info.get(r)).getAddInfo().get(j)));
							error.appendChild(addInfo);
						}
					}
				}
				global::javax.xml.transform.TransformerFactory transformerFactory = global::javax.xml.transform.TransformerFactory.newInstance();
				global::javax.xml.transform.Transformer transformer = transformerFactory.newTransformer();
				// The path is joined with a backslash, unlike the File.separator used by the
				// three-argument overload.
				global::javax.xml.transform.stream.StreamResult result = new global::javax.xml.transform.stream.StreamResult(new global::java.io.FileOutputStream(folder + "\\" + "Error.xml"));
				global::javax.xml.transform.dom.DOMSource source = new global::javax.xml.transform.dom.DOMSource(document);
				transformer.transform(source, result);
				global::java.lang.System.@out.println("Writing Error.xml.... End");
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void writeErroFile(string fileName)
		{
			// Keeps only the text after the last backslash: a path ending in \in\report.xml gives
			// report.xml and then report.xml-Error.xml. With no backslash, lastIndexOf is -1, so
			// the whole name is kept.
			fileName = global::java.lang.String.instancehelper_substring(fileName, global::java.lang.String.instancehelper_lastIndexOf(fileName, "\\") + 1, global::java.lang.String.instancehelper_length(fileName));
			global::java.io.File tempFile = new global::java.io.File("C:\\Fin-x\\temp\\Error\\" + fileName + "-Error.xml");
			try
			{
				global::java.io.FileOutputStream fos = new global::java.io.FileOutputStream(tempFile);
				// Closes the root that the static initializer opened in the written text only,
				// then starts the buffer afresh for the next file.
				fos.write(global::java.lang.String.instancehelper_getBytes(global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.toString() + "</ErrorDetail>\n"));
				// If opening or writing fails, the exception skips the reset below, so the buffer
				// keeps its fragments for a later call.
				fos.close();
				global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.setLength(0);
				global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><ErrorDetail>");
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
		public static void addError(string errCode, string fileName, string errType, string errDescription, global::java.util.ArrayList addInfo)
		{
			// Locks on the class object, the same lock the three-argument addError takes, so
			// concurrent adds to errorList don't overlap.
			lock (global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::com.brarozo.xbrl.validator.common.ErrorDetail).TypeHandle))
			{
				global::com.brarozo.xbrl.validator.common.ErrorDetail errorDetail = new global::com.brarozo.xbrl.validator.common.ErrorDetail();
				errorDetail.setErrCode(errCode);
				errorDetail.setErrType(errType);
				errorDetail.setErrDescription(errDescription);
				// addAll copies the caller's items into the new object's own list, so later
				// changes to the caller's list don't reach it. A null addInfo throws
				// NullPointerException.
				errorDetail.getAddInfo().addAll(addInfo);
				errorDetail.setFileName(fileName);
				errorList.add(errorDetail);
			}
		}
		
		/// <summary>
		/// Appends one error element with errorcode, errortype and errordescription children to
		/// errorBuffer. Values are inserted unescaped, so callers pass text that is already valid
		/// XML content.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void addError(string errCode, string errType, string errDesc)
		{
			lock (global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::com.brarozo.xbrl.validator.common.ErrorDetail).TypeHandle))
			{
				global::com.brarozo.xbrl.validator.common.ErrorDetail errorDetail = new global::com.brarozo.xbrl.validator.common.ErrorDetail();
				errorDetail.setErrDescription(errDesc);
				errorDetail.setErrCode(errCode);
				errorDetail.setErrType(errType);
				global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<error>");
				global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<errorcode>" + errCode + "</errorcode>\n");
				global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<errortype>" + errType + "</errortype>\n");
				global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<errordescription>" + errDesc + "</errordescription>\n");
				global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("</error>\n");
			}
		}
		
		/// <summary>
		/// Appends the same fragment as the three-argument addError. The Synchronized flag makes it
		/// lock this instance rather than the class object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void addError1(string errCode, string errType, string errDesc)
		{
			global::com.brarozo.xbrl.validator.common.ErrorDetail errorDetail = new global::com.brarozo.xbrl.validator.common.ErrorDetail();
			errorDetail.setErrDescription(errDesc);
			errorDetail.setErrCode(errCode);
			errorDetail.setErrType(errType);
			global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<error>");
			global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<errorcode>" + errCode + "</errorcode>\n");
			global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<errortype>" + errType + "</errortype>\n");
			global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("<errordescription>" + errDesc + "</errordescription>\n");
			global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer.append("</error>\n");
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Joins code, type and description with ' : ', e.g. E1 : Error : Missing value. Since
			// this is C# string concatenation, a null field adds nothing between the separators.
			return this.getErrCode() + " : " + this.getErrType() + " : " + this.getErrDescription();
		}
		
		public virtual int getErrNumber()
		{
			return this.errNumber;
		}
		
		public virtual void setErrNumber(int errNumber)
		{
			this.errNumber = errNumber;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
		public virtual void setAddInfo(global::java.util.ArrayList addInfo)
		{
			this.addInfo = addInfo;
		}
		
		/// <summary>
		/// Returns the live shared buffer, not a copy, so appends made through it land in the next
		/// file writeErroFile writes.
		/// </summary>
		public static global::java.lang.StringBuffer getErrorBuffer()
		{
			return global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer;
		}
		
		/// <summary>
		/// Replaces the shared buffer, and both fragment adders and writeErroFile then use the new
		/// one. writeErroFile still appends the closing root tag, so the new buffer needs the
		/// declaration and open root at its start.
		/// </summary>
		public static void setErrorBuffer(global::java.lang.StringBuffer errorBuffer)
		{
			global::com.brarozo.xbrl.validator.common.ErrorDetail.errorBuffer = errorBuffer;
		}
		
		public virtual string getFileName()
		{
			return this.fileName;
		}
		
		public virtual int getLinenumber()
		{
			return this.linenumber;
		}
		
		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}
		
		public virtual int getColumnnumber()
		{
			return this.columnnumber;
		}
		
		public virtual void setColumnnumber(int columnnumber)
		{
			this.columnnumber = columnnumber;
		}
	}
}
