/*
 * Base for database connectors that run SQL through chained command actions; a derived class
 * supplies the provider-specific connection. RunCommand returns an action that opens its own
 * connection for each execution and disposes it afterwards. CreateScopedAction opens one
 * connection and returns a scope whose commands all reuse it until the scope is disposed. Both
 * kinds of action share CommandActionBase, which gets its builder from CreateCommandBuilder and
 * differs only in how it obtains a connection. Entity mappers, entity metadata and table schema
 * reading are built on the same command path.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using IxsaTro.Data.Helpers;
using IxsaTro.Data.Interfaces;

namespace IxsaTro.Data
{
    public abstract class DbConnector : IDbConnector
    {
        /// <summary>
        /// Returns an unopened connection; every caller in this class opens it and is responsible
        /// for disposing it.
        /// </summary>
        public abstract DbConnection CreateConnection();

        /// <summary>
        /// When overridden to true, ExtractTableInfo tells the table-info builder to compare field
        /// names without regard to case.
        /// </summary>
        public virtual bool CaseInsensitiveFieldNames => false;

        /// <summary>
        /// Any exception from creating or opening the connection is caught and reported as false.
        /// The connection is disposed as soon as it has opened.
        /// </summary>
        public virtual bool TestConnection()
        {
            try
            {
                using (var connection = CreateConnection())
                {
                    connection.Open();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public virtual async Task<bool> TestConnectionAsync()
        {
            try
            {
                using (var connection = CreateConnection())
                {
                    await connection.OpenAsync();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The connection is already open when the scope is returned. The caller must dispose the
        /// scope to close it.
        /// </summary>
        public IScopedDbAction CreateScopedAction()
        {
            var connection = CreateConnection();
            connection.Open();
            return new ScopedDbAction(this, connection);
        }

        /// <summary>
        /// The "WHERE 1=0" query returns no rows, but the reader still reports the column schema,
        /// one schema row per column. Each schema row is passed to the builder. The table name goes
        /// into the SQL text as-is, so it must already be a valid identifier for the provider.
        /// </summary>
        public IDbTableInfo ExtractTableInfo(string tableName)
        {
            var infoBuilder = new DbTableInfoBuilder(tableName);

            RunCommand($"SELECT * FROM {tableName} WHERE 1=0").
                ToExecuteDataReader(reader =>
                {
                    var schemaTable = reader.GetSchemaTable();
                    for (var rowIndex = 0; rowIndex < schemaTable.Rows.Count; rowIndex++)
                    {
                        infoBuilder.AddFieldInfo(schemaTable.Rows[rowIndex]);
                    }
                });

            // This is applied after all fields are added, just before the info is built.
            if (CaseInsensitiveFieldNames)
            {
                infoBuilder.CaseInsensitiveFieldName();
            }

            return infoBuilder.Build();
        }

        public async Task<IScopedDbAction> CreateScopedActionAsync()
        {
            var connection = CreateConnection();
            await connection.OpenAsync();
            return new ScopedDbAction(this, connection);
        }

        /// <summary>
        /// The scope, and with it the connection, is disposed when the delegate returns or throws.
        /// </summary>
        public void PerformDbOperation(Action<IScopedDbAction> dbOperation)
        {
            using (var scope = CreateScopedAction())
            {
                dbOperation(scope);
            }
        }

        /// <summary>
        /// The delegate's task is awaited inside the using block, so the connection stays open
        /// until the whole asynchronous operation finishes.
        /// </summary>
        public async Task PerformDbOperationAsync(Func<IScopedDbAction, Task> dbOperation)
        {
            using (var scope = await CreateScopedActionAsync())
            {
                await dbOperation(scope);
            }
        }

        /// <summary>
        /// The connection closes as soon as the delegate returns. A lazily evaluated result, such
        /// as an unread enumerable tied to a reader, cannot be used after this method returns.
        /// </summary>
        public TResult PerformDbOperation<TResult>(Func<IScopedDbAction, TResult> dbOperation)
        {
            using (var scope = CreateScopedAction())
            {
                return dbOperation(scope);
            }
        }

        public async Task<TResult> PerformDbOperationAsync<TResult>(Func<IScopedDbAction, Task<TResult>> dbOperation)
        {
            using (var scope = await CreateScopedActionAsync())
            {
                return await dbOperation(scope);
            }
        }

        /// <summary>
        /// Every execution method on the returned action opens and closes its own connection.
        /// Parameters added with WithParam are kept between executions.
        /// </summary>
        public ICommandAction RunCommand(string sqlCommand)
        {
            return new RunOnceCommandAction(this, sqlCommand);
        }

        /// <summary>
        /// This method is overridable, and every command action gets its builder from it, so a
        /// provider can substitute a builder subclass here.
        /// </summary>
        public virtual DbCommandBuilder CreateCommandBuilder(string sqlCommand)
        {
            return new DbCommandBuilder(sqlCommand);
        }

        public virtual DbEntityMapper<TEntity> GetEntityMapper<TEntity>()
            where TEntity : class, new()
        {
            return new DbEntityMapper<TEntity>(this);
        }

        public virtual DbEntityMetaInfo<TEntity> GetEntityMetaInfo<TEntity>()
        {
            return new DbEntityMetaInfo<TEntity>();
        }

        /// <summary>
        /// Wraps a single open connection for a sequence of commands. Builders, mappers and
        /// metadata are still obtained from the connector.
        /// </summary>
        private class ScopedDbAction : IScopedDbAction
        {
            readonly IDbAction _db;
            /// <summary>
            /// This field is set to null on dispose, and that null marks the scope as disposed.
            /// </summary>
            DbConnection _connection;

            public ScopedDbAction(IDbAction db, DbConnection connection)
            {
                _db = db;
                _connection = connection;
            }

            /// <summary>
            /// Throws ObjectDisposedException once the scope is disposed. Actions created earlier
            /// keep their own reference to the disposed connection.
            /// </summary>
            public ICommandAction RunCommand(string sqlCommand)
            {
                if (null == _connection)
                {
                    throw new ObjectDisposedException(nameof(ScopedDbAction));
                }

                return new ConnectionRetainedCommandAction(_db, sqlCommand, _connection);
            }

            /// <summary>
            /// Returns a new connection from the connector, not the scope's open connection.
            /// </summary>
            public DbConnection CreateConnection()
            {
                return _db.CreateConnection();
            }

            public DbCommandBuilder CreateCommandBuilder(string sqlCommand)
            {
                return _db.CreateCommandBuilder(sqlCommand);
            }

            public DbEntityMapper<TEntity> GetEntityMapper<TEntity>()
                where TEntity : class, new()
            {
                return _db.GetEntityMapper<TEntity>();
            }

            public DbEntityMetaInfo<TEntity> GetEntityMetaInfo<TEntity>()
            {
                return _db.GetEntityMetaInfo<TEntity>();
            }

            /// <summary>
            /// A second call does nothing, because the field has already been cleared.
            /// </summary>
            public void Dispose()
            {
                if (null != _connection)
                {
                    _connection.Dispose();
                    _connection = null;
                }
            }

            /// <summary>
            /// Runs every execution on the scope's connection and never opens or disposes it; the
            /// scope owns its lifetime.
            /// </summary>
            private class ConnectionRetainedCommandAction : CommandActionBase
            {
                private readonly DbConnection _connection;

                public ConnectionRetainedCommandAction(IDbAction db, string sqlCommand, DbConnection connection)
                    : base(db, sqlCommand)
                {
                    _connection = connection;
                }

                protected override TResult ConnectionContextAction<TResult>(Func<DbConnection, TResult> contextAction)
                {
                    return contextAction(_connection);
                }

                protected override Task<TResult> ConnectionContextActionAsync<TResult>(Func<DbConnection, Task<TResult>> contextActionAsync)
                {
                    return contextActionAsync(_connection);
                }
            }
        }

        /// <summary>
        /// Creates the builder once, in the constructor. Parameters accumulate across WithParam
        /// calls, and every execution builds a new command containing all of them. Subclasses
        /// decide only where the connection comes from and how long it lives.
        /// </summary>
        private abstract class CommandActionBase : ICommandAction
        {
            readonly IDbAction _db;
            readonly DbCommandBuilder _cmdBuilder;

            protected abstract TResult ConnectionContextAction<TResult>(Func<DbConnection, TResult> contextAction);
            protected abstract Task<TResult> ConnectionContextActionAsync<TResult>(Func<DbConnection, Task<TResult>> contextActionAsync);

            public CommandActionBase(IDbAction db, string sqlCommand)
            {
                _db = db;
                _cmdBuilder = _db.CreateCommandBuilder(sqlCommand);
            }

            /// <summary>
            /// Returns the same instance so calls can be chained. A repeated name throws from the
            /// builder's dictionary.
            /// </summary>
            public ICommandAction WithParam(string name, object value)
            {
                _cmdBuilder.AddParam(name, value);
                return this;
            }

            /// <summary>
            /// Each execution builds its own command and disposes it, so the action can be executed
            /// more than once.
            /// </summary>
            public int ToExecuteNonQuery()
            {
                return this.ConnectionContextAction(connection =>
                {
                    using (var cmd = _cmdBuilder.Build(connection))
                    {
                        return cmd.ExecuteNonQuery();
                    }
                });
            }

            public Task<int> ToExecuteNonQueryAsync()
            {
                return this.ConnectionContextActionAsync(async connection =>
                {
                    using (var cmd = _cmdBuilder.Build(connection))
                    {
                        return await cmd.ExecuteNonQueryAsync();
                    }
                });
            }

            public object ToExecuteScalar()
            {
                return this.ConnectionContextAction(connection =>
                {
                    using (var cmd = _cmdBuilder.Build(connection))
                    {
                        return cmd.ExecuteScalar();
                    }
                });
            }

            public Task<object> ToExecuteScalarAsync()
            {
                return this.ConnectionContextActionAsync(async connection =>
                {
                    using (var cmd = _cmdBuilder.Build(connection))
                    {
                        return await cmd.ExecuteScalarAsync();
                    }
                });
            }

            /// <summary>
            /// The reader is disposed as soon as the callback returns, so all reading must happen
            /// inside the callback. The dummy 0 lets the method reuse the result-returning
            /// connection wrapper.
            /// </summary>
            public void ToExecuteDataReader(Action<DbDataReader> readerOperation)
            {
                this.ConnectionContextAction(connection =>
                {
                    using (var cmd = _cmdBuilder.Build(connection))
                    {
                        using (var reader = cmd.ExecuteReader())
                        {
                            readerOperation(reader);
                        }
                    }
                    return 0; // no need to get any result
                });
            }

            /// <summary>
            /// The reader callback is awaited before the reader and command are disposed.
            /// </summary>
            public Task ToExecuteDataReaderAsync(Func<DbDataReader, Task> readerOperationAsync)
            {
                return this.ConnectionContextActionAsync(async connection =>
                {
                    using (var cmd = _cmdBuilder.Build(connection))
                    {
                        using (var dataReader = await cmd.ExecuteReaderAsync())
                        {
                            await readerOperationAsync(dataReader);
                        }
                    }
                    return 0; // no need to get any result
                });
            }

            /// <summary>
            /// The entity reader wraps the data reader, and its column mappings are computed when
            /// it is created. It is valid only inside the callback.
            /// </summary>
            public void ToExecuteEntityReader<TEntity>(Action<IDbEntityReader<TEntity>> readerOperation)
                where TEntity : class, new()
            {
                ToExecuteDataReader(dataReader =>
                {
                    var entityReader = _db.GetEntityMapper<TEntity>().GetEntityReader(dataReader);
                    readerOperation(entityReader);
                });
            }

            public Task ToExecuteEntityReaderAsync<TEntity>(Func<IDbEntityReader<TEntity>, Task> readerOperationAsync)
                where TEntity : class, new()
            {
                return ToExecuteDataReaderAsync(async dataReader =>
                {
                    var entityReader = _db.GetEntityMapper<TEntity>().GetEntityReader(dataReader);
                    await readerOperationAsync(entityReader);
                });
            }

            /// <summary>
            /// Reads until the entity reader returns null at the end of the rows. An empty result
            /// gives an empty list, not null.
            /// </summary>
            public List<TEntity> ToQueryEntities<TEntity>()
                where TEntity : class, new()
            {
                var entityList = new List<TEntity>();

                ToExecuteEntityReader<TEntity>(entityReader =>
                {
                    for (var entity = entityReader.Read(); null != entity; entity = entityReader.Read())
                    {
                        entityList.Add(entity);
                    }
                });
                return entityList;
            }

            public async Task<List<TEntity>> ToQueryEntitiesAsync<TEntity>()
                where TEntity : class, new()
            {
                var entityList = new List<TEntity>();

                await ToExecuteEntityReaderAsync<TEntity>(async entityReader =>
                {
                    for (var entity = await entityReader.ReadAsync(); null != entity; entity = await entityReader.ReadAsync())
                    {
                        entityList.Add(entity);
                    }
                });
                return entityList;
            }
        }

        /// <summary>
        /// Opens a new connection for each execution and disposes it as soon as the callback's
        /// result is produced.
        /// </summary>
        private class RunOnceCommandAction : CommandActionBase
        {
            /// <summary>
            /// The base class keeps its reference private, so this subclass keeps its own reference
            /// to create connections.
            /// </summary>
            readonly IDbAction _db;

            public RunOnceCommandAction(IDbAction db, string sqlCommand)
                : base(db, sqlCommand)
            {
                _db = db;
            }

            protected override TResult ConnectionContextAction<TResult>(Func<DbConnection, TResult> contextAction)
            {
                using (var connection = _db.CreateConnection())
                {
                    connection.Open();
                    return contextAction(connection);
                }
            }

            /// <summary>
            /// The callback is awaited inside the using block, so the connection is not disposed
            /// before the asynchronous work completes.
            /// </summary>
            protected override async Task<TResult> ConnectionContextActionAsync<TResult>(Func<DbConnection, Task<TResult>> contextActionAsync)
            {
                using (var conn = _db.CreateConnection())
                {
                    await conn.OpenAsync();
                    return await contextActionAsync(conn);
                }
            }
        }
    }
}
