/*
 * Unpacks zip or jar archives into a directory and also builds zip files from a list of files and
 * folders. A caller calls extract, which sets the mode and the target path and then hands off to
 * unZip. unZip walks every entry and sends each one either to getFile, which keeps folder
 * structure, or to getOnlyFile, which flattens it. Both write through resolveEntryPath, so no
 * entry lands outside the target directory. The open archive, the mode, the target path, the copy
 * buffer and the set of folders already created are instance fields shared across these calls.
 * zipDir and addDir are static and share none of that state.
 */
using System;
namespace com.brarozo.xbrl.validator.util {
	public class UnZip : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 13
			, 232, 27, 167, 235, 160, 142, 231, 159, 149
			, 112})]
		public UnZip()
		{
			// The mode starts as LIST, so an entry handed straight to getFile or getOnlyFile is
			// skipped until setMode(EXTRACT) runs; extract does this for you.
			mode = 0;
			// An empty target makes entry paths relative to the working directory.
			DIRPATH = ""
				;
			// Set on the first absolute entry name, so the "Ignoring absolute paths" notice prints
			// once per instance; nothing resets it.
			warnedMkDir = false;
			// One copy buffer shared by getFile and getOnlyFile for every entry.
			b = new byte[8092];
		}
		
		protected internal int mode;

		
		protected internal string DIRPATH;

		
		protected internal bool warnedMkDir;

		
		protected internal byte[] b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159
			, 111, 131, 103, 103, 98, 127, 1, 141, 127
			, 0})]
		public virtual void extract(string fileName
			, string extractPath, bool isOnlyFiles)
		{
			setMode(EXTRACT);
			// Entry names are appended straight onto this text, so extractPath should end with a
			// separator; for example, "out/" plus "a.xml" gives "out/a.xml", while "out" plus
			// "a.xml" gives "outa.xml".
			DIRPATH = extractPath;
			// The check is on the name only and is case-sensitive, so a file named "x.ZIP" is
			// reported here and not opened.
			if (java.lang.String.instancehelper_endsWith(fileName, ".zip") || 
				java.lang.String.instancehelper_endsWith(fileName, ".jar"))
			{
				unZip(fileName, isOnlyFiles);
			}else
			{
				java.lang.System.err.println(new java.lang.StringBuilder().append("Not a zip file? "
					).append(fileName).toString());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 160
			, 171, 108, 107, 136, 107, 107, 168, 112, 132
			, 132, 103, 100, 100, 199})]
		public virtual void delete(string path)
		{
			java.io.File folder;
			folder = new java.io.File(path);
			// A path that is not a directory, including one that does not exist, is left
			// untouched.
			if (folder.isDirectory())
			{
				int count;
				count = folder.listFiles().Length;
				while (count > 0)
				{
					java.io.File child;
					// Children are taken from the end of a fresh listing on each pass, working
					// from the last listed entry back to the first.
					child = folder.listFiles()[count - 1];
					if (child.isDirectory())
					{
						int innerCount;
						innerCount = child.listFiles().Length;
						// A child directory has its own entries deleted first, because File.delete
						// removes a directory only when it is empty.
						while (innerCount > 0)
						{
							child.listFiles()[innerCount - 1].delete();
							innerCount += -1;
						}
					}
					child.delete();
					count += -1;
				}
				// The folder itself goes last, after its children have been cleared.
				folder.delete();
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 35, 128, 139, 107, 135, 108, 140, 101, 41, 172
			, 102, 171, 136, 104, 159, 20, 111, 127, 6, 107
			, 165, 113, 140, 101, 41, 173, 102, 231, 48, 240
			, 83})]
		[IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		private static void addDir(java.io.File file, string prefix, java.util.zip.ZipOutputStream zipOut)
		{
			byte[] buffer;
			buffer = new byte[1024];
			string name;
			// A plain file passed in is stored as one entry under its bare name, and the prefix is
			// ignored.
			if (file.isFile())
			{
				name = file.getName();
				java.io.FileInputStream fileInputStream;
				fileInputStream = (new java.io.FileInputStream(file));
				zipOut.putNextEntry((new java.util.zip.ZipEntry(name)));
				int num;
				while ((num = fileInputStream.read(buffer)) > 0)
				{
					zipOut.write(buffer, 0, num);
				}
				zipOut.closeEntry();
				fileInputStream.close();
				return;
			}
			java.io.File[] array;
			array = file.listFiles();
			int index;
			for (index = 0; index < array.Length; ++index)
			{
				string text;
				// Entry names are relative to the directory passed in, joined with "/". A directory
				// "C:\d" holding "x.txt" gives "x.txt", and a file passed in at top level
				// gets only its bare name.
				text = new java.lang.StringBuilder().append(prefix).append(array[index].getName()).toString();
				if (array[index].isDirectory())
				{
					// Each subdirectory gets its own "name/" entry before its contents, and its
					// contents carry that name as their prefix; for example, "sub" holding "f.txt"
					// yields "sub/" and then "sub/f.txt".
					zipOut.putNextEntry((new java.util.zip.ZipEntry(new java.lang.StringBuilder().append((object)text
							).append("/").toString())));
					addDir(array[index], new java.lang.StringBuilder().append((object)text).append("/").toString(), zipOut);
					continue;
				}
				java.io.FileInputStream fileInputStream2;
				fileInputStream2 = (new java.io.FileInputStream(array[index]));
				zipOut.putNextEntry((new java.util.zip.ZipEntry(text)));
				int num3;
				while ((num3 = fileInputStream2.read(buffer)) > 0)
				{
					zipOut.write(buffer, 0, num3);
				}
				zipOut.closeEntry();
				fileInputStream2.close();
			}
		}

		[IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		private string resolveEntryPath(string name)
		{
			java.io.File baseDir;
			// Appending "x" and taking the parent gives the directory that DIRPATH names. For
			// example, "out/" becomes "out/x", whose parent is "out"; a DIRPATH without a trailing
			// separator resolves to its own parent.
			baseDir = new java.io.File(new java.lang.StringBuilder().append(java.lang.String.valueOf((object)DIRPATH)).append("x").toString()).getAbsoluteFile().getParentFile().getCanonicalFile();
			string basePath;
			basePath = baseDir.getPath();
			// The trailing separator makes the prefix test match whole folder names, so a sibling
			// such as "out2" does not pass as being inside "out".
			if (!java.lang.String.instancehelper_endsWith(basePath, java.io.File.separator))
			{
				basePath = new java.lang.StringBuilder().append(basePath).append(java.io.File.separator).toString();
			}
			string targetPath;
			// The canonical form collapses ".." and links, so a name like "../evil.xml" resolves
			// outside basePath and is rejected.
			targetPath = new java.io.File(new java.lang.StringBuilder().append(java.lang.String.valueOf((object)DIRPATH)).append(name).toString()).getCanonicalPath();
			if (!java.lang.String.instancehelper_startsWith(targetPath, basePath))
			{
				throw new java.io.IOException(new java.lang.StringBuilder().append("Entry is outside of the target dir: ").append(name).toString());
			}
			return targetPath;
		}

		protected internal virtual void setMode(int m)
		{
			// Any other value is ignored and the current mode stays as it was.
			if (m == LIST || m == EXTRACT)
			{
				mode = m;
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 106, 131, 144, 108, 108, 101, 102, 150, 241
			, 60, 232, 70, 159, 15, 97, 159, 0, 159, 38
			, 98, 103, 129, 129})]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void unZip(string fileName, bool isOnlyFiles)
		{
			// The set of folders already made starts fresh for each archive.
			this.dirsMade = new java.util.TreeSet();
			try
			{
				zippy = new java.util.zip.ZipFile(fileName);
				java.util.Enumeration enumeration;
				enumeration = zippy.entries();
				while (enumeration.hasMoreElements())
				{
					// isOnlyFiles picks the flattening extractor, which writes every file straight
					// into DIRPATH; otherwise the entry's folders are recreated.
					if (isOnlyFiles)
					{
						getOnlyFile((java.util.zip.ZipEntry)enumeration.nextElement());
						continue;
					}
					getFile((java.util.zip.ZipEntry)enumeration.nextElement());
				}
				zippy.close();
			}
			catch (java.io.IOException value)
			{
				java.lang.System.err.println(new java.lang.StringBuilder().append("IO Error: ").append((object)value).toString());
				try
				{
					zippy.close();
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable.instancehelper_printStackTrace(ex);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		[IKVM.Attributes.LineNumberTable(new byte[] { 160, 122, 103, 152, 112, 107, 111, 103, 232, 69
			, 112, 225, 69, 137, 135, 176, 127, 7, 109, 96
			, 101, 47, 146, 102, 102, 165, 231, 70, 133, 223
			, 16})]
		protected internal virtual void getOnlyFile(java.util.zip.ZipEntry e)
		{
			string text;
			text = e.getName();
			switch (mode)
			{
				case EXTRACT:
					// A leading slash is dropped, so the entry is written under DIRPATH instead of
					// at the filesystem root.
					if (java.lang.String.instancehelper_startsWith(text, "/"))
					{
						if (!warnedMkDir)
						{
							java.lang.System.@out.println("Ignoring absolute paths");
						}
						warnedMkDir = true;
						text = java.lang.String.instancehelper_substring(text, 1);
					}
					// Directory entries produce nothing, because this extractor keeps no folders.
					if (java.lang.String.instancehelper_endsWith(text, "/"))
					{
						return;
					}
					int slash;
					slash = java.lang.String.instancehelper_lastIndexOf(text, '/');
					// Only the part after the last slash is kept; for example, "a/b/c.xml" becomes
					// "c.xml" and is written to DIRPATH + "c.xml".
					if (slash > 0)
					{
						text = java.lang.String.instancehelper_substring(text, slash + 1, java.lang.String.instancehelper_length(text));
					}
					java.io.FileOutputStream fileOutputStream;
					fileOutputStream = new java.io.FileOutputStream(resolveEntryPath(text));
					java.io.InputStream inputStream;
					inputStream = zippy.getInputStream(e);
					int num;
					while ((num = inputStream.read(b)) > 0)
					{
						fileOutputStream.write(b, 0, num);
					}
					inputStream.close();
					fileOutputStream.close();
					break;
				// LIST mode reads the entry name but writes nothing.
				case LIST:
					break;
				default:
					// Only reachable if mode was set outside setMode, which accepts just LIST and
					// EXTRACT.
					throw new java.lang.IllegalStateException(new java.lang.StringBuilder().append("mode value (").append(mode).append(") bad").toString());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		[IKVM.Attributes.LineNumberTable(new byte[] { 160, 64, 103, 152, 112, 107, 111, 103, 232, 69
			, 112, 225, 69, 105, 103, 105, 113, 159, 7, 182
			, 107, 159, 0, 237, 69, 127, 8, 110, 96, 101
			, 48, 147, 103, 103, 165, 231, 70, 133, 159, 16})]
		protected internal virtual void getFile(java.util.zip.ZipEntry e)
		{
			string text;
			text = e.getName();
			switch (mode)
			{
				case EXTRACT:
					if (java.lang.String.instancehelper_startsWith(text, "/"))
					{
						if (!warnedMkDir)
						{
							java.lang.System.@out.println("Ignoring absolute paths");
						}
						warnedMkDir = true;
						text = java.lang.String.instancehelper_substring(text, 1);
					}
					// Directory entries are skipped here, because folders are created from the
					// paths of the files that need them.
					if (java.lang.String.instancehelper_endsWith(text, "/"))
					{
						return;
					}
					int slash;
					slash = java.lang.String.instancehelper_lastIndexOf(text, '/');
					// For "a/b/c.xml", dirName is "a/b", and mkdirs creates both levels under
					// DIRPATH.
					if (slash > 0)
					{
						string dirName;
						dirName = java.lang.String.instancehelper_substring(text, 0, slash);
						// dirsMade caches folder names, so later files in the same folder skip the
						// filesystem check.
						if (!dirsMade.contains(dirName))
						{
							java.io.File file;
							file = new java.io.File(resolveEntryPath(dirName));
							if (!file.exists() || !file.isDirectory())
							{
								// A failed mkdirs only prints a warning; the file write below
								// still runs.
								if (!file.mkdirs())
								{
									java.lang.System.err.println(new java.lang.StringBuilder().append("Warning: unable to mkdir ").append(dirName).toString());
								}
								// A name is recorded only when this pass had to create the folder;
								// an existing directory is checked again for each of its files.
								dirsMade.add(dirName);
							}
						}
					}
					java.io.FileOutputStream fileOutputStream;
					// Resolving the path also checks it, so an entry that would escape DIRPATH
					// throws before any file is opened.
					fileOutputStream = new java.io.FileOutputStream(resolveEntryPath(text));
					java.io.InputStream inputStream;
					inputStream = zippy.getInputStream(e);
					int num;
					while ((num = inputStream.read(b)) > 0)
					{
						fileOutputStream.write(b, 0, num);
					}
					inputStream.close();
					fileOutputStream.close();
					break;
				case LIST:
					break;
				default:
					throw new java.lang.IllegalStateException(new java.lang.StringBuilder().append("mode value (").append(mode).append(") bad").toString());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 0, 134, 112, 127, 12, 191, 62, 97, 134
		})]
		public static void main(string[] args)
		{
			UnZip unZip;
			unZip = new UnZip();
			try
			{
				java.io.File folder;
				folder = new java.io.File("D:\\XBRL\\NewFolder\\");
				unZip.extract("D:\\XBRL\\NewFolder\\atvi-20090630.zip", new java.lang.StringBuilder().append(java.lang.String.valueOf((object)folder.getAbsolutePath()
							)).append("\\").toString(), false);
				unZip.delete(new java.lang.StringBuilder().append(java.lang.String.valueOf((object)folder.getAbsolutePath()
							)).append("\\").toString());
			}
			catch (System.Exception value)
			{
				java.lang.Throwable.instancehelper_printStackTrace(value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 20, 145, 103, 50, 173, 159, 31, 97, 102, 134
		})]
		public static void zipDir(string zipFileName, java.util.Vector files)
		{
			// Each element of files must be a java.io.File; entries go at the archive root with an
			// empty prefix.
			java.util.zip.ZipOutputStream zipOutputStream = null;
			try
			{
				zipOutputStream = (new java.util.zip.ZipOutputStream(new java.io.FileOutputStream(zipFileName)));
				for (int i = 0; i < files.size(); i++)
				{
					addDir((java.io.File)files.elementAt(i), "", zipOutputStream);
				}
				zipOutputStream.close();
			}
			catch (System.Exception value)
			{
				java.lang.Throwable.instancehelper_printStackTrace(value);
				if (zipOutputStream != null)
				{
					try
					{
						zipOutputStream.close();
					}
					catch (System.Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
					}
				}
			}
		}

		
		/// <summary>
		/// Mode in which entries are read but nothing is written.
		/// </summary>
		public const int LIST = 0;

		
		/// <summary>
		/// Mode in which getFile and getOnlyFile write entries to disk.
		/// </summary>
		public const int EXTRACT = 1;

		
		/// <summary>
		/// Folder names relative to the archive, filled by getFile and reset by unZip.
		/// </summary>
		protected internal java.util.SortedSet dirsMade;

		
		/// <summary>
		/// The archive that unZip opens, read by getFile and getOnlyFile, which call getInputStream
		/// on it for each entry.
		/// </summary>
		protected internal java.util.zip.ZipFile zippy;
	}
}
