/*
 * Repository over ACC_GerentesZonales whose List method loads the entire table for
 * GerenteZonalController.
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
    public class GerenteZonalData:IRepository<ACC_GerentesZonales>
    {
        public void Delete(int id)
        {
            throw new NotImplementedException();
        }

        public ACC_GerentesZonales GetById(int id)
        {
            throw new NotImplementedException();
        }

        public void Insert(ACC_GerentesZonales entity)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<ACC_GerentesZonales> List()
        {
            // Each call opens and disposes its own context, so calls share no state.
            using (var db = new ApiDbContext())
            {
                // Every row is materialized inside the using block, so the list stays usable after
                // disposal. An empty table yields an empty list rather than null.
                var queryResult = db.ACC_GerentesZonales.ToList();
                return queryResult;
            }
        }

        public void Update(ACC_GerentesZonales entity)
        {
            throw new NotImplementedException();
        }
    }
}
