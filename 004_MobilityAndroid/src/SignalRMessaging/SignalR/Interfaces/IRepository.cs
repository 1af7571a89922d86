/*
 * Declares a generic store contract for chat entities that fetches all items as a list, adds one
 * and deletes one.
 */
namespace SignalRMessaging.SignalR.Interfaces
{
    using System.Collections.Generic;

    using Evtetro.WMS.Sync.Model;

    internal interface IRepository<T> where T : IChatEntity
    {
        List<T> FetchAll();

        void Add(T entity);

        void Delete(T entity);
    }
}
