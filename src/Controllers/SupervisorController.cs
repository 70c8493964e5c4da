/*
 * Serves GET supervisor/getallsupervisores, returning every ACC_Supervisores row loaded by
 * SupervisorData as JSON. It answers 404 with a message when none exist and 500 with a generic
 * message when loading throws.
 */
using Microsoft.SharePoint.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;
using cash_supervisores.Data;
using cash_supervisores.Models;

namespace cash_supervisores.Controllers
{
    [RoutePrefix("supervisor")]
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class SupervisorController : ApiController
    {
        private readonly SupervisorData _supervisorData;

        public SupervisorController() 
        { 
            _supervisorData = new SupervisorData();
        }

        [HttpGet]
        [Route("getallsupervisores")]

        public IHttpActionResult GetSupervisores()
        {
            try
            {
                // List materializes the whole table, so Any below runs in memory and does not
                // query again.
                var result = _supervisorData.List();

                if (result.Any())
                {
                    return Json(result);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, new { Message = "No se encontraron supervisores" });

                }
            }
            catch (Exception) 
            {
                return Content(HttpStatusCode.InternalServerError, new { Message = "Error interno del servidor" });
            }
        }

    }
}
