/*
 * Declares an empty model type with no properties or behavior.
 */
using System.Web;

namespace cash_supervisores.Models
{
    public class ClienteCasaFBM
    {
    }
}
