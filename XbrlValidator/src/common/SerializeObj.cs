/*
 * Writes XBRL model objects to disk with Java object serialization and reads hypercube lists back.
 * listFilesAndFolders walks a folder tree and, for each schema file, serializes a newly
 * constructed SchemaDocument under a derived name. The Serialize methods all append ".scr" to the
 * given name, while DeSerializeHypercube opens its name as given. Every method prints and swallows
 * I/O and serialization errors, so a failure shows only on standard output or as a null result.
 * The class also bridges .NET serialization to Java serialization through the IKVM helpers.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using ikvm.@internal;

using com.brarozo.xbrl.validator.dao;

namespace com.brarozo.xbrl.validator.common
{
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class SerializeObj : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			165,
			134,
			204,
			128,
			118,
			191,
			3,
			135,
			135,
			109,
			179,
			105,
			106,
			159,
			4,
			103,
			127,
			28,
			174,
			102,
			255,
			27,
			48,
			236,
			91
		})]
		public static string listFilesAndFolders(string folder)
		{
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
					// Recursion covers subfolders. Later entries replace the returned path, so the
					// method returns the last entry it visited.
					result = SerializeObj.listFilesAndFolders(array[i].getAbsolutePath());
				}
				else
				{
					result = array[i].getAbsolutePath();
					string text = array[i].getAbsolutePath();
					string name = text;
					if (name.Contains(".xsd"))
					{
						SchemaDocument schemaDocument = new SchemaDocument();
						// Every dot becomes a dash before ".scr" is appended. For example,
						// /data/a.xsd is written to /data/a-xsd.scr, which matches the "-xsd"
						// pattern DeserializeObj looks for.
						string name2 = text.Replace(".", "-");
						SerializeObj.SerializeObject(name2, schemaDocument);
					}
					else
					{
						new LinkbaseDocument();
					}
				}
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			18,
			96,
			128,
			127,
			6,
			140,
			103,
			159,
			31,
			97,
			134
		})]
		public static void SerializeObject(string name, SchemaDocument schemaDocument)
		{
			try
			{
				// The output path is the given name plus ".scr", so the caller's path decides the
				// folder. FileOutputStream replaces any existing file at that path.
				java.io.FileOutputStream fileOutputStream = new java.io.FileOutputStream(name + ".scr");
				java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(fileOutputStream);
				objectOutputStream.writeObject(schemaDocument);
				objectOutputStream.close();
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			33,
			96,
			128,
			127,
			6,
			140,
			103,
			159,
			31,
			97,
			134
		})]
		public static void SerializeHypercube(string name, object hyperCube)
		{
			try
			{
				java.io.FileOutputStream fileOutputStream = new java.io.FileOutputStream(name + ".scr");
				java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(fileOutputStream);
				objectOutputStream.writeObject(hyperCube);
				objectOutputStream.close();
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
		}

		[LineNumberTable(new byte[]
		{
			48,
			96,
			128,
			108,
			108,
			159,
			40,
			98,
			135
		})]
		[Signature("(Ljava/lang/String;)Ljava/util/List<Lcom/brarozo/xbrl/validator/common/HyperCube;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static java.util.List DeSerializeHypercube(string name)
		{
			try
			{
				// No ".scr" suffix is added here, so callers pass the full file name written by
				// SerializeHypercube. The cast expects the stored object to be a List.
				return (java.util.List)new java.io.ObjectInputStream(new java.io.FileInputStream(name)).readObject();
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
			// Reached only when opening, reading or casting failed.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			62,
			96,
			128,
			127,
			6,
			140,
			103,
			159,
			31,
			97,
			134
		})]
		public static void SerializeLinkBaseObject(string name, LinkbaseDocument linkBaseDocument)
		{
			try
			{
				java.io.FileOutputStream fileOutputStream = new java.io.FileOutputStream(name + ".scr");
				java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(fileOutputStream);
				objectOutputStream.writeObject(linkBaseDocument);
				objectOutputStream.close();
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		// Routes the interface call through the virtual method so subclasses can override how
		// their state is stored.
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[HideFromJava]
		protected SerializeObj(SerializationInfo info, StreamingContext context)
		{
			Serialization.readObject(this, info);
		}

		[LineNumberTable(16)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SerializeObj()
		{
		}
	}
}
