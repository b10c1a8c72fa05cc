using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.brarozo.xbrl.validator.dao;
using org.apache.log4j;
using org.w3c.dom;
using java.io;
using ikvm.@internal;
using java.util;
namespace com.brarozo.xbrl.validator.util
{
	public class FileStructure : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			68,
			98,
			127,
			1,
			145,
			127,
			1,
			145
		})]
		public static string getFileName(string path)
		{
			// With no separator in the path, the whole input is returned unchanged.
			string result = path;
			string text = path;
			java.lang.CharSequence value = java.lang.CharSequence.Cast("\\");
			if (java.lang.String.instancehelper_contains(text, value))
			{
				result = java.lang.String.instancehelper_substring(path, java.lang.String.instancehelper_lastIndexOf(path, 92) + 1);
			}
			string text2 = path;
			value = java.lang.CharSequence.Cast("/");
			// The forward-slash check runs second, so with mixed separators the last "/" wins even
			// if a "\\" follows it: "a/b\\c" gives "b\\c".
			if (java.lang.String.instancehelper_contains(text2, value))
			{
				result = java.lang.String.instancehelper_substring(path, java.lang.String.instancehelper_lastIndexOf(path, 47) + 1);
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void md()
		{
		}
		private static Logger logger;
		private static bool flag;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			44,
			148,
			136,
			112,
			140,
			134,
			148
		})]
		public static string getFilePath(string fileName, string filePath)
		{
			logger.log(Level.INFO, "Entering getFilePath method which has a String as return type ,which takes a String" +
				" parameter, of FileStructure");
			// The literal string "NULL" marks not found, not a null reference.
			string foundPath = listFilesAndFolders(filePath, fileName);
			if (java.lang.String.instancehelper_equals(foundPath, "NULL"))
			{
				// Falls back to the application path only after the given folder yields no match.
				foundPath = listFilesAndFolders(SharedDAO.getAPPPATH(), fileName);
			}
			FileStructure.flag = false;
			logger.log(Level.INFO, "Exiting from getFilePath method of FileStructure ");
			// Returns "NULL" unchanged when neither search finds the file.
			return java.lang.String.instancehelper_replace(foundPath, '\\', '/');
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/io/File;Ljava/util/List<Ljava/lang/String;>;)I")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			182,
			148,
			118,
			116,
			162,
			103,
			103,
			109,
			175,
			127,
			8,
			239,
			58,
			233,
			74,
			116
		})]
		public static int getFileList(java.io.File folder, List files)
		{
			logger.log(Level.INFO, "Entering listFilesAndFolders method which takes two String parameters, of logger");
			// A missing folder or a plain file returns 0 and adds nothing; 1 means the folder was
			// walked.
			if (!folder.exists() || !folder.isDirectory())
			{
				logger.log(Level.INFO, "Exit from listFilesAndFolders of FileUploadAction return null");
				return 0;
			}
			java.io.File[] entries = folder.listFiles();
			for (int i = 0; i < entries.Length; i++)
			{
				if (entries[i].isDirectory())
				{
					// The return value of the recursive call is ignored, so an unreadable
					// subfolder is skipped quietly.
					FileStructure.getFileList(entries[i], files);
				}
				else
				{
					string entryName = entries[i].getName();
					java.lang.CharSequence value = java.lang.CharSequence.Cast(".zip");
					// Any name containing ".zip" anywhere is skipped, not just names ending with
					// it.
					if (!java.lang.String.instancehelper_contains(entryName, value))
					{
						// Only bare names are stored, so files of the same name in different
						// folders appear as duplicates.
						files.add(entries[i].getName());
					}
				}
			}
			logger.log(Level.INFO, "Exiting from listFilesAndFolders method of FileStructure ");
			return 1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			13,
			148,
			134,
			108,
			130,
			118,
			166,
			135,
			104,
			118,
			110,
			149,
			116,
			106,
			96,
			229,
			56,
			236,
			76,
			148
		})]
		public static string listFilesAndFolders(string folder, string filename)
		{
			logger.log(Level.INFO, "Entering listFilesAndFolders method which takes two String parameters, of FileStruct" +
				"ure");
			string foundPath = "NULL";
			java.io.File file = new java.io.File(folder);
			int num = 0;
			if (!file.exists() || !file.isDirectory())
			{
				return "NULL";
			}
			// listFiles can return null for an unreadable folder, which would throw here.
			java.io.File[] entries = file.listFiles();
			for (int i = 0; i < entries.Length; i++)
			{
				// num is never changed, so this reduces to: stop searching once a match has been
				// found.
				if (num == 0 && java.lang.String.instancehelper_equals(foundPath, "NULL"))
				{
					if (entries[i].isDirectory())
					{
						// Depth-first: a subfolder listed before a matching file is searched
						// first, so the first hit in listing order wins; that order is not
						// guaranteed to be sorted.
						foundPath = FileStructure.listFilesAndFolders(entries[i].getAbsolutePath(), filename);
					}
					else if (java.lang.String.instancehelper_equals(filename, entries[i].getName()))
					{
						// Name comparison is exact and case-sensitive.
						foundPath = entries[i].getAbsolutePath();
						break;
					}
				}
			}
			logger.log(Level.INFO, "Exiting from listFilesAndFolders method of FileStructure ");
			return foundPath;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort)16)]
		public FileStructure() : base()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			164,
			102,
			96,
			128,
			103,
			108,
			107,
			191,
			52,
			98,
			167
		})]
		public static List getRequiredFileList(string fileName)
		{
			List requiredFiles = new java.util.ArrayList();
			try
			{
				Document reader = XMLReader.getReader(fileName);
				// The list returned is always empty; nothing from the document is added to it.
				NodeList elementsByTagName = reader.getElementsByTagName("");
				if (elementsByTagName.getLength() == 0)
				{
					reader.getElementsByTagName("");
				}
			}
			catch (Exception ex)
			{
				Exception e = ex;
				java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			return requiredFiles;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			59,
			148,
			176,
			116
		})]
		public static void main(string[] args)
		{
			logger.log(Level.INFO, "Entering main method of FileStructure");
			FileStructure.listFilesAndFolders("E:\\Consolidated", "xbrl-linkbase-2003-12-31.xsd");
			logger.log(Level.INFO, "Exiting from main method, of FileStructure ");
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			79,
			102,
			103,
			56,
			205
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)Ljava/util/List<Ljava/lang/String;>;")]
		public static List getFileName(List list)
		{
			List fileNames = new java.util.ArrayList();
			for (int i = 0; i < list.size(); i++)
			{
				// Each entry is cut to its last path segment, so order and duplicates are kept.
				fileNames.add(FileStructure.getFileName((string)list.get(i)));
			}
			return fileNames;
		}
		public static bool isFlag()
		{
			return FileStructure.flag;
		}
		public static void setFlag(bool flag)
		{
			FileStructure.flag = flag;
		}
		static FileStructure()
		{
			FileStructure.logger = Logger.getLogger(ClassLiteral<FileStructure>.Value);
			FileStructure.flag = false;
		}
	}
}
