/*
 * Entity whose Id is its data-annotation key, with Legajo, Nombre, a numeric Zona and Email,
 * matching the ACC_Supervisores table.
 */
using cash_supervisores.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace cash_supervisores.Models
{
    public class ACC_Supervisores:IEntity
    {
        [Key]
        public int Id { get; set; }
        public string Legajo { get; set; }
        public string Nombre { get; set; }
        public int Zona { get; set; }
        public string Email { get; set; }
    }
}
