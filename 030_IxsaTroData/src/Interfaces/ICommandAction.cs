/*
 * Contract for a command that collects parameters and then runs once in one of several ways: a
 * non-query count, a scalar, a raw reader callback, an entity reader callback, or a list of
 * entities. Each way has a synchronous and an asynchronous form.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace IxsaTro.Data.Interfaces
{
    public interface ICommandAction
    {
        /// <summary>
        /// Returns a command so calls can be chained; callers in this code keep the returned value.
        /// </summary>
        ICommandAction WithParam(string name, object value);
        int ToExecuteNonQuery();
        Task<int> ToExecuteNonQueryAsync();
        object ToExecuteScalar();
        Task<object> ToExecuteScalarAsync();
        void ToExecuteDataReader(Action<DbDataReader> readerOperation);
        Task ToExecuteDataReaderAsync(Func<DbDataReader, Task> readerOperationAsync);
        void ToExecuteEntityReader<TEntity>(Action<IDbEntityReader<TEntity>> readerOperation)
            where TEntity : class, new();
        Task ToExecuteEntityReaderAsync<TEntity>(Func<IDbEntityReader<TEntity>, Task> readerOperationAsync)
            where TEntity : class, new();
        List<TEntity> ToQueryEntities<TEntity>()
            where TEntity : class, new();
        Task<List<TEntity>> ToQueryEntitiesAsync<TEntity>()
            where TEntity : class, new();
    }
}
