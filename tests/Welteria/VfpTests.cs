/*
 * Exercises the VFP bridge's data types without VFP. ReceivedDocumentService reads a JSON file
 * into IVfpObject values and builds objects and lists back into JSON. VfpDataMapper reduces .NET
 * values to the few types the bridge uses, and field-array mappers convert between positional rows
 * and objects. Fields builds field arrays in VFP's shape, 1-based with four columns per field. The
 * last test loads the VFP message handler through MessageHandlerLoader and expects it to fail only
 * when its ComDispatcher is constructed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WELTERIA.Client;
using WELTERIA.Client.VFP;
using WELTERIA.COMLib.ReceivedDocument;
using WELTERIA.Core;
using WELTERIA.Core.Configuration;
using WELTERIA.Core.Text.Json;
using Xunit;

namespace Tests.Welteria
{
    /// <summary>
    /// The VFP bridge (022) as the COM libraries hand it to a VFP program, and as the service loads it.
    /// </summary>
    public class VfpTests
    {
        private static readonly IVfpResponseFactory Factory = new VfpResponseFactory();

        /// <summary>A VFP array: 1-based, one row per field (name, type code, width, decimals).</summary>
        private static object[,] Fields(params string[] nameAndType)
        {
            // Array.CreateInstance with lower bounds 1 and 1 gives a true 1-based object[,], which
            // a C# array initializer cannot make. There is one row per name and type pair:
            // Fields("Qty", "N", "Code", "C") fills rows 1 and 2, every row with width 10 and
            // decimals 2.
            var fields = (object[,])Array.CreateInstance(typeof(object), new[] { nameAndType.Length / 2, 4 }, new[] { 1, 1 });
            for (var i = 0; i < nameAndType.Length / 2; i++)
            {
                fields[i + 1, 1] = nameAndType[2 * i];
                fields[i + 1, 2] = nameAndType[2 * i + 1];
                fields[i + 1, 3] = 10;
                fields[i + 1, 4] = 2;
            }
            return fields;
        }

        [Fact]
        public void Vfp_host_reads_a_json_file_and_writes_objects_and_lists()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "{\"Invoice\":\"SI-1\",\"Paid\":false,\"Customer\":{\"Name\":\"Harbour\"},\"Lines\":[{\"Code\":\"W1\",\"Qty\":10,\"Note\":null},{\"Code\":\"S7\",\"Qty\":1.5,\"Note\":\"x\"}]}");
            var service = new ReceivedDocumentService();

            var invoice = (IVfpObject)service.JsonDeserializeFromFile(file);
            File.Delete(file);

            Assert.Equal(("SI-1", false, "Harbour"), (invoice.GetString("Invoice"), invoice.GetBoolean("Paid"), invoice.GetObject("Customer").GetString("Name")));
            // The mapper's field order, Qty then Code, sets the order within each row.
            // GetEntity(1) gives the second line, so list indices start at 0, and its Qty 1.5
            // comes back as a decimal.
            var lines = invoice.GetEntityList("Lines", service.CreateMapper(Fields("Qty", "N", "Code", "C")));
            Assert.Equal(new object[] { 1.5m, "S7" }, lines.GetEntity(1));
            var written = service.CreateObject().SetValue("Invoice", "SI-2");
            // SetList returns the new list, AddValue returns that list and AddObject returns the
            // new object; the written keys keep their insertion order in the JSON.
            written.SetList("Lines").AddValue(3).AddObject().SetValue("Code", "W1");
            Assert.Equal("{\"Invoice\":\"SI-2\",\"Lines\":[3,{\"Code\":\"W1\"}]}", written.ToJsonString());
        }

        [Fact]
        public void Values_are_normalised_to_decimal_bool_string_object_and_list()
        {
            var mapped = (IVfpObject)VfpDataMapper.MapFrom(new
            {
                Count = 3, Big = 4L, Ratio = 0.25, Flag = true, Letter = 'x', Missing = DBNull.Value,
                Stamp = new DateTime(2024, 3, 18, 13, 5, 0, 250), Tags = new[] { "a", "b" },
                Extra = new Hashtable { ["k"] = (byte)7 },
            });

            // int, long and double values become decimal, char becomes a one-character string,
            // DBNull becomes null, and DateTime becomes a "yyyy-MM-dd HH:mm:ss.fff" string.
            Assert.Equal(new object[] { 3m, 4m, 0.25m, true, "x", null, "2024-03-18 13:05:00.250" },
                new[] { "Count", "Big", "Ratio", "Flag", "Letter", "Missing", "Stamp" }.Select(mapped.GetData));
            // An array becomes a 0-based list, so index 1 is "b". A Hashtable becomes an object
            // whose byte value reads back as decimal 7.
            Assert.Equal(("b", 7m), (mapped.GetList("Tags").GetString(1), mapped.GetObject("Extra").GetNumber("k")));
            // Decimal 3 is written back as 3, and a List<string> serialises the same way an array
            // does.
            Assert.Equal("{\"Count\":3,\"Flag\":true,\"Tags\":[\"a\",\"b\"]}",
                VfpDataMapper.MapToJson(VfpDataMapper.MapFrom(new { Count = 3, Flag = true, Tags = new List<string> { "a", "b" } })).SerializeToString());
        }

        [Fact]
        public void Object_keys_ignore_case_and_a_later_write_replaces_the_value()
        {
            // The second key differs from the first only in case, so it overwrites the first value
            // and the object keeps a single key.
            var obj = Factory.CreateObject().SetValue("Name", "first").SetValue("NAME", "second");

            Assert.Equal(("second", true), (obj.GetString("name"), obj.ContainsKey("nAmE")));
            Assert.Single(obj.Keys);
            Assert.Throws<KeyNotFoundException>(() => obj.GetData("Other"));
        }

        [Fact]
        public void Fields_array_mapper_maps_by_position_and_rejects_bad_input()
        {
            var mapper = Factory.CreateMapper(Fields("Code", "C", "Qty", "N", "Due", "D"));
            // The row maps by position, first element to Code, second to Qty and third to Due.
            // Reading back is not an identity: Qty returns as decimal 10 and Due as its string
            // form.
            var entity = mapper.MapToObj(new object[] { "W1", 10, new DateTime(2024, 3, 18) });

            Assert.Equal("{\"Code\":\"W1\",\"Qty\":10,\"Due\":\"2024-03-18 00:00:00.000\"}", entity.ToJsonString());
            Assert.Equal(new object[] { "W1", 10m, "2024-03-18 00:00:00.000" }, mapper.MapFromObj(entity));
            // A row shorter than the field list raises ArgumentException, and an object missing
            // Qty and Due raises KeyNotFoundException. Type code Y is rejected as soon as the
            // mapper is created, and the message lists name, type, width and decimals.
            Assert.Throws<ArgumentException>(() => mapper.MapToObj(new object[] { "W1" }));
            Assert.Throws<KeyNotFoundException>(() => mapper.MapFromObj(Factory.CreateObject().SetValue("Code", "W1")));
            Assert.Contains("Unsupported field type (Price, Y, 10, 2)", Assert.Throws<ArgumentException>(() => Factory.CreateMapper(Fields("Price", "Y"))).Message);
        }

        [Fact]
        public void Service_loads_the_vfp_handler_up_to_com_activation()
        {
            var config = AppConfig.CreateBuilder().MergeWith(new ProgramArgumentsConfigReader(new[]
            {
                "WELTERIA.MessageHandlerSource=WELTERIA.Client.VFP.dll>WELTERIA.Client.VFP.VfpAppMessageHandler>Accounting.WelteriaServer"
            }).Read()).Build();

            // Loading is lazy: nothing is created until ToList enumerates the result.
            var loading = new MessageHandlerLoader(AppDomain.CurrentDomain.BaseDirectory).LoadHandlers(new Log(), config);

            // Mono has no COM: the handler's factory runs and its dispatcher cannot activate the ProgID.
            var x = Assert.Throws<NotImplementedException>(() => loading.ToList());
            // The stack trace must include ComDispatcher's constructor frame. This shows the
            // loader found and created the handler, and the failure comes only when COM activation
            // is attempted.
            Assert.Contains("ComDispatcher..ctor", x.StackTrace);
        }
    }
}
