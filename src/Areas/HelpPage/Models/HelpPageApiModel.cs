using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Web.Http.Description;

namespace cash_supervisores.Areas.HelpPage.Models
{
    /// <summary>
    /// Modelo de la página de una API: su descripción y las muestras por media type.
    /// </summary>
    public class HelpPageApiModel
    {
        public ApiDescription ApiDescription { get; set; }
        public IDictionary<MediaTypeHeaderValue, object> Samples { get; set; }
    }
}
