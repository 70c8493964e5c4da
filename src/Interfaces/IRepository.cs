/*
 * Generic read, insert, update and delete contract over IEntity types, with lookup and deletion by
 * integer id.
 */
using System.Collections.Generic;

namespace cash_supervisores.Interfaces
{
    public interface IRepository<T> where T : IEntity
    {
        IEnumerable<T> List();
        T GetById(int id);
        void Insert(T entity);
        void Update(T entity);
        void Delete(int id);
    }
}
