/*
 * Serves GET gerentezonal/getallgerenteszonales, returning every ACC_GerentesZonales row loaded by
 * GerenteZonalData as JSON. It answers 404 with a message when the table is empty and 500 when
 * loading throws.
 */
using cash_supervisores.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;

namespace cash_supervisores.Controllers
{
    [RoutePrefix("gerentezonal")]
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class GerenteZonalController : ApiController
    {
        private readonly GerenteZonalData _gerenteZonalData;

        /// <summary>
        /// Web API builds a controller per request, so a new data object is created for every call.
        /// </summary>
        public GerenteZonalController() 
        { 
            _gerenteZonalData = new GerenteZonalData();
        }

        [HttpGet]
        [Route("getallgerenteszonales")]

        public IHttpActionResult GetGerentesZonales()
        {
            try
            {
                var result = _gerenteZonalData.List();

                if (result.Any())
                {
                    return Json(result);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, new { Message = "No se encontraron gerentes zonales" });

                }
            }
            catch (Exception) 
            {
                return Content(HttpStatusCode.InternalServerError, new { Message = "Error interno del servidor" });
            }
        }

    }
}
