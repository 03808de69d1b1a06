/*
 * Pins down the rules of the JSON layer. The parser accepts exactly one value and keeps numbers as
 * decimals, objects look up keys without regard to case, and the writer emits one compact line.
 * Objects map to and from JSON values by property name, with enums carried by name. The last test
 * shows the converter that lets System.Text.Json read and write message requests built on these
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;
using Xunit;

namespace Tests.Welteria
{
    public class JsonTests
    {
        [Fact]
        public void Parser_reads_objects_arrays_and_decimals_and_writer_gives_one_line()
        {
            var value = "{ \"Name\": \"a\\nb \\u00e9\",\r\n \"List\": [1, 2.50, true, null, {\"x\": -1e2}],\r\n \"Big\": 12345678901234567890.123 }".DeserializeToJsonValue();

            var obj = Assert.IsType<JsonObject>(value);
            Assert.Equal("a\nb \u00e9", obj.GetValueOrDefault("name").ToString());
            var list = ((JsonArray)obj.GetValueOrDefault("LIST")).ToList();
            // Numbers keep their written scale, so 2.50 stays 2.50. The 20-digit value fits
            // because numbers are held as decimals, not doubles.
            Assert.Equal(2.50m, (decimal)(JsonNumber)list[1]);
            // A JSON null inside an array becomes a C# null, not a null-value object.
            Assert.Null(list[3]);
            Assert.Equal(12345678901234567890.123m, (decimal)(JsonNumber)obj.GetValueOrDefault("big"));
            // The writer gives one line with no spaces. -1e2 is written as -100, and é is kept as
            // is rather than escaped.
            Assert.Equal("{\"Name\":\"a\\nb \u00e9\",\"List\":[1,2.50,true,null,{\"x\":-100}],\"Big\":12345678901234567890.123}", value.SerializeToString());
            // A null value serializes as the text null.
            Assert.Equal("null", ((IJsonValue)null).SerializeToString());
        }

        /// <summary>
        /// Each row is rejected: trailing text, a bare word, empty input, a trailing comma, a
        /// missing colon, a leading zero, an unclosed string, and a number beyond decimal's range.
        /// </summary>
        [Theory]
        [InlineData("{\"a\":1} x")]
        [InlineData("hello")]
        [InlineData("")]
        [InlineData("[1,]")]
        [InlineData("{\"a\" 1}")]
        [InlineData("01")]
        [InlineData("\"open")]
        [InlineData("1e999")]
        public void Parser_rejects_what_is_not_one_json_value(string text)
        {
            Assert.Throws<JsonParserException>(() => text.DeserializeToJsonValue());
        }

        [Fact]
        public void Object_fields_read_as_strings_and_decimals_by_the_rules_callers_rest_on()
        {
            var obj = (JsonObject)"{\"Status\":\"Ok\",\"Count\":3,\"Doc\":null,\"Sub\":{}}".DeserializeToJsonValue();

            // TryGetString gives the text of strings and numbers, and returns true with null for a
            // JSON null. It returns false for objects and for missing keys.
            Assert.True(obj.TryGetString("status", out var status) && status == "Ok");
            Assert.True(obj.TryGetString("Count", out var count) && count == "3");
            Assert.True(obj.TryGetString("Doc", out var doc) && doc == null);
            Assert.False(obj.TryGetString("Sub", out _));
            Assert.False(obj.TryGetString("Missing", out _));
            // TryGetDecimal reads numbers only, so the string "Ok" is refused.
            Assert.True(obj.TryGetDecimal("Count", out var number) && number == 3m);
            Assert.False(obj.TryGetDecimal("Status", out _));
            // Calling on a null object returns false instead of throwing.
            Assert.False(((JsonObject)null).TryGetString("Status", out _));
        }

        /// <summary>
        /// Two enums with the same member names, so MapTo can move a value between them by name.
        /// </summary>
        public enum Colour { Red, Green }
        public enum OtherColour { Red, Green }

        public class Sample
        {
            public int Count { get; set; }
            public Colour Colour { get; set; }
            public List<string> Tags { get; set; }
            public Dictionary<string, decimal> Totals { get; set; }
            public IJsonValue Extra { get; set; }
            public Sample[] Children { get; set; }
            public decimal? Missing { get; set; }
        }

        [Fact]
        public void ToJsonValue_and_MapTo_carry_objects_dictionaries_lists_and_enums()
        {
            var sample = new Sample
            {
                Count = 2,
                Colour = Colour.Green,
                Tags = new List<string> { "a", "b" },
                Totals = new Dictionary<string, decimal> { ["net"] = 1.5m },
                Extra = "[1]".DeserializeToJsonValue(),
                Children = new[] { new Sample { Count = 7 } }
            };

            // Every property is written in declaration order, nulls as null and enums as their
            // names. The child's defaults are written too, such as Colour "Red".
            var json = sample.JsonSerializeToString();
            Assert.Equal("{\"Count\":2,\"Colour\":\"Green\",\"Tags\":[\"a\",\"b\"],\"Totals\":{\"net\":1.5},\"Extra\":[1]," +
                "\"Children\":[{\"Count\":7,\"Colour\":\"Red\",\"Tags\":null,\"Totals\":null,\"Extra\":null,\"Children\":null,\"Missing\":null}],\"Missing\":null}", json);
            Assert.Equal("{\"Status\":\"Ok\",\"Message\":null}", new { Status = "Ok", Message = (object)null }.JsonSerializeToString());

            // Reading back matches property names ignoring case and converts "4" to an int. The
            // enum is taken from its number (1 is Green), dictionary keys keep the case they were
            // written in, and an IJsonValue property is stored as is.
            var back = "{\"count\":\"4\",\"colour\":1,\"tags\":[\"x\"],\"totals\":{\"Net\":2},\"extra\":{\"k\":true},\"children\":[{\"count\":9}]}".DeserializeTo<Sample>();
            Assert.Equal(4, back.Count);
            Assert.Equal(Colour.Green, back.Colour);
            Assert.Equal(new[] { "x" }, back.Tags);
            Assert.Equal(2m, back.Totals["Net"]);
            Assert.Equal("{\"k\":true}", back.Extra.SerializeToString());
            Assert.Equal(9, back.Children.Single().Count);
            Assert.Null(back.Missing);

            // An enum travels by name, so it maps into a look-alike enum of another program.
            Assert.Equal(OtherColour.Green, Colour.Green.ToJsonValue().MapTo<OtherColour>());
            // Mapping a null value gives null.
            Assert.Null(((IJsonValue)null).MapTo<Sample>());
        }

        [Fact]
        public void JsonValueConverter_carries_messages_through_System_Text_Json()
        {
            // The Web defaults give camel-case property names, and JsonValueConverter handles the
            // IJsonValue parts: the header values and the content.
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web);
            options.Converters.Add(new JsonValueConverter());

            var request = JsonSerializer.Deserialize<MessageRequest>(
                "{\"targetNodeId\":\"N1\",\"headers\":{\"MethodName\":\"Get\",\"Ctx\":\"[1,2]\",\"Note\":\"hello\"},\"content\":{\"A\":[1,{\"b\":null}]}}", options);

            Assert.Equal("N1", request.TargetNodeId);
            Assert.Equal("Get", request.Headers.GetMethodName());
            // A string that holds JSON is read as that JSON; any other text stays a string.
            Assert.IsType<JsonArray>(request.Headers["Ctx"]);
            Assert.IsType<JsonString>(request.Headers["Note"]);
            Assert.Equal("{\"A\":[1,{\"b\":null}]}", request.Content.SerializeToString());

            var text = JsonSerializer.Serialize(new MessageRequest().ResponseWithError("bad"), options);
            // An unset targetNodeId doesn't appear, and the failure response writes only its
            // headers and its message content.
            Assert.Equal("{\"headers\":{\"FailReason\":\"Error\",\"FailMessage\":\"bad\"},\"content\":\"bad\"}", text);
        }
    }
}
