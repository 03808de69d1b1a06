/*
 * Contract for running SQL text and for producing the connection, command builder, entity mapper
 * and entity metadata that a provider supplies.
 */
using System.Data.Common;

namespace IxsaTro.Data.Interfaces
{
    public interface IDbAction
    {
        ICommandAction RunCommand(string sqlCommand);

        DbConnection CreateConnection();

        DbCommandBuilder CreateCommandBuilder(string sqlCommand);

        DbEntityMapper<TEntity> GetEntityMapper<TEntity>() where TEntity : class, new();

        DbEntityMetaInfo<TEntity> GetEntityMetaInfo<TEntity>();
    }
}
