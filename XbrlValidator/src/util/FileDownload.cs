/*
 * Fetches resources over HTTP with java.net connections, then either saves the body to a local
 * file or returns it as a string. The two-argument download splits an address at its last slash
 * into a base and a file name. The three-argument overload rejoins them into the URL, appends the
 * name to destPath to form the target file, and has writeFile stream the response to disk.
 * writeFile and connect both open the connection through getHttpConnection and configure it the
 * same way before reading. Progress is logged through one log4j logger created in the static
 * constructor.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using org.apache.log4j;
using java.io;
using java.net;
using ikvm.@internal;
namespace com.brarozo.xbrl.validator.util
{
	public class FileDownload : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void me()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			45,
			148,
			137,
			117,
			116,
			186,
			127,
			0,
			116
		})]
		public static bool download(string address, string destPath)
		{
			FileDownload.logger.log(Level.INFO, "Entering download method which takes a String as parameter, of FileDown" +
				"load");
			int num = java.lang.String.instancehelper_lastIndexOf(address, 47);
			if (num >= 0 && num < java.lang.String.instancehelper_length(address) - 1)
			{
				FileDownload.logger.log(Level.INFO, "Exiting from download method of FileDownload ");
				return FileDownload.download(java.lang.String.instancehelper_substring(address, 0, num), java.lang.String.instancehelper_substring(address, num + 1), destPath);
			}
			// Reached when the address has no slash or ends with one, since no file name can then
			// be taken from it.
			global::java.lang.System.err.println(new java.lang.StringBuilder().append("Could not figure out local file name for ").append(address).toString());
			FileDownload.logger.log(Level.INFO, "Exiting from download method of FileDownload ");
			return false;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			155,
			148,
			130,
			108,
			159,
			37,
			97,
			149,
			134,
			148
		})]
		public static HttpURLConnection getHttpConnection(string address)
		{
			FileDownload.logger.log(Level.INFO, "Entering getHttpConnection method of FileDownload");
			// Stays null if the URL is malformed or opening fails; the error is logged and null is
			// returned.
			java.net.HttpURLConnection httpURLConnection = null;
			try
			{
				java.net.URL url = new java.net.URL(address);
				// An http or https address yields an HttpURLConnection; any other scheme makes
				// this cast throw, and the catch below turns that into a null result.
				httpURLConnection = (java.net.HttpURLConnection)url.openConnection();
			}
			catch (Exception ex)
			{
				Exception e = ex;
				FileDownload.logger.log(Level.ERROR, "Error in getHttpConnection method, of FileDownload:", e);
				java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			FileDownload.logger.log(Level.INFO, "Exiting from getHttpConnection method, of FileDownload ");
			return httpURLConnection;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			5,
			148,
			103,
			134,
			103,
			135,
			103,
			140,
			103,
			108,
			140,
			96,
			101,
			104,
			6,
			204,
			102,
			127,
			0,
			148
		})]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException"
		})]
		public static java.io.File writeFile(string address, string writeLocation)
		{
			FileDownload.logger.log(Level.INFO, "Entering writeFile method which takes Two Strings as parameter, of FileD" +
				"ownload");
			// If getHttpConnection returned null, the first setter call throws, so callers of
			// writeFile see an exception rather than a null file.
			java.net.HttpURLConnection httpConnection = FileDownload.getHttpConnection(address);
			// setFollowRedirects is static, so it changes redirect handling for every
			// HttpURLConnection in the process, not only this one.
			java.net.HttpURLConnection.setFollowRedirects(true);
			httpConnection.setDoInput(true);
			httpConnection.setDoOutput(true);
			httpConnection.setUseCaches(true);
			// Passes back the method the connection already reports, so the request method is left
			// as it was.
			httpConnection.setRequestMethod(httpConnection.getRequestMethod());
			// Reading the response sends the request, and an HTTP failure here throws before the
			// local file is opened.
			java.io.InputStream inputStream = httpConnection.getInputStream();
			java.io.File file = new java.io.File(writeLocation);
			// Opening the output stream creates the file or truncates an existing one at
			// writeLocation.
			java.io.FileOutputStream fileOutputStream = new java.io.FileOutputStream(file);
			int num;
			// Copies one byte at a time until read returns -1 at end of stream, flushing after
			// every byte.
			while ((num = inputStream.read()) != -1)
			{
				fileOutputStream.write(num);
				fileOutputStream.flush();
			}
			fileOutputStream.close();
			global::java.lang.System.@out.println(new java.lang.StringBuilder().append("File Downloaded at path: ").append(writeLocation).toString());
			FileDownload.logger.log(Level.INFO, "Exiting from writeFile method of FileDownload ");
			return file;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			33,
			148,
			159,
			16,
			127,
			80,
			98,
			97
		})]
		public static bool download(string address, string localFileName, string destPath)
		{
			FileDownload.logger.log(Level.INFO, "Entering download method which takes Two Strings as parameter, of FileD" +
				"ownload");
			global::java.lang.System.@out.println(new java.lang.StringBuilder().append("Downloading File : ").append(address).append("/").append(localFileName).toString());
			try
			{
				// The URL joins address and name with a slash, but the target path is destPath
				// directly followed by the name, so destPath needs its own trailing separator; for
				// example, C:/tmp/ with a.xml gives C:/tmp/a.xml.
				FileDownload.writeFile(new java.lang.StringBuilder().append(java.lang.String.valueOf(address)).append("/").append(localFileName).toString(), new java.lang.StringBuilder().append(java.lang.String.valueOf(destPath)).append(localFileName).toString());
			}
			catch (Exception ex)
			{
				// Any exception from writeFile, whether from connecting, reading or writing,
				// becomes false.
				return false;
			}
			return true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			173,
			148,
			135,
			134,
			103,
			103,
			103,
			140,
			113,
			96,
			139,
			101,
			40,
			170,
			148
		})]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException"
		})]
		public static string connect(string address)
		{
			FileDownload.logger.log(Level.INFO, "Entering connect method which takes String as parameter, of FileDownload" +
				"");
			java.net.HttpURLConnection httpConnection = FileDownload.getHttpConnection(address);
			java.net.HttpURLConnection.setFollowRedirects(true);
			httpConnection.setDoInput(true);
			httpConnection.setDoOutput(true);
			httpConnection.setUseCaches(true);
			httpConnection.setRequestMethod(httpConnection.getRequestMethod());
			// The body is decoded with the platform default charset.
			java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.InputStreamReader(httpConnection.getInputStream()));
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			string text;
			// Lines are appended without their line breaks, so a body with lines a and b comes
			// back as ab.
			while ((text = bufferedReader.readLine()) != null)
			{
				stringBuffer.append(text);
			}
			FileDownload.logger.log(Level.INFO, "Exiting from connect method of FileDownload ");
			return stringBuffer.toString();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			63,
			148,
			116
		})]
		public static void main(string[] args)
		{
			FileDownload.logger.log(Level.INFO, "Entering main method of FileDownload");
			FileDownload.logger.log(Level.INFO, "Exiting from main method of FileDownload ");
		}
		/// <summary>
		/// Shared by every method for entry, exit and error messages, and assigned in the static
		/// constructor before any static method runs.
		/// </summary>
		private static Logger logger;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort)9)]
		public FileDownload() : base()
		{
		}
		static FileDownload()
		{
			FileDownload.logger = Logger.getLogger(ClassLiteral<FileDownload>.Value);
		}
	}
}
