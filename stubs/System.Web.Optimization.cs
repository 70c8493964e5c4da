// Stand-in for System.Web.Optimization (Microsoft.AspNet.Web.Optimization, not served by NuGet):
// bundles are served at their virtual paths, by BundleModule (Web.config), as the files that their
// Include patterns match ({version} and * as wildcards), joined in order; no minification.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    public class Bundle
    {
        private readonly List<string> _includes = new List<string>();

        public Bundle(string virtualPath)
        {
            Path = virtualPath;
        }

        public string Path { get; private set; }

        public Bundle Include(params string[] virtualPaths)
        {
            _includes.AddRange(virtualPaths);
            return this;
        }

        internal IEnumerable<string> Files()
        {
            foreach (var include in _includes)
            {
                var folder = HostingEnvironment.MapPath(VirtualPathUtility.GetDirectory(include));
                var pattern = "^" + Regex.Escape(VirtualPathUtility.GetFileName(include)).Replace(@"\{version}", @"\d+(\.\d+)*").Replace(@"\*", ".*") + "$";
                foreach (var file in Directory.GetFiles(folder).Where(f => Regex.IsMatch(System.IO.Path.GetFileName(f), pattern)).OrderBy(f => f))
                {
                    yield return file;
                }
            }
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath) { }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath) { }
    }

    public class BundleCollection : List<Bundle>
    {
        public Bundle GetBundleFor(string virtualPath)
        {
            return this.FirstOrDefault(b => string.Equals(b.Path, virtualPath, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class BundleTable
    {
        private static readonly BundleCollection _bundles = new BundleCollection();

        public static BundleCollection Bundles
        {
            get { return _bundles; }
        }
    }

    public class BundleModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PostResolveRequestCache += (sender, e) =>
            {
                var context = ((HttpApplication)sender).Context;
                var bundle = BundleTable.Bundles.GetBundleFor(context.Request.AppRelativeCurrentExecutionFilePath);
                if (bundle == null)
                {
                    return;
                }
                var files = bundle.Files().ToList();
                context.Response.ContentType = MimeMapping.GetMimeMapping(files.FirstOrDefault() ?? bundle.Path);
                foreach (var file in files)
                {
                    context.Response.Write(File.ReadAllText(file) + "\n");
                }
                ((HttpApplication)sender).CompleteRequest();
            };
        }

        public void Dispose() { }
    }

    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths)
        {
            // Each path gives one tag pointing at that path as written. System.Web.Optimization
            // instead adds a hashed "?v=" query, or writes one tag per bundled file when
            // optimizations are off.
            return new HtmlString(string.Concat(paths.Select(p => "<script src=\"" + VirtualPathUtility.ToAbsolute(p) + "\"></script>\n")));
        }
    }

    public static class Styles
    {
        public static IHtmlString Render(params string[] paths)
        {
            return new HtmlString(string.Concat(paths.Select(p => "<link href=\"" + VirtualPathUtility.ToAbsolute(p) + "\" rel=\"stylesheet\"/>\n")));
        }
    }
}
