/*
 * Walks a folder tree depth first and reads back each Java-serialized file whose path contains
 * "-xsd" or "-xml", such as the "-xsd.scr" files that SerializeObj writes. Every attempt is
 * counted in a static counter. The returned string is the last entry processed, "NULL" for an
 * empty folder, or a message when the folder is missing.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using java.io;

namespace com.brarozo.xbrl.validator.common
{
	public class DeserializeObj : java.lang.Object
	{
		/// <summary>
		/// Shared by all calls and all recursion levels and never reset, so it keeps growing across
		/// runs in the same process.
		/// </summary>
		internal static int count = 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			157,
			143,
			134,
			204,
			128,
			118,
			191,
			1,
			135,
			135,
			109,
			179,
			105,
			99,
			102,
			96,
			96,
			191,
			4,
			110,
			110,
			159,
			40,
			98,
			167,
			108,
			159,
			9,
			159,
			4,
			110,
			110,
			159,
			40,
			98,
			167,
			108,
			255,
			4,
			28,
			236,
			109,
			111
		})]
		public static string listFilesAndFolders(string folder)
		{
			java.lang.System.@out.println("***********************************************");
			string result = "NULL";
			java.io.File file = new java.io.File(folder);
			if (!file.exists() || !file.isDirectory())
			{
				return "Folder named: " + folder + " does not exist.";
			}
			java.io.File[] array = file.listFiles();
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].isDirectory())
				{
					// The subfolder's result is kept only if this is the folder's last entry; any
					// later entry overwrites it.
					result = DeserializeObj.listFilesAndFolders(array[i].getAbsolutePath());
				}
				else
				{
					result = array[i].getAbsolutePath();
					string name = result;
					if (name.Contains("-xsd"))
					{
						try
						{
							SerializeObj serializeObj = (SerializeObj)new java.io.ObjectInputStream(new java.io.FileInputStream(result)).readObject();
						}
						catch (java.lang.Exception ex)
						{
							ex.printStackTrace();
						}
						// Counted even when the read threw, because the exception is printed and
						// not rethrown.
						count++;
						java.lang.System.@out.println("count" + count);
					}
					else
					{
						string name2 = result;
						if (name2.Contains("-xml"))
						{
							try
							{
								SerializeObj serializeObj = (SerializeObj)new java.io.ObjectInputStream(new java.io.FileInputStream(result)).readObject();
							}
							catch (java.lang.Exception ex2)
							{
								ex2.printStackTrace();
							}
							count++;
							java.lang.System.@out.println("count" + count);
						}
					}
				}
			}

			java.lang.System.@out.println("***********************************************");
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(9)]
		public DeserializeObj()
		{
		}
	}
}
