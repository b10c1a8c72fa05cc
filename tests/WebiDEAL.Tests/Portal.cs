/*
 * Gives each test its own temporary copy of the portal's data folder and points the application
 * settings at it. It then builds controllers with just enough HTTP context to run their actions
 * outside a web server: route values, an in-memory session holding the login, and a posted form.
 * The constructor copies the data and feeds Web.config's appSettings through Set, which writes
 * into the process-wide configuration. Dispose deletes the copy. Because those settings are static
 * and shared, tests run one at a time, as the assembly attribute requires.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebiDEAL.Tests
{
    /// <summary>
    /// A fresh copy of the portal's seed data for each test, with the settings pointed at it, and
    /// controllers set up as MVC runs them (route values, session, request).
    /// </summary>
    public class Portal : IDisposable
    {
        /// <summary>
        /// Ends in a slash because paths under it, such as Db, are joined by plain string
        /// concatenation.
        /// </summary>
        public readonly string Root;
        public readonly string Db;

        public Portal()
        {
            Root = Path.Combine(Path.GetTempPath(), "WebiDEAL" + Guid.NewGuid().ToString("N")) + "/";
            Db = Root + "XmlDataBase/";
            Copy(Path.Combine(SourceDir(), "WebiDEAL", "Data"), Root);
            foreach (var add in System.Xml.Linq.XDocument.Load(Path.Combine(SourceDir(), "WebiDEAL", "Web.config")).Root.Element("appSettings").Elements("add"))
                Set(add.Attribute("key").Value, add.Attribute("value").Value);
            // Set after the Web.config loop so this copy's folder replaces whatever repository
            // path Web.config ships.
            Set("RepositoryPath", Root);
        }

        public static string SourceDir([System.Runtime.CompilerServices.CallerFilePath] string file = "")
        {
            // The caller's source path is filled in at compile time. Every caller here lives in
            // tests/WebiDEAL.Tests, so going up two folders reaches the folder holding WebiDEAL
            // and the test projects.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));
        }

        /// <summary>
        /// Copies recursively. File.Copy without overwrite throws when a target file exists, so the
        /// destination must be new, as a fresh temp folder or an unused return folder is.
        /// </summary>
        public static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>
        /// Mono builds ConfigurationSettings.AppSettings anew from the loaded configuration on each
        /// read, so the value is set in that configuration. HttpUtility's first use puts System.Web's
        /// configuration system in its place, so the client one is kept, HttpUtility is used once, and the client one is put back.
        /// </summary>
        static object clientSystem;

        public static void Set(string key, string value)
        {
            // The first call keeps the client configuration system and then triggers HttpUtility's
            // swap. Every call then puts the kept one back before writing, so the values land
            // where later reads look.
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            if (clientSystem == null)
            {
                clientSystem = field.GetValue(null);
                HttpUtility.HtmlEncode("<");
            }
            object system = clientSystem;
            field.SetValue(null, system);
            var config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(system, null);
            // Removed before adding so the key ends up holding this value alone, whether it came
            // from Web.config or an earlier call.
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
        }

        public void Dispose()
        {
            // xUnit makes a new instance for each test and disposes it afterwards, so each test's
            // copy is deleted when that test ends.
            Directory.Delete(Root, true);
        }

        public T Controller<T>(string login, string action = "Index", NameValueCollection form = null, HttpFileCollectionBase files = null) where T : Controller, new()
        {
            var controller = new T();
            var route = new RouteData(new Route("{controller}/{action}/{id}", null), null);
            // Filled as MVC routing would, e.g. BankDetailController gives controller
            // "BankDetail".
            route.Values["controller"] = typeof(T).Name.Replace("Controller", "");
            route.Values["action"] = action;
            // Each controller gets a new context and session, so nothing one controller stores is
            // seen by another. With no form posted, an empty collection keeps Form from being
            // null, while Files may stay null. A null login leaves LoginId unset.
            var context = new Context(new Request(form ?? new NameValueCollection(), files));
            if (login != null) context.Session["LoginId"] = login;
            controller.ControllerContext = new ControllerContext(context, route, controller);
            return controller;
        }

        /// <summary>
        /// Only Session and Request are overridden; any other member an action touches throws
        /// NotImplementedException from HttpContextBase.
        /// </summary>
        public class Context : HttpContextBase
        {
            readonly HttpSessionStateBase session = new Session();
            readonly HttpRequestBase request;
            public Context(HttpRequestBase request) { this.request = request; }
            public override HttpSessionStateBase Session { get { return session; } }
            public override HttpRequestBase Request { get { return request; } }
        }

        public class Session : HttpSessionStateBase
        {
            readonly Dictionary<string, object> items = new Dictionary<string, object>();
            /// <summary>
            /// A missing key reads as null instead of throwing, and Add replaces an existing entry.
            /// </summary>
            public override object this[string name] { get { object v; return items.TryGetValue(name, out v) ? v : null; } set { items[name] = value; } }
            public override void Add(string name, object value) { items[name] = value; }
            public override void Abandon() { items.Clear(); }
        }

        public class Request : HttpRequestBase
        {
            readonly NameValueCollection form;
            readonly HttpFileCollectionBase files;
            public Request(NameValueCollection form, HttpFileCollectionBase files = null) { this.form = form; this.files = files; }
            public override NameValueCollection Form { get { return form; } }
            public override HttpFileCollectionBase Files { get { return files; } }
        }
    }
}
