using cash_supervisores.Interfaces;

namespace cash_supervisores.Models
{
    /// <summary>
    /// User entity whose Roles is one string, which the tests fill with comma-separated role names.
    /// </summary>
    public class Usuario:IEntity
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Email { get; set; }
        public string Roles { get; set; }
    }
}
