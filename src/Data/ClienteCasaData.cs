/*
 * Repository for ACC_ClienteCasa whose List method returns the whole table for
 * ClienteCasaController to filter.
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
    public class ClienteCasaData:IRepository<ACC_ClienteCasa>
    {
        public void Delete(int id)
        {
            throw new NotImplementedException();
        }

        public ACC_ClienteCasa GetById(int id)
        {
            throw new NotImplementedException();
        }

        public void Insert(ACC_ClienteCasa entity)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<ACC_ClienteCasa> List()
        {
            // A fresh context is created on each call and disposed on return, so no tracking or
            // connection outlives the call.
            using (var db = new ApiDbContext())
            {
                // ToList runs the query before disposal, because a deferred query would fail when
                // enumerated after the context is gone.
                var queryResult = db.ACC_ClienteCasa.ToList();
                return queryResult;
            }
        }

        public void Update(ACC_ClienteCasa entity)
        {
            throw new NotImplementedException();
        }
    }
}
