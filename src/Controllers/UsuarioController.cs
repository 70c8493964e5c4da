/*
 * Serves GET usuario/getallusuariossupervisores by loading all Usuario rows through UsuarioData
 * and keeping those whose Roles contains SUPERVISOR. It returns the result as JSON, with 404 when
 * no row qualifies and 500 when anything throws.
 */
using cash_supervisores.Data;
using cash_supervisores.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;

namespace cash_supervisores.Controllers
{
    [RoutePrefix("usuario")]
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class UsuarioController : ApiController
    {
        private readonly UsuarioData _usuarioData;

        public UsuarioController() 
        { 
            _usuarioData = new UsuarioData();
        }

        [HttpGet]
        [Route("getallusuariossupervisores")]

        public IHttpActionResult GetUsuariosSupervisores()
        {
            try
            {
                var result = _usuarioData.List();

                // The match is case-sensitive on the exact text SUPERVISOR. A row with null Roles
                // throws, and the catch turns that into a 500 for the whole request.
                var usuariosSupervisores = result.Where(u => u.Roles.Contains("SUPERVISOR")).ToList();

                if (usuariosSupervisores.Any())
                {
                    return Json(usuariosSupervisores);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, new { Message = "No se encontraron usuarios" });

                }
            }
            catch (Exception) 
            {
                return Content(HttpStatusCode.InternalServerError, new { Message = "Error interno del servidor" });
            }
        }
    }
}
