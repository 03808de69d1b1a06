/*
 * Builds INSERT, UPDATE, SELECT and DELETE statements for an entity from its table and field
 * metadata, then runs them through RunCommand. Every placeholder is written as "@" plus the
 * property name, and the same name is used when binding the value with WithParam. Key lookups bind
 * positional arguments to the primary fields in metadata order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxsaTro.Data.Interfaces;

namespace IxsaTro.Data.Extensions
{
    public static class DbActionExtension
    {
        /// <summary>
        /// Column list and value list both follow AllFields order, so column i pairs with
        /// placeholder i; each placeholder is then bound from the matching property value.
        /// </summary>
        public static int Insert<TEntity>(this IDbAction db, TEntity entity)
        {
            var metaInfo = db.GetEntityMetaInfo<TEntity>();

            var cmd = db
                .RunCommand($"INSERT INTO {metaInfo.TableName} ({ExtractFieldList(metaInfo)}) VALUES ({ExtractValueList(metaInfo)})");

            cmd = InjectCmdParameters(metaInfo.AllFields, entity, cmd);

            return cmd.ToExecuteNonQuery();
        }

        /// <summary>
        /// SET covers the non-key fields and WHERE the key fields, and values for all fields are
        /// bound, so the key columns are matched by the entity's current key values.
        /// </summary>
        public static int Update<TEntity>(this IDbAction db, TEntity entity)
        {
            var metaInfo = db.GetEntityMetaInfo<TEntity>();

            var cmd = db
                .RunCommand($"UPDATE {metaInfo.TableName} SET {GetUpdateParameterList(metaInfo)} WHERE {PrimaryKeysSelector(metaInfo)}");

            cmd = InjectCmdParameters(metaInfo.AllFields, entity, cmd);

            return cmd.ToExecuteNonQuery();
        }

        /// <summary>
        /// Results are ordered by the primary key columns, in the order PrimaryFields lists them.
        /// </summary>
        public static List<TEntity> GetAll<TEntity>(this IDbAction db)
            where TEntity : class, new()
        {
            var metaInfo = db.GetEntityMetaInfo<TEntity>();

            return db
                .RunCommand($"SELECT {ExtractFieldList(metaInfo)} FROM {metaInfo.TableName} " +
                            $"ORDER BY {string.Join(", ", metaInfo.PrimaryFields.Select(p => p.FieldName))}")
                .ToQueryEntities<TEntity>();
        }

        public static TEntity GetByPrimary<TEntity>(this IDbAction db, params object[] args)
            where TEntity : class, new()
        {
            var metaInfo = db.GetEntityMetaInfo<TEntity>();

            var cmd = db
                .RunCommand($"SELECT {ExtractFieldList(metaInfo)} FROM {metaInfo.TableName} WHERE {PrimaryKeysSelector(metaInfo)}");

            cmd = InjectCmdParameters(metaInfo.PrimaryFields, args, cmd);

            return cmd.ToQueryEntities<TEntity>().FirstOrDefault();
        }

        public static int DeleteByPrimary<TEntity>(this IDbAction db, params object[] args)
        {
            var metaInfo = db.GetEntityMetaInfo<TEntity>();

            var cmd = db
                .RunCommand($"DELETE FROM {metaInfo.TableName} WHERE {PrimaryKeysSelector(metaInfo)}");

            cmd = InjectCmdParameters(metaInfo.PrimaryFields, args, cmd);

            return cmd.ToExecuteNonQuery();
        }

        private static String PrimaryKeysSelector<TEntity>(DbEntityMetaInfo<TEntity> metaInfo) =>
            string.Join(" AND ", metaInfo.PrimaryFields.Select(info => $"{info.FieldName}=@{info.PropName}"));

        private static String ExtractFieldList<TEntity>(DbEntityMetaInfo<TEntity> metaInfo) => 
            string.Join(",", metaInfo.AllFields.Select(info => info.FieldName));

        private static String ExtractValueList<TEntity>(DbEntityMetaInfo<TEntity> metaInfo) =>
            String.Join(",", metaInfo.AllFields.Select(info => $"@{info.PropName}"));

        private static String GetUpdateParameterList<TEntity>(DbEntityMetaInfo<TEntity> metaInfo) =>
            String.Join(",", metaInfo.AllFields.Except(metaInfo.PrimaryFields).Select(info => $"{info.FieldName}=@{info.PropName}"));

        /// <summary>
        /// WithParam's return value is kept each time, so the chain works even if the command
        /// returns a new instance.
        /// </summary>
        private static ICommandAction InjectCmdParameters<TEntity>(
            IEnumerable<DbEntityMetaInfo<TEntity>.FieldInfo> fields, TEntity entity, ICommandAction cmd)
        {
            foreach (var info in fields)
            {
                cmd = cmd.WithParam($"@{info.PropName}", info.GetPropValue(entity));
            }

            return cmd;
        }

        /// <summary>
        /// Needs at least as many arguments as fields; fewer throws IndexOutOfRangeException, and
        /// extra arguments are ignored.
        /// </summary>
        private static ICommandAction InjectCmdParameters<TEntity>(
            IEnumerable<DbEntityMetaInfo<TEntity>.FieldInfo> fields, Object[] args, ICommandAction cmd)
        {
            int i = 0;
            foreach (var info in fields)
            {
                cmd = cmd.WithParam($"@{info.PropName}", args[i++]);
            }

            return cmd;
        }
    }
}
