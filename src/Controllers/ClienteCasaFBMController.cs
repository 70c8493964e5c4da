/*
 * Reads a SharePoint Online list through the client object model and returns its items with status
 * 200. A ClientContext is opened on the configured site with SharePoint Online credentials, and
 * every item of the list named by _listTitle is queued for loading. A single request then executes
 * the batch. There is no catch, so a failed login or query goes to Web API's own error handling.
 */
using Microsoft.SharePoint.Client;
using System;
using System.Linq;
using System.Net;
using System.Security;


using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Cors;

namespace cash_supervisores.Controllers
{
    [RoutePrefix("clientecasaFBM")]
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class ClienteCasaFBMController : ApiController
    {
        private const string _username = "<username>";
        private const string _password = "<password>";
        private const string _siteUrl = "https://valdatra.sharepoint.com/sites/InventariodeMaquinas/";
        private const string _listTitle = "Servicios FBM";

        [HttpGet]
        [Route("sharepointclientescasaFBM")]
        [EnableCors(origins: "*", headers: "*", methods: "*")]
        public async Task<IHttpActionResult> GetSharePointData()
        {
            using (var ctx = new ClientContext(_siteUrl))
            {
                ctx.Credentials = new SharePointOnlineCredentials(_username, ConvertToSecureString(_password));

                var list = ctx.Web.Lists.GetByTitle(_listTitle);
                var camlQuery = CamlQuery.CreateAllItemsQuery();
                var items = list.GetItems(camlQuery);
                // Load only queues the request, and items stays unpopulated until
                // ExecuteQueryAsync runs.
                ctx.Load(items);
                await ctx.ExecuteQueryAsync();
                var listItems = items.ToList();

                return Content(HttpStatusCode.OK, listItems);
            }
        }

        /// <summary>
        /// Copies the password one character at a time into a SecureString, the form
        /// SharePointOnlineCredentials takes.
        /// </summary>
        private static SecureString ConvertToSecureString(string password)
        {
            var result = new SecureString();

            foreach (var letter in password)
            {
                result.AppendChar(letter);
            }

            return result;
        }
    }
}
