/*
 * Walks a folder tree and, for each schema file found, writes a newly constructed SchemaDocument
 * to disk with Java object serialization, in a file named after that schema. listFilesAndFolders
 * drives the walk recursively and calls SerializeObject; SerializeLinkBaseObject does the same for
 * a LinkbaseDocument. The class also bridges .NET serialization to the Java mechanism through
 * GetObjectData and its protected constructor.
 */
namespace com.brarozo.xbrl.validator.common
{
	using System;

	[Serializable()]
	[IKVM.Attributes.Implements(new System.String[]{"java.io.Serializable"})]
	public class SerializeObj : java.lang.Object, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(15)]
		public SerializeObj() : base()
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 164, 134, 204, 128, 118, 191, 3, 135, 135, 109, 179, 105, 106, 159, 4, 103, 127, 28, 174, 102, 255, 27, 48, 236, 91})]
		public static System.String listFilesAndFolders(System.String folder)
		{
			// Stays "NULL" for an empty folder; otherwise the method returns whatever the last
			// entry set, either a file path or a nested call's result, so the path that comes back
			// depends on the listing order.
			System.String result = "NULL";
			java.io.File dir = new java.io.File(folder);
			if (!dir.exists() || !dir.isDirectory())
			{
				// A missing folder or a path that names a plain file is reported as a message
				// string, not as an exception.
				return new java.lang.StringBuilder("Folder named: ").append(folder).append(" does not exist.").ToString();
			}
			java.io.File[] files = dir.listFiles();
			for (int i = 0; i < files.Length; i++)
			{
				if (files[i].isDirectory())
				{
					result = listFilesAndFolders(files[i].getAbsolutePath());
				}
				else
				{
					result = files[i].getAbsolutePath();
					System.String filePath = files[i].getAbsolutePath();
					System.String filePath_0 = filePath;
					// The test matches ".xsd" anywhere in the full path, not just as the
					// extension.
					if (filePath_0.Contains(".xsd"))
					{
						com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument = new com.brarozo.xbrl.validator.dao.SchemaDocument();
						System.String filePath_1 = filePath;
						// Every dot is replaced, including dots in folder names: "D:\conf\a.xsd"
						// becomes "D:\conf\a-xsd", and SerializeObject then writes
						// "D:\conf\a-xsd.scr".
						filePath = filePath_1.Replace(".", "-");
						SerializeObject(filePath, schemaDocument);
					}
					else
					{
						new com.brarozo.xbrl.validator.dao.LinkbaseDocument();
						System.String filePath_3 = filePath;
						filePath_3.Replace(".", "-");
					}
				}
			}
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{17, 96, 128, 127, 6, 140, 103, 159, 31, 97, 134})]
		public static void  SerializeObject(System.String name, com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument)
		{
			try
			{
				java.io.FileOutputStream fileOut = new java.io.FileOutputStream(new java.lang.StringBuilder().append(name).append(".scr").ToString());
				java.io.ObjectOutputStream out_Renamed = new java.io.ObjectOutputStream(fileOut);
				out_Renamed.writeObject(schemaDocument);
				out_Renamed.close();
			}
			catch (System.Exception ex)
			{
				// Java exceptions, such as a failure to open the output file, are printed and
				// swallowed so the walk continues; anything ikvm does not map to
				// java.lang.Exception is rethrown.
				java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{32, 96, 128, 127, 6, 140, 103, 159, 31, 97, 134})]
		public static void  SerializeLinkBaseObject(System.String name, com.brarozo.xbrl.validator.dao.LinkbaseDocument linkBaseDocument)
		{
			try
			{
				java.io.FileOutputStream fileOut = new java.io.FileOutputStream(new java.lang.StringBuilder().append(name).append(".scr").ToString());
				java.io.ObjectOutputStream out_Renamed = new java.io.ObjectOutputStream(fileOut);
				out_Renamed.writeObject(linkBaseDocument);
				out_Renamed.close();
			}
			catch (System.Exception ex)
			{
				java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{48, 255, 36, 69, 97, 134})]
		public static void  main(System.String[] Args)
		{
			try
			{
				listFilesAndFolders("D:\\conf");
			}
			catch (System.Exception ex)
			{
				java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
		}
		
		[IKVM.Attributes.HideFromJava()]
		protected virtual void  GetObjectData(System.Runtime.Serialization.SerializationInfo a, System.Runtime.Serialization.StreamingContext b)
		{
			// Hands the .NET serialization data to ikvm's Serialization.writeObject, so .NET
			// serializers store this object through the Java serialization machinery.
			ikvm.@internal.Serialization.writeObject(this, a);
		}
		void  System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo p0, System.Runtime.Serialization.StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}
		
		// .NET deserialization calls this constructor for ISerializable types; it restores the
		// object's state through ikvm's Serialization.readObject.
		[IKVM.Attributes.HideFromJava()]
		protected SerializeObj(System.Runtime.Serialization.SerializationInfo a, System.Runtime.Serialization.StreamingContext b) : base()
		{
			ikvm.@internal.Serialization.readObject(this, a);
		}
	}
}
