/*
 * Extends IDbAction with connection testing, reading a table's column schema, and creating scoped
 * actions. The PerformDbOperation overloads take a callback that receives an IScopedDbAction, with
 * or without a result and in synchronous or asynchronous form.
 */
using System;
using System.Threading.Tasks;

namespace IxsaTro.Data.Interfaces
{
    public interface IDbConnector : IDbAction
    {
        bool CaseInsensitiveFieldNames { get; }

        bool TestConnection();

        Task<bool> TestConnectionAsync();

        IDbTableInfo ExtractTableInfo(string tableName);

        IScopedDbAction CreateScopedAction();

        Task<IScopedDbAction> CreateScopedActionAsync();

        void PerformDbOperation(Action<IScopedDbAction> dbOperation);

        Task PerformDbOperationAsync(Func<IScopedDbAction, Task> dbOperation);

        TResult PerformDbOperation<TResult>(Func<IScopedDbAction, TResult> dbOperation);

        Task<TResult> PerformDbOperationAsync<TResult>(Func<IScopedDbAction, Task<TResult>> dbOperation);
    }
}
