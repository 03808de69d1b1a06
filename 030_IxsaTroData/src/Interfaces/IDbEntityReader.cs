/*
 * Contract for reading entities one at a time, synchronously or asynchronously.
 */
using System.Threading.Tasks;

namespace IxsaTro.Data.Interfaces
{
    public interface IDbEntityReader<TEntity>
    {
        TEntity Read();

        Task<TEntity> ReadAsync();
    }
}
