using System.Diagnostics.CodeAnalysis;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using cash_supervisores.Areas.HelpPage.Models;
using System.Net.Http.Headers;
using System.Net.Http;

namespace cash_supervisores.Areas.HelpPage
{
    /// <summary>
    /// Use this class to customize the Help Page.
    /// For example you can set a custom <see cref="System.Web.Http.Description.IDocumentationProvider"/> to supply the documentation
    /// or you can provide the samples for the requests/responses.
    /// </summary>
    public static class HelpPageConfig
    {
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is a generated method.")]
        public static void Register(HttpConfiguration config)
        {
            // Every request and response sample for "application/bson" on the help page shows this
            // fixed text instead of a serialized body.
            config.SetSampleForMediaType(
               new TextSample("Binary JSON content. See http://bsonspec.org for details."),
               new MediaTypeHeaderValue("application/bson"));
        }
    }
}
