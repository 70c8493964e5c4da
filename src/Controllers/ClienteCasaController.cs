/*
 * Serves GET clientecasa/getallclientescasasValdatra by loading every client-house row through
 * ClienteCasaData, keeping a filtered subset and returning it as JSON. It answers 404 with a
 * message when nothing matches and 500 with a generic message when any step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;
using cash_supervisores.Data;
using cash_supervisores.Models;

namespace cash_supervisores.Controllers
{
    [RoutePrefix("clientecasa")]
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class ClienteCasaController : ApiController
    {
        private readonly ClienteCasaData _clienteCasaData;

        public ClienteCasaController()
        {
            _clienteCasaData = new ClienteCasaData();
        }

        [HttpGet]
        [Route("getallclientescasasValdatra")]
        [EnableCors(origins: "*", headers: "*", methods: "*")]
        public IHttpActionResult GetClientesCasas()
        {
            try
            {
                // Estado is nullable, so rows with a null or false Estado are dropped, while a
                // null ClienteNro passes the != 1 test and is kept. The filter runs in memory
                // after the whole table has been loaded.
                var result = _clienteCasaData.List().Where(c => c.Estado == true && (c.ClienteNombre != "VALDATRA S. A." || c.ClienteNombre.Contains("VALDATRA S. A."))&& c.ClienteNro != 1).ToList();
                
                if (result.Any()) 
                {
                    return Json(result);

                }
                else
                {
                    return Content(HttpStatusCode.NotFound, new { Message = "No se encontraron clientes casas" });
                }
                    
            }
            catch (Exception) 
            { 
                return Content(HttpStatusCode.InternalServerError, new {Message = "Error interno del servidor"});
            }
        }
    }
}
