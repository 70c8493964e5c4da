/*
 * Entity for the ACC_ClienteCasa table, named after the class because pluralization is turned off
 * in ApiDbContext. Most of its columns are nullable.
 */
using System;
using System.Web;
using cash_supervisores.Interfaces;

namespace cash_supervisores.Models
{
    public class ACC_ClienteCasa:IEntity
    {
        public int Id { get; set; }
        public int? ClienteNro { get; set; }
        public string ClienteNombre { get; set; }
        public string CUIT { get; set; }
        public string CasaNro { get; set; }
        public string CasaNombre { get; set; }
        public int? Jurisdiccion { get; set; }
        public int? Zona { get; set; }
        public string Supervisor { get; set; }
        public string Direccion { get; set; }
        /// <summary>
        /// This is nullable, and ClienteCasaController keeps only rows where it is true.
        /// </summary>
        public bool? Estado { get; set; }
        public DateTime? Falta { get; set; }
    }
}
