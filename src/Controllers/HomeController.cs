/*
 * Answers GET on the application root with status 200 and a JSON welcome message.
 */
using System.Web.Http;
using System.Web.Http.Cors;

namespace cash_supervisores.Controllers
{
    public class HomeController : ApiController
    {
        [HttpGet]
        [Route("~/")]
        [EnableCors(origins: "*", headers: "*", methods: "*")]
        public IHttpActionResult Index()
        {
            return Ok(new
            {
                message = "¡Bienvenido a la API de Servicios Producción Valdatra!"
            });
        }
    }
}
