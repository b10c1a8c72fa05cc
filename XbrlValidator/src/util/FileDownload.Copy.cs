/*
 * Downloads files over HTTP with the Java networking classes, saves each response body to a local
 * path and appends that path to a shared list file. The two-argument download splits a URL at its
 * last slash to get the local file name. The three-argument download joins the parts back together
 * and calls writeFile. writeFile opens the connection through getHttpConnection, copies the body
 * byte by byte, then records the written path in the file named by
 * SharedDAO.getDOWNLOADFILEPATH(). connect instead returns a URL's body as a single string.
 */
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.dao;
using ikvm.@internal;
using java.io;
using java.lang;
using java.net;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.util
{
	public class FileDownload : Object
    {
        static FileDownload()
        {
			logger = Logger.getLogger(ClassLiteral<FileDownload>.Value);
		}

		private static Logger logger;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileDownload()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool download(string address, string destPath)
		{
			logger.log((Priority)Level.INFO, (object)"Entering download method which takes a String as parameter, of FileDownload");
			int val = address.LastIndexOf('/');
			if (val >= 0 && val < address.Length - 1)
			{
				logger.log((Priority)Level.INFO, (object)"Exiting from download method of FileDownload ");
				return download(address.Substring(0, val), address.Substring(val + 1), destPath);
			}
			java.lang.System.err.println(new StringBuilder().append("Could not figure out local file name for ").append(address).toString());
			logger.log((Priority)Level.INFO, (object)"Exiting from download method of FileDownload ");
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HttpURLConnection getHttpConnection(string address)
		{
			logger.log((Priority)Level.INFO, (object)"Entering getHttpConnection method of FileDownload");
			HttpURLConnection httpURLConnection = null;
			try
			{
				URL uRL = new URL(address);
				httpURLConnection = (HttpURLConnection)uRL.openConnection();
			}
			catch (global::System.Exception e)
			{
				// Only mapped exceptions that are java.lang.Exception are logged and swallowed,
				// leaving the null return. Anything else is rethrown.
				Exception exception = ikvm.runtime.Util.mapException(e) as Exception;
				if (exception == null)
				{
					throw;
				}
				logger.log((Priority)Level.ERROR, (object)"Error in getHttpConnection method, of FileDownload:", exception);
				exception.printStackTrace();
			}
			logger.log((Priority)Level.INFO, (object)"Exiting from getHttpConnection method, of FileDownload ");
			return httpURLConnection;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static File writeFile(string address, string writeLocation)
		{
			logger.log((Priority)Level.INFO, (object)"Entering writeFile method which takes Two Strings as parameter, of FileDownload");
			HttpURLConnection httpConnection = getHttpConnection(address);
			// setFollowRedirects is static, so it applies to every HttpURLConnection made
			// afterwards, not just this one.
			HttpURLConnection.setFollowRedirects(true);
			((URLConnection)httpConnection).setDoInput(true);
			((URLConnection)httpConnection).setDoOutput(true);
			((URLConnection)httpConnection).setUseCaches(true);
			// This sets the request method to the value it already holds.
			httpConnection.setRequestMethod(httpConnection.getRequestMethod());
			InputStream inputStream = ((URLConnection)httpConnection).getInputStream();
			File file = new File(writeLocation);
			FileOutputStream fileOutputStream = new FileOutputStream(file);
			int num;
			// read returns one byte as 0 to 255, or -1 at end of stream, and each byte is flushed
			// as it is written.
			while ((num = inputStream.read()) != -1)
			{
				fileOutputStream.write(num);
				fileOutputStream.flush();
			}
			fileOutputStream.close();
			File file2 = new File(SharedDAO.getDOWNLOADFILEPATH());
			FileOutputStream fileOutputStream2;
			// The list file is opened in append mode when it exists, so earlier entries are kept.
			if (!file2.exists())
			{
				file2.createNewFile();
				fileOutputStream2 = new FileOutputStream(file2);
			}
			else
			{
				fileOutputStream2 = new FileOutputStream(file2, true);
			}
			// Backslashes become forward slashes and each path ends with a newline. getBytes()
			// uses the platform default charset.
			fileOutputStream2.write(String.instancehelper_getBytes(new StringBuilder().append(writeLocation.Replace("\\", "/")).append("\n").toString()));
			fileOutputStream2.close();
			logger.log((Priority)Level.INFO, (object)"Exiting from writeFile method of FileDownload ");
			return file;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool download(string address, string localFileName, string destPath)
		{
			logger.log((Priority)Level.INFO, (object)"Entering download method which takes Two Strings as parameter, of FileDownload");
			try
			{
				// destPath is joined to the name with no separator, so "C:/tmp/" plus "b.xsd"
				// gives "C:/tmp/b.xsd".
				writeFile(new StringBuilder().append(address).append("/").append(localFileName).toString(), new StringBuilder().append(destPath).append(localFileName).toString());
			}
			catch (global::System.Exception e)
			{
				// Java exceptions from writeFile become a false result without logging, and all
				// others propagate.
				if (!(ikvm.runtime.Util.mapException(e) is Exception))
				{
					throw;
				}
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string connect(string address)
		{
			logger.log((Priority)Level.INFO, (object)"Entering connect method which takes String as parameter, of FileDownload");
			HttpURLConnection httpConnection = getHttpConnection(address);
			HttpURLConnection.setFollowRedirects(true);
			((URLConnection)httpConnection).setDoInput(true);
			((URLConnection)httpConnection).setDoOutput(true);
			((URLConnection)httpConnection).setUseCaches(true);
			httpConnection.setRequestMethod(httpConnection.getRequestMethod());
			BufferedReader bufferedReader = new BufferedReader(new InputStreamReader(((URLConnection)httpConnection).getInputStream()));
			StringBuffer stringBuffer = new StringBuffer();
			string text;
			// readLine drops line terminators, so the returned text has the lines joined with
			// nothing between them.
			while ((text = bufferedReader.readLine()) != null)
			{
				stringBuffer.append(text);
			}
			logger.log((Priority)Level.INFO, (object)"Exiting from connect method of FileDownload ");
			return stringBuffer.toString();
		}
	}
}
