// Stand-in for java.net URL / URLConnection / HttpURLConnection as 007 calls them (it
// downloads missing taxonomy files), over System.Net.WebRequest. Failures are thrown as
// Java's java.io exceptions: MalformedURLException for a bad address, FileNotFoundException
// for a 404/410 response, IOException otherwise.
using System;
using System.Net;

namespace java.net
{
    /// <summary>
    /// openConnection picks HttpURLConnection for HTTP requests, and connect keeps the error
    /// response of a failed request, so callers read its status code instead of catching an
    /// exception.
    /// </summary>
    [Serializable]
    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException(string message) : base(message) { }
    }

    [Serializable]
    public sealed class URL : java.lang.Object
    {
        private readonly Uri uri;
        private readonly string spec;

        public URL(string spec)
        {
            // Java's constructor also rejects an unknown protocol; this stub accepts any absolute
            // URI, reports "no protocol" for every parse failure, and leaves the protocol check to
            // openConnection.
            if (spec == null || !Uri.TryCreate(spec, UriKind.Absolute, out uri))
                throw new MalformedURLException(spec == null ? "null" : "no protocol: " + spec);
            this.spec = spec;
        }

        public URLConnection openConnection()
        {
            WebRequest request;
            try { request = WebRequest.Create(uri); }
            catch (NotSupportedException e) { throw new MalformedURLException("unknown protocol: " + uri.Scheme + " (" + e.Message + ")"); }
            return request is HttpWebRequest ? new HttpURLConnection(this, (HttpWebRequest)request) : new URLConnection(this, request);
        }

        public override string toString() { return spec; }
    }

    public class URLConnection : java.lang.Object
    {
        protected readonly URL url;
        protected readonly WebRequest request;
        protected WebResponse response;
        protected bool doInput = true, doOutput, useCaches = true;

        internal URLConnection(URL url, WebRequest request) { this.url = url; this.request = request; }

        public void setDoInput(bool value) { doInput = value; }
        public void setDoOutput(bool value) { doOutput = value; }
        public void setUseCaches(bool value) { useCaches = value; }

        public virtual void connect()
        {
            if (response != null) return;
            try { response = request.GetResponse(); }
            catch (WebException e)
            {
                response = e.Response;
                if (response == null) throw new java.io.IOException(e.Message, e);
            }
        }

        public virtual java.io.InputStream getInputStream()
        {
            connect();
            return new java.io.DotNetInputStream(response.GetResponseStream());
        }
    }

    public class HttpURLConnection : URLConnection
    {
        private static bool followRedirects = true;

        internal HttpURLConnection(URL url, HttpWebRequest request) : base(url, request) { }

        private HttpWebRequest http { get { return (HttpWebRequest)request; } }

        public static void setFollowRedirects(bool set) { followRedirects = set; }
        public string getRequestMethod() { return request.Method; }
        public void setRequestMethod(string method) { request.Method = method; }

        public override void connect()
        {
            http.AllowAutoRedirect = followRedirects;
            if (!useCaches) http.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
            base.connect();
        }

        public int getResponseCode()
        {
            connect();
            return (int)((HttpWebResponse)response).StatusCode;
        }

        public override java.io.InputStream getInputStream()
        {
            int code = getResponseCode();
            if (code == 404 || code == 410) throw new java.io.FileNotFoundException(url.toString());
            if (code >= 400) throw new java.io.IOException("Server returned HTTP response code: " + code + " for URL: " + url.toString());
            return base.getInputStream();
        }

        public void disconnect()
        {
            if (response != null) response.Close();
        }
    }
}
