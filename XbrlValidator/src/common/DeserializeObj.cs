/*
 * Walks a folder tree recursively, reads back each file whose absolute path contains "-xsd" or
 * "-xml" as a SerializeObj through Java object serialization, and tallies those files in a shared
 * static counter. The entry point samples heap usage and the clock before and after one walk over
 * a fixed folder, then prints both along with the final tally. Read failures are printed and
 * skipped, so one bad file does not stop the walk.
 */
namespace com.brarozo.xbrl.validator.common
{
	using System;
	
	public class DeserializeObj : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 157, 143, 134, 204, 128, 118, 191, 1, 135, 135, 109, 179, 105, 99, 102, 96, 96, 191, 4, 110, 110, 159, 40, 98, 167, 108, 159, 9, 159, 4, 110, 110, 159, 40, 98, 167, 108, 255, 4, 28, 236, 109, 111})]
		public static System.String listFilesAndFolders(System.String folder)
		{
			java.lang.System.@out.println("***********************************************");
			// Stays "NULL" only when the folder is empty. Otherwise each entry overwrites it, so
			// the caller gets the value from the last entry processed, which is either a path or a
			// nested call's result.
			System.String result = "NULL";
			java.io.File dir = new java.io.File(folder);
			// A missing path or a plain file returns a message instead of being walked, and prints
			// no closing separator.
			if (!dir.exists() || !dir.isDirectory())
			{
				return new java.lang.StringBuilder("Folder named: ").append(folder).append(" does not exist.").ToString();
			}
			java.io.File[] files = dir.listFiles();
			for (int i = 0; i < files.Length; i++)
			{
				if (files[i].isDirectory())
				{
					// The nested call updates the same static count, so matches in subfolders add
					// to one tally.
					result = listFilesAndFolders(files[i].getAbsolutePath());
				}
				else
				{
					result = files[i].getAbsolutePath();
					System.String filePath = result;
					new com.brarozo.xbrl.validator.common.SerializeObj();
					// The test runs on the whole absolute path, so "-xsd" or "-xml" in any parent
					// folder name also matches. "-xsd" is checked first, so a path containing both
					// is counted once, under this branch.
					if (filePath.Contains("-xsd"))
					{
						try
						{
							java.io.FileInputStream fileIn = new java.io.FileInputStream(filePath);
							java.io.ObjectInputStream objectIn = new java.io.ObjectInputStream(fileIn);
							com.brarozo.xbrl.validator.common.SerializeObj loadedObject = (com.brarozo.xbrl.validator.common.SerializeObj) objectIn.readObject();
						}
						catch (System.Exception ex)
						{
							// Only exceptions that map to a Java exception are printed and
							// swallowed; anything else is rethrown and ends the walk.
							java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
							if (e == null)
							{
								throw;
							}
							e.printStackTrace();
						}
						// Incremented after the try, so a file that fails to deserialize still
						// counts.
						count++;
						java.lang.System.@out.println(new java.lang.StringBuilder("count").append(count).ToString());
					}
					else
					{
						System.String filePath_2 = filePath;
						if (filePath_2.Contains("-xml"))
						{
							try
							{
								java.io.FileInputStream fileIn_1 = new java.io.FileInputStream(filePath);
								java.io.ObjectInputStream objectIn_1 = new java.io.ObjectInputStream(fileIn_1);
								com.brarozo.xbrl.validator.common.SerializeObj loadedObject_1 = (com.brarozo.xbrl.validator.common.SerializeObj) objectIn_1.readObject();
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
							count++;
							java.lang.System.@out.println(new java.lang.StringBuilder("count").append(count).ToString());
						}
					}
				}
			}
			java.lang.System.@out.println("***********************************************");
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(9)]
		public DeserializeObj() : base()
		{
		}
		/// <summary>
		/// Never reset here, so a second walk in the same process adds on top of the first total.
		/// </summary>
		internal static int count;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{30, 107, 107, 139, 100, 103, 127, 4, 127, 35, 96, 96, 96, 96, 96, 96, 96, 128, 107, 127, 4, 107, 107, 139, 132, 127, 35, 159, 74, 98, 135})]
		public static void  main(System.String[] Args)
		{
			long freeMemory = java.lang.Runtime.getRuntime().freeMemory();
			long totalMemory = java.lang.Runtime.getRuntime().totalMemory();
			long maxMemory = java.lang.Runtime.getRuntime().maxMemory();
			// Used memory is the heap currently allocated minus the part of it still free, in
			// bytes.
			long usedMemory = totalMemory - freeMemory;
			long startTime = java.lang.System.currentTimeMillis();
			java.lang.System.@out.println(new java.lang.StringBuilder("==================").append(java.lang.System.currentTimeMillis()).ToString());
			// Integer division by 1048576 (1024 × 1024) turns bytes into whole megabytes and
			// truncates, so 3,670,016 bytes prints as 3.
			java.lang.System.@out.println(new java.lang.StringBuilder().append(usedMemory / 1048576).append(" of ").append(maxMemory / 1048576).append(" MB used").ToString());
			try
			{
				listFilesAndFolders("D:\\conf");
				java.lang.System.@out.println(new java.lang.StringBuilder("count").append(count).ToString());
				freeMemory = java.lang.Runtime.getRuntime().freeMemory();
				totalMemory = java.lang.Runtime.getRuntime().totalMemory();
				maxMemory = java.lang.Runtime.getRuntime().maxMemory();
				usedMemory = totalMemory - freeMemory;
				java.lang.System.@out.println(new java.lang.StringBuilder().append(usedMemory / 1048576).append(" of ").append(maxMemory / 1048576).append(" MB used").ToString());
				// Prints the start and end times in milliseconds; their difference is the run
				// time, so 1000 and 4500 mean 3.5 seconds.
				java.lang.System.@out.println(new java.lang.StringBuilder().append(startTime).append("==================").append(java.lang.System.currentTimeMillis()).ToString());
			}
			catch (System.Exception ex)
			{
				// Uses the same mapping as the walk: Java exceptions are printed, and others
				// propagate out of main.
				java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (e == null)
				{
					throw;
				}
				e.printStackTrace();
			}
		}
	}
}
