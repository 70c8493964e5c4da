/*
 * Repository over ACC_Supervisores whose List method supplies SupervisorController with every row.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using cash_supervisores.Interfaces;
using cash_supervisores.Models;

namespace cash_supervisores.Data
{
    public class SupervisorData:IRepository<ACC_Supervisores>
    {
        public void Delete(int id)
        {
            throw new NotImplementedException();
        }

        public ACC_Supervisores GetById(int id)
        {
            throw new NotImplementedException();
        }

        public void Insert(ACC_Supervisores entity)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<ACC_Supervisores> List()
        {
            // The context lives only for this call and is disposed before the caller sees the
            // result.
            using (var db = new ApiDbContext())
            {
                // ToList executes the query while the context is still open. An empty table gives
                // an empty list, which the controller turns into a 404.
                var queryResult = db.ACC_Supervisores.ToList();
                return queryResult;
            }
        }

        public void Update(ACC_Supervisores entity)
        {
            throw new NotImplementedException();
        }
    }
}
