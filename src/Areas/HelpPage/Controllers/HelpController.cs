/*
 * Serves the API help pages. Index lists the API descriptions that Web API's explorer finds in the
 * global configuration. Api shows the one whose friendly id matches, with the samples kept in that
 * configuration.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Mvc;
using cash_supervisores.Areas.HelpPage.Models;

namespace cash_supervisores.Areas.HelpPage.Controllers
{
    /// <summary>
    /// El controlador que genera la documentación de la API.
    /// </summary>
    public class HelpController : Controller
    {
        private HttpConfiguration Configuration
        {
            get { return GlobalConfiguration.Configuration; }
        }

        public ActionResult Index()
        {
            return View(Configuration.Services.GetApiExplorer().ApiDescriptions);
        }

        public ActionResult Api(string apiId)
        {
            // First throws when no description has the given id, so an unknown apiId fails the
            // action instead of rendering an empty page.
            return View(new HelpPageApiModel
            {
                ApiDescription = Configuration.Services.GetApiExplorer().ApiDescriptions.First(d => d.GetFriendlyId() == apiId),
                Samples = Configuration.GetSamples()
            });
        }
    }
}
