/*
 * Runs the host's calls against a fresh temporary data folder for each test. The constructor
 * creates the folder and runs the table script into vfpdata.sqlite through the Mono.Data.Sqlite
 * provider, and Dispose deletes the folder recursively. Tests reach tables through Context, which
 * builds a connector and a context on that folder. Tables with distinct entity types are driven by
 * reflection through Call. Fill derives a full value row from an entity's data structure array, so
 * rows can be written and compared without naming fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using IxsaTro.App.Data;
using IxsaTro.COM;
using IxsaTro.COM.App.Entities;
using IxsaTro.Data.DbConnectors.Vfp;
using Xunit;

namespace Tests.AccountingData
{
    /// <summary>
    /// The host's calls through IxsaTro.COM.Factory, on a data folder whose seven tables are made
    /// from 001_IxsaTroAppData/vfp-tables.sql in the engine that App.config names. One class, so
    /// the log's shared sinks see one test at a time.
    /// </summary>
    public class AccountingDataTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so this GUID name gives every test its
        /// own empty folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ixsatro-" + Guid.NewGuid().ToString("N"));
        private readonly Factory _factory = new Factory();

        public AccountingDataTests()
        {
            Directory.CreateDirectory(_folder);
            Execute(_folder, File.ReadAllText(Path.Combine(StandIn.RepoRoot, "001_IxsaTroAppData", "vfp-tables.sql")));
        }

        public void Dispose() => Directory.Delete(_folder, true);

        private static void Execute(string folder, string sql)
        {
            // The provider is found by invariant name, so it must be registered with
            // DbProviderFactories, or GetFactory throws ArgumentException.
            using (var connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection())
            {
                // The database file sits inside the folder, so Dispose's recursive delete removes
                // it too. Every caller creates the folder before calling.
                connection.ConnectionString = $"Data Source={folder}/vfpdata.sqlite";
                connection.Open();
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private IDbContext Context() => _factory.CreateDbContext(_factory.CreateVfpDbConnector(_folder));

        /// <summary>
        /// Calls a public method by name for tables whose static type is object. Two overloads of
        /// the name give AmbiguousMatchException, and an exception thrown by the method arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object target, string method, params object[] args) => target.GetType().GetMethod(method).Invoke(target, args);

        /// <summary>A value for each row of a data structure array, by its type letter; text fits the width.</summary>
        private static object[] Fill(object[,] structure, string keyField, string key, string text)
        {
            // Each structure row describes one field: column 0 is the name, 1 the type letter, 2
            // the width and 3 the decimal count, as the cases below read them.
            var values = new object[structure.GetLength(0)];
            for (var i = 0; i < values.Length; i++)
            {
                // The key field gets the key and every other field the shared text. Two calls with
                // the same arguments therefore give equal arrays, which the round-trip assertion
                // in the CRUD test relies on.
                var s = ((string)structure[i, 0]).Equals(keyField, StringComparison.OrdinalIgnoreCase) ? key : text;
                switch ((string)structure[i, 1])
                {
                    // Text is cut to the field width. With width 2, "tK2" becomes "tK", and
                    // shorter text is kept whole.
                    case "C": values[i] = s.Substring(0, Math.Min(s.Length, (int)structure[i, 2])); break;
                    // A numeric field with decimals gets 1.25m and one without gets 3m, both as
                    // decimal.
                    case "N": values[i] = (int)structure[i, 3] > 0 ? 1.25m : 3m; break;
                    case "L": values[i] = true; break;
                    case "I": values[i] = 7; break;
                    // Any type letter not matched above gets the same fixed DateTime.
                    default: values[i] = new DateTime(2024, 3, 1, 10, 30, 0); break;
                }
            }
            return values;
        }

        private static IEntityARCUST NewCustomer(ITblARCUST customers, string key)
        {
            // Only builds and fills the entity, with "x" in every text field other than the key.
            // Callers insert it themselves.
            var customer = customers.CreateEntity();
            ((IDbBaseEntity)customer).SetFieldValues(Fill(((IDbBaseEntity)customer).GetDataStructureArray(), customers.KeyFieldName, key, "x"));
            return customer;
        }

        [Fact]
        public void FileLoggerAppendsEachLineToTheDatedFileUntilRemoved()
        {
            var log = _factory.CreateLog();
            // The file name is a format pattern. The read below expects it formatted with the
            // current date, for example host_20240301.log.
            log.AddLogger(_factory.CreateFileLogger("file-test", Path.Combine(_folder, "host_{0:yyyyMMdd}.log")));
            try
            {
                log.Debug("one");
                log.Warning("two");
            }
            finally
            {
                // Removing the logger in finally keeps it off the shared log even if a call
                // throws, so later tests don't write to this file.
                log.RemoveLogger("file-test");
            }
            // This line is logged after removal, so it must not reach the file, which is why
            // exactly two lines are expected.
            log.Error("after removal");

            var lines = File.ReadAllLines(Path.Combine(_folder, $"host_{DateTime.Now:yyyyMMdd}.log"));
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("[DEBUG] one", lines[0]);
            Assert.EndsWith("[WARNING] two", lines[1]);
        }

        [Fact]
        public void CustomLoggerRaisesTheEventOfEachLevelAndInternalLinesOnlyWhenEnabled()
        {
            var logger = (IxsaTro.COM.Core.CustomLogger)_factory.CreateCustomLogger("events-test");
            var seen = new List<string>();
            logger.LogDebug += m => seen.Add("D " + m);
            logger.LogError += m => seen.Add("E " + m);
            logger.LogInfo += m => seen.Add("I " + m);
            logger.LogWarning += m => seen.Add("W " + m);
            var log = _factory.CreateLog();
            log.AddLogger(logger);
            try
            {
                log.Debug("d");
                log.Error("e");
                log.Info("i");
                log.Warning("w");
                // While internal logging is off, this call must add nothing to seen. The call
                // after enabling adds the Factory line and the wrapper line, six entries in all.
                _factory.CreateVfpDbConnector("off");
                log.EnableInternalLog(true);
                _factory.CreateVfpDbConnector("on");
            }
            finally
            {
                // Turning internal logging back off keeps internal lines out of later tests that
                // share the log.
                log.EnableInternalLog(false);
                log.RemoveLogger("events-test");
            }

            Assert.Equal(new[] { "D d", "E e", "I i", "W w", "D [INTERNAL][Factory] CreateVfpDbConnector(dataFolder=\"on\")" }, seen.Take(5));
            Assert.StartsWith("D [INTERNAL] Instantiate wrapper DbConnector", seen[5]);
            Assert.Equal(6, seen.Count);
        }

        [Fact]
        public void TestConnectionIsTrueOnlyForAFolderWithTheTables()
        {
            var noTables = Directory.CreateDirectory(Path.Combine(_folder, "no-tables")).FullName;
            // The folder gets a database file but none of the expected tables, so TestConnection
            // must be false there, as for a folder that doesn't exist.
            Execute(noTables, "CREATE TABLE other (a INT)");

            Assert.True(_factory.CreateVfpDbConnector(_folder).TestConnection());
            Assert.False(_factory.CreateVfpDbConnector(noTables).TestConnection());
            Assert.False(_factory.CreateVfpDbConnector(Path.Combine(_folder, "missing")).TestConnection());
        }

        [Fact]
        public void EachTableInsertsGetsUpdatesListsInKeyOrderAndDeletes()
        {
            var context = Context();
            // The seven tables have different entity types, so they are held as object and driven
            // through Call, with KeyFieldName read by reflection.
            foreach (var table in new object[] { context.GetBUSINESS(), context.GetICREGION(), context.GetICAREA(), context.GetICAGENT(), context.GetBANK(), context.GetARCUST(), context.GetAPVEND() })
            {
                var keyField = (string)table.GetType().GetProperty("KeyFieldName").GetValue(table);
                // K2 is inserted before K1, so GetAll returning K1 first shows that it orders by
                // key, not by insertion.
                foreach (var key in new[] { "K2", "K1" })
                {
                    var entity = (IDbBaseEntity)Call(table, "CreateEntity");
                    entity.SetFieldValues(Fill(entity.GetDataStructureArray(), keyField, key, "t" + key));
                    Call(table, "Insert", entity);
                }
                var found = (IDbBaseEntity)Call(table, "Get", "K1");
                var expected = Fill(found.GetDataStructureArray(), keyField, "K1", "tK1");
                Assert.Equal(expected, found.GetFieldValues());

                var names = found.GetFieldNameList();
                // Picks the first non-key field that currently holds a string, so writing "new"
                // keeps the field's type.
                var changed = names.First(n => n != keyField && found.GetValueByName(n) is string);
                expected[Array.IndexOf(names, changed)] = "new";
                found.SetFieldValues(expected);
                Call(table, "Update", found);
                Assert.Equal("new", ((IDbBaseEntity)Call(table, "Get", "K1")).GetValueByName(changed));

                var all = Call(table, "GetAll");
                Assert.Equal(new[] { "K1", "K2" }, Enumerable.Range(0, 2).Select(i => ((IDbBaseEntity)Call(all, "GetEntity", i)).GetValueByName(keyField)));
                // Delete returns the number of rows removed: 1 the first time, 0 for a key already
                // gone, after which Get gives null.
                Assert.Equal(1, Call(table, "Delete", "K1"));
                Assert.Equal(0, Call(table, "Delete", "K1"));
                Assert.Null(Call(table, "Get", "K1"));
            }
        }

        [Fact]
        public void TrackedInsertStampsCreatorAndUpdaterAndTrackedUpdateKeepsTheCreator()
        {
            var customers = Context().GetARCUST();
            var before = DateTime.Now.AddSeconds(-1);
            customers.InsertTracked(NewCustomer(customers, "C1"), "ALICE");
            var inserted = customers.Get("C1");
            Assert.Equal(new[] { "ALICE", "ALICE" }, new[] { inserted.created_by, inserted.updated_by });
            Assert.Equal(inserted.created_on, inserted.updated_on);
            Assert.InRange(inserted.created_on, before, DateTime.Now);

            customers.UpdateTracked(inserted, "BOB");
            var updated = customers.Get("C1");
            Assert.Equal(new[] { "ALICE", "BOB" }, new[] { updated.created_by, updated.updated_by });
            Assert.Equal(inserted.created_on, updated.created_on);

            var noCreator = NewCustomer(customers, "C2");
            // C2 is inserted with an empty created_by through the untracked Insert. The tracked
            // update must then fill the creator with BRIRITOR and set created_on equal to
            // updated_on.
            noCreator.created_by = "";
            customers.Insert(noCreator);
            customers.UpdateTracked(noCreator, "BOB");
            var stamped = customers.Get("C2");
            Assert.Equal(new[] { "BRIRITOR", "BOB" }, new[] { stamped.created_by, stamped.updated_by });
            Assert.Equal(stamped.updated_on, stamped.created_on);
        }

        [Fact]
        public void EntityArraysFollowTheDataStructureArray()
        {
            var fields = (IDbBaseEntity)Context().GetBUSINESS().CreateEntity();
            var when = new DateTime(2024, 3, 1);

            Assert.Equal(new[] { "business", "desp", "created_by", "updated_by", "created_on", "updated_on" }, fields.GetFieldNameList());
            // A one-value array for this six-field entity must throw ArrayTypeMismatchException
            // instead of filling part of the entity.
            Assert.Throws<ArrayTypeMismatchException>(() => fields.SetFieldValues(new object[] { "B1" }));

            var region = Context().GetICREGION().CreateEntity();
            ((IDbBaseEntity)region).SetFieldValues(new object[] { "R1", "North", 12.5, "", "", when, when });
            Assert.Equal(12.5m, region.target);
        }

        [Fact]
        public void QueryResultGivesEntitiesByIndexAndOneRowPerEntityInTheTableArray()
        {
            var regions = Context().GetICREGION();
            foreach (var key in new[] { "R1", "R2" })
            {
                var region = regions.CreateEntity();
                ((IDbBaseEntity)region).SetFieldValues(new object[] { key, "desp " + key, 2.5m, "AL", "BO", DateTime.Today, DateTime.Today });
                regions.Insert(region);
            }

            var result = regions.GetAll();
            var table = result.GetDataTableArray();

            Assert.Equal(2, result.Count);
            Assert.Equal("R2", result.GetEntity(1).region);
            // Assert.Same checks reference identity: the result hands out the very structure array
            // that a new entity returns.
            Assert.Same(((IDbBaseEntity)regions.CreateEntity()).GetDataStructureArray(), result.GetDataStructureArray());
            // Two rows by seven columns, one column per ICREGION field, matching the seven values
            // set above.
            Assert.Equal(new[] { 2, 7 }, new[] { table.GetLength(0), table.GetLength(1) });
            Assert.Equal(new object[] { "R2", "desp R2", 2.5m }, new[] { table[1, 0], table[1, 1], table[1, 2] });
            // A second call returns the same array instance, so the table array is built once per
            // result and kept.
            Assert.Same(table, result.GetDataTableArray());
        }

        [Fact]
        public void VfpCommandBuilderTurnsNamedParametersIntoPositionalOnesInTextOrder()
        {
            var connector = new VfpDbConnector(_folder, Encoding.UTF8);
            // @A occurs twice and @unbound is never added. Each bound occurrence becomes a ? with
            // its value in text order, giving 1, 2, 1, while the unbound name stays in the text.
            // @B_1 is matched as a whole name.
            var builder = connector.CreateCommandBuilder("UPDATE t SET a=@A, b=@B_1 WHERE k=@A AND x=@unbound");
            // The parameters are added B first, then A, against the text order, so the 1, 2, 1
            // result shows that the order comes from the text.
            builder.AddParam("@B_1", 2);
            builder.AddParam("@A", 1);

            using (var connection = connector.CreateConnection())
            using (var cmd = builder.Build(connection))
            {
                Assert.Equal("UPDATE t SET a=?, b=? WHERE k=? AND x=@unbound", cmd.CommandText);
                Assert.Equal(new object[] { 1, 2, 1 }, cmd.Parameters.Cast<DbParameter>().Select(p => p.Value));
            }
        }

        [Fact]
        public void VfpMapperTrimsTextMatchesNamesInAnyCaseAndConvertsToInt()
        {
            var mapper = new VfpDbConnector(_folder, Encoding.UTF8).GetEntityMapper<CustomerEntity>();
            var rows = new DataTable();
            rows.Columns.Add("CUSTNO", typeof(string));
            rows.Columns.Add("icode", typeof(decimal));
            rows.Columns.Add("crlimit", typeof(decimal));
            rows.Columns.Add("not_a_field", typeof(string));
            // The trailing spaces of "C1   " are trimmed, and CUSTNO matches custno in any case. A
            // DBNull decimal becomes 0m while a DBNull string becomes null, and not_a_field is
            // ignored.
            rows.Rows.Add("C1   ", 7m, DBNull.Value, "x");
            rows.Rows.Add(DBNull.Value, 8m, 1m, "y");
            var fromText = new DataTable();
            fromText.Columns.Add("icode", typeof(string));
            // icode is an int on the entity. Text "42" converts, but a double column must throw
            // NotImplementedException.
            fromText.Rows.Add("42");
            var fromDouble = new DataTable();
            fromDouble.Columns.Add("icode", typeof(double));
            fromDouble.Rows.Add(1.0);

            var customers = mapper.ReadMappedEntities(rows).ToList();
            var customer = customers[0];

            Assert.Equal(new object[] { "C1", 7, 0m }, new object[] { customer.custno, customer.icode, customer.crlimit });
            Assert.Equal(new object[] { null, 8, 1m }, new object[] { customers[1].custno, customers[1].icode, customers[1].crlimit });
            Assert.Equal(42, mapper.ReadMappedEntities(fromText).Single().icode);
            // ToList forces the whole read inside the lambda, so the exception is caught whether
            // the mapper throws on the call or while enumerating.
            Assert.Throws<NotImplementedException>(() => mapper.ReadMappedEntities(fromDouble).ToList());
        }
    }
}
