/*
 * Scans a fixed schema file line by line and prints the byte offset that follows each line
 * containing "SubscriptionLicensingAndOtherRevenues". I/O errors are reported by printing their
 * message.
 */
namespace com.brarozo.xbrl.validator.common
{
	using System;
	
	public class LineNumber : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(11)]
		public LineNumber() : base()
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 159, 112, 108, 136, 127, 5, 136, 103, 136, 127, 11, 240, 60, 232, 71, 159, 12, 130, 145})]
		public static void  main(System.String[] args)
		{
			try
			{
				java.io.File file = new java.io.File("D:\\atvi-20090630\\atvi-20090630.xsd");
				java.io.RandomAccessFile it = new java.io.RandomAccessFile(file, "r");
				// The byte length bounds the loop because every line takes at least one byte; for
				// a 10-byte file of 3 lines the loop runs 10 times, and the last 7 reads return
				// null and are skipped.
				int linecount = (int) it.length();
				java.lang.System.@out.println(new java.lang.StringBuilder("Length: ").append(it.getFilePointer()).ToString());
				it.seek(0L);
				
				for (int i = 0; i < linecount; i++)
				{
					System.String line = it.readLine();

					if (line != null)
					{
						System.String line_ = line;
						if (line_.Contains("SubscriptionLicensingAndOtherRevenues"))
						{
							java.lang.System.@out.print(it.getFilePointer());
						}
					}
				}
				it.close();
			}
			catch (java.io.IOException e)
			{
				java.lang.System.@out.println(e.getMessage());
			}
		}
	}
}
