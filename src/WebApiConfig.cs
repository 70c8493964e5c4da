/*
 * Configures Web API by enabling CORS so the EnableCors attributes take effect. It maps attribute
 * routes first, then the conventional api/{controller}/{id} route with id optional.
 */
using System.Web;
using System.Web.Http;

namespace cash_supervisores
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.EnableCors();

            // Rutas de API web
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
