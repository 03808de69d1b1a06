using System;
using System.IO;
using System.Linq;
using IxsaTro.COM;
using IxsaTro.COM.App.Entities;

namespace HostExample
{
    /// <summary>
    /// Plays the VFP host of IxsaTro.COM: a log with a file logger, the VFP connector on a data
    /// folder, then each of the seven master tables called late-bound as the host calls them.
    /// Arguments: data folder, log file, key, user.
    /// </summary>
    internal static class AccountingData
    {
        public static int Run(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: HostExample accountingdata <data folder> <log file> <key> <user>");
                return 2;
            }
            string folder = args[0], key = args[2], user = args[3];

            var factory = new Factory();
            var log = factory.CreateLog();
            log.AddLogger(factory.CreateFileLogger("file", args[1]));
            log.EnableInternalLog(true);
            var events = (IxsaTro.COM.Core.CustomLogger)factory.CreateCustomLogger("events");
            events.LogInfo += message => Console.WriteLine("LogInfo event: " + message);
            log.AddLogger(events);

            var missing = Path.Combine(folder, "missing");
            Console.WriteLine($"TestConnection({missing}) = {factory.CreateVfpDbConnector(missing).TestConnection()}");
            var connector = factory.CreateVfpDbConnector(folder);
            Console.WriteLine($"TestConnection({folder}) = {connector.TestConnection()}");
            var context = factory.CreateDbContext(connector);

            foreach (var table in new object[] { context.GetBUSINESS(), context.GetICREGION(), context.GetICAREA(), context.GetICAGENT(), context.GetBANK(), context.GetARCUST(), context.GetAPVEND() })
            {
                var name = table.GetType().Name;
                log.Info($"{name}: create, insert, get, update, list, delete {key}");
                var entity = (IDbBaseEntity)Call(table, "CreateEntity");
                entity.SetFieldValues(Fill(entity.GetDataStructureArray(), (string)Call(table, "KeyFieldName"), key));
                Call(table, "Insert", entity);
                var fields = entity.GetFieldNameList();
                var k = Array.IndexOf(fields, Call(table, "KeyFieldName"));
                var values = ((IDbBaseEntity)Call(table, "Get", key)).GetFieldValues();
                Console.WriteLine($"{name}.Get({key}): {fields[k]}={values[k]} {fields[k + 1]}={values[k + 1]} ({entity.GetFieldCount()} fields)");
                values[k + 1] = "changed by " + user;
                entity.SetFieldValues(values);
                Call(table, "Update", entity);
                Console.WriteLine($"{name}.Update: {fields[k + 1]}={((IDbBaseEntity)Call(table, "Get", key)).GetValueByName(fields[k + 1])}");
                var all = Call(table, "GetAll");
                var rows = (object[,])Call(all, "GetDataTableArray");
                Console.WriteLine($"{name}.GetAll: Count={Call(all, "Count")} array [{rows.GetLength(0)},{rows.GetLength(1)}]");
                for (var r = 0; r < rows.GetLength(0); r++)
                    Console.WriteLine("  " + string.Join(" | ", Enumerable.Range(0, Math.Min(4, rows.GetLength(1))).Select(c => rows[r, c])));
                Console.WriteLine($"{name}.Delete({key}) = {Call(table, "Delete", key)}");
            }

            var customers = context.GetARCUST();
            var customer = customers.CreateEntity();
            ((IDbBaseEntity)customer).SetFieldValues(Fill(((IDbBaseEntity)customer).GetDataStructureArray(), customers.KeyFieldName, key));
            customer = customers.InsertTracked(customer, user);
            Console.WriteLine($"ARCUST.InsertTracked: created_by={customer.created_by} created_on={customer.created_on:s} updated_by={customer.updated_by}");
            customer = customers.Get(key);
            customer = customers.UpdateTracked(customer, user + "2");
            customer = customers.Get(key);
            Console.WriteLine($"ARCUST.UpdateTracked: created_by={customer.created_by} updated_by={customer.updated_by} updated_on={customer.updated_on:s}");
            customers.Delete(key);
            Console.WriteLine($"ARCUST.Get(NO-SUCH-KEY) = {customers.Get("NO-SUCH-KEY")?.ToString() ?? "null"}");
            log.RemoveLogger("events");
            log.Info("done");
            return 0;
        }

        /// <summary>
        /// One value per row of the data structure array, by its type letter, as a host's record
        /// would give them: text cut to the field width, the key in the key field.
        /// </summary>
        private static object[] Fill(object[,] structure, string keyField, string key)
        {
            var values = new object[structure.GetLength(0)];
            for (var i = 0; i < values.Length; i++)
            {
                var text = keyField.Equals((string)structure[i, 0], StringComparison.OrdinalIgnoreCase) ? key : $"{structure[i, 0]} {key}".ToLower();
                switch ((string)structure[i, 1])
                {
                    case "C": values[i] = text.Substring(0, Math.Min(text.Length, (int)structure[i, 2])); break;
                    case "N": values[i] = (int)structure[i, 3] > 0 ? 12.5m : 3m; break;
                    case "L": values[i] = true; break;
                    case "I": values[i] = 7; break;
                    default: values[i] = DateTime.Today; break;
                }
            }
            return values;
        }

        /// <summary>
        /// A late-bound call, the way the host reaches the COM objects.
        /// </summary>
        private static object Call(object target, string member, params object[] args)
        {
            var property = target.GetType().GetProperty(member);
            return property != null ? property.GetValue(target) : target.GetType().GetMethod(member).Invoke(target, args);
        }
    }
}
