/*
 * Repository over Usuario whose List method returns every user row for UsuarioController to filter
 * by role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;
using cash_supervisores.Interfaces;
using cash_supervisores.Models;

namespace cash_supervisores.Data
{
    public class UsuarioData:IRepository<Usuario>
    {
        public void Delete(int id)
        {
            throw new NotImplementedException();
        }

        public Usuario GetById(int id)
        {
            throw new NotImplementedException();
        }

        public void Insert(Usuario entity)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Usuario> List()
        {
            // A short-lived context per call, disposed when the using block ends.
            using (var db = new ApiDbContext())
            {
                // Loads all users, not only supervisors, because the role filter runs afterwards
                // in memory in the controller.
                var queryResult = db.Usuario.ToList();
                return queryResult;
            }
        }

        public void Update(Usuario entity)
        {
            throw new NotImplementedException();
        }
    }
}
