// Stand-in for Microsoft.SharePoint.Client (SharePoint Online CSOM, not served by NuGet; the site and
// its sign-in can't be reached from here). The site's lists are JSON files, one per list named after
// its title, in the folder that the appSetting "SharePointListsPath" names; credentials are taken as given.
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading.Tasks;
using System.Web.Hosting;
using Newtonsoft.Json;

namespace Microsoft.SharePoint.Client
{
    public class ClientContext : System.IDisposable
    {
        private readonly List<ListItemCollection> _loaded = new List<ListItemCollection>();

        public ClientContext(string webFullUrl)
        {
            Url = webFullUrl;
        }

        public string Url { get; }
        public ICredentials Credentials { get; set; }
        public Web Web { get; } = new Web();

        public void Load(ListItemCollection items)
        {
            _loaded.Add(items);
        }

        public Task ExecuteQueryAsync()
        {
            var folder = HostingEnvironment.MapPath(ConfigurationManager.AppSettings["SharePointListsPath"]);
            foreach (var items in _loaded)
            {
                var file = Path.Combine(folder, items.ListTitle + ".json");
                if (!System.IO.File.Exists(file))
                {
                    throw new ServerException("List '" + items.ListTitle + "' does not exist at site with URL '" + Url + "'.");
                }
                items.Clear();
                items.AddRange(JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(System.IO.File.ReadAllText(file))
                    .Select(fields => new ListItem { FieldValues = fields }));
            }
            _loaded.Clear();
            // The files are read synchronously and a completed task is returned, unlike CSOM,
            // which sends the batch to the site.
            return Task.CompletedTask;
        }

        public void Dispose() { }
    }

    public class SharePointOnlineCredentials : ICredentials
    {
        private readonly NetworkCredential _credential;

        public SharePointOnlineCredentials(string username, SecureString password)
        {
            _credential = new NetworkCredential(username, password);
        }

        public NetworkCredential GetCredential(System.Uri uri, string authType)
        {
            return _credential;
        }
    }

    public class ServerException : System.Exception
    {
        public ServerException(string message) : base(message) { }
    }

    public class Web
    {
        public ListCollection Lists { get; } = new ListCollection();
    }

    public class ListCollection
    {
        public List GetByTitle(string title)
        {
            return new List { Title = title };
        }
    }

    public class List
    {
        public string Title { get; set; }

        /// <summary>
        /// The CamlQuery is ignored and every item in the list's file is returned, whereas CSOM
        /// applies the query's filter.
        /// </summary>
        public ListItemCollection GetItems(CamlQuery query)
        {
            return new ListItemCollection { ListTitle = Title };
        }
    }

    public class CamlQuery
    {
        public static CamlQuery CreateAllItemsQuery()
        {
            return new CamlQuery();
        }
    }

    public class ListItem
    {
        public Dictionary<string, object> FieldValues { get; set; }
    }

    public class ListItemCollection : List<ListItem>
    {
        internal string ListTitle { get; set; }
    }
}
