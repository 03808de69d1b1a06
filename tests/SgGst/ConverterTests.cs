/*
 * Exercises the GST F5/F8 converter end to end. A report built from the model classes is written
 * to API JSON, read back, and run through the validator, and the validator's errors are compared
 * as "PropertyName: ErrorMessage" strings. Return() supplies one valid report that every test here
 * and the submission tests start from, and each call builds a fresh copy, so one test's edits
 * never reach another. The JSON checks fix the wire form: numbers and flags go out as strings, and
 * a section left null is left out while an empty one is written with its defaults.
 */
using System.IO;
using System.Linq;
using Access.SG.GST.JsonConverter;
using Access.SG.GST.JsonConverter.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.SgGst
{
    public class ConverterTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance for each test, so each test gets its own
        /// converter.
        /// </summary>
        private readonly GstF5F8FormJsonConverter _converter = new GstF5F8FormJsonConverter();

        /// <summary>A valid F5 return, built from the model classes as the host builds it.</summary>
        internal static GstF5F8Report Return() => new GstF5F8Report
        {
            FilingInfo = new FilingInfo { TaxRefNo = "200312345A", FormType = "F5", DtPeriodStart = "2026-01-01", DtPeriodEnd = "2026-03-31" },
            Supplies = new Supplies { TotStdSupply = 120000, TotZeroSupply = 5000 },
            Purchases = new Purchases { TotTaxPurchase = 80000 },
            Taxes = new Taxes { OutputTaxDue = 10800.5m, InputTaxRefund = 7200m },
            Schemes = new Schemes(),
            RevChargeLVG = new RevChargeLvg(),
            ElectronicMktplaceOprRedlvr = new ElectronicMktplaceOprRedlvr(),
            SupplierOfImpLVG = new SupplierOfImpLvg(),
            IgdScheme = new IgdScheme { DefImpPayableAmt = 1200m, DefTotalGoodsImp = 1200 },
            Declaration = new Declaration { DeclareTrueCompleteChk = true, DeclareIncRtnFalseInfoChk = true, DeclarantDesgtn = "Director", ContactPerson = "Tan Mei Ling", ContactNumber = "61234567", ContactEmail = "finance@example.com" }
        };

        /// <summary>
        /// Flattens the validator's result into "PropertyName: ErrorMessage" strings in the order
        /// the validator gives them, so tests can assert on exact messages and compare orders
        /// across the validate entry points.
        /// </summary>
        private string[] Errors(GstF5F8Report report) => _converter.Validate(report).Cast<ValidationError>().Select(e => e.PropertyName + ": " + e.ErrorMessage).ToArray();

        [Fact]
        public void WritesTheApiJson()
        {
            var report = Return();
            var json = JObject.Parse(_converter.GstF5F8ToJsonString(report));

            // Amounts are written as JSON strings, not numbers: 10800.5m comes out as "10800.50"
            // with two decimals, while a whole-number field such as totStdSupply keeps no
            // decimals.
            Assert.Equal(JTokenType.String, json["taxes"]["outputTaxDue"].Type);
            Assert.Equal("10800.50", (string)json["taxes"]["outputTaxDue"]);
            Assert.Equal("7200.00", (string)json["taxes"]["inputTaxRefund"]);
            Assert.Equal("120000", (string)json["supplies"]["totStdSupply"]);
            // Booleans go out as upper-case "TRUE" or "FALSE", and sections created empty still
            // appear with their defaults, FALSE and "0" here. Key casing differs by section
            // (camel-case taxes, but RevChargeLVG), so keys must be matched exactly.
            Assert.Equal("TRUE", (string)json["declaration"]["declareTrueCompleteChk"]);
            Assert.Equal("FALSE", (string)json["RevChargeLVG"]["RCLVGChk"]);
            Assert.Equal("0", (string)json["ElectronicMktplaceOprRedlvr"]["totRedlvrMktOprLVGAmt"]);
            Assert.Equal("200312345A", (string)json["filingInfo"]["taxRefNo"]);
            // Revenue and Reasons were never set on the report, so those sections are left out
            // entirely rather than written as null.
            Assert.Null(json["revenue"]);
            Assert.Null(json["reasons"]);

            // The file writer must produce exactly the formatted string, and that formatted text
            // must parse to the same tree as the compact string, so the two forms differ only in
            // whitespace.
            var path = Path.GetTempFileName();
            _converter.GstF5F8ToJsonFormattedStringToFile(report, path);
            Assert.Equal(_converter.GstF5F8ToJsonFormattedString(report), File.ReadAllText(path));
            Assert.True(JToken.DeepEquals(json, JObject.Parse(File.ReadAllText(path))));
            File.Delete(path);
        }

        [Fact]
        public void ReadsAReturnBack()
        {
            // Reading the written JSON back restores decimals, ints, booleans and date strings,
            // and the restored report validates without errors.
            var back = _converter.JsonToGstF5F8(_converter.GstF5F8ToJsonString(Return()));

            Assert.Equal(10800.5m, back.Taxes.OutputTaxDue);
            Assert.Equal(120000, back.Supplies.TotStdSupply);
            Assert.True(back.Declaration.DeclareIncRtnFalseInfoChk);
            Assert.Equal("2026-03-31", back.FilingInfo.DtPeriodEnd);
            Assert.Empty(Errors(back));

            // a value that can't be read leaves its default and the rest of the return is still read
            var bad = _converter.JsonToGstF5F8("{\"supplies\":{\"totStdSupply\":\"many\",\"totZeroSupply\":\"7\"}}");
            // "many" can't be parsed, so TotStdSupply keeps 0, while the string "7" is still read
            // as 7; numeric strings are accepted, which is also the form the writer emits.
            Assert.Equal(0, bad.Supplies.TotStdSupply);
            Assert.Equal(7, bad.Supplies.TotZeroSupply);
        }

        [Fact]
        public void ValidatesToListStringAndFile()
        {
            var report = Return();
            // A valid report gives an empty sequence, and IsValid agrees with it.
            Assert.Empty(_converter.Validate(report));
            Assert.True(_converter.IsValid(report));

            // Four faults at once: a missing section, an unticked declaration, a malformed email
            // and an empty contact person. Each yields its own error, and none of them stops the
            // others from being checked; the false tick is reported as a missing boolean value.
            report.Purchases = null;
            report.Declaration.DeclareTrueCompleteChk = false;
            report.Declaration.ContactEmail = "finance";
            report.Declaration.ContactPerson = "";
            var errors = Errors(report);
            Assert.Contains("ContactPerson: ContactPerson is mandatory.", errors);
            Assert.Contains("Purchases: Purchases is mandatory", errors);
            Assert.Contains("DeclareTrueCompleteChk: Please provide boolean value.", errors);
            Assert.Contains(errors, e => e.StartsWith("ContactEmail: "));
            Assert.False(_converter.IsValid(report));

            // ValidateString on the written JSON must return the same messages, in the same order,
            // as Validate on the object the JSON came from.
            var json = _converter.GstF5F8ToJsonString(report);
            Assert.Equal(errors, _converter.ValidateString(json).Cast<ValidationError>().Select(e => e.PropertyName + ": " + e.ErrorMessage));
            var path = Path.GetTempFileName();
            File.WriteAllText(path, json);
            var fromFile = _converter.ValidateFile(path);
            // ValidateFile returns the errors as a JSON array string, one entry per error.
            // ValidateToFile writes that same text over the given path, so the file read
            // afterwards must equal fromFile.
            _converter.ValidateToFile(report, path);
            Assert.Equal(File.ReadAllText(path), fromFile);
            Assert.Equal(errors.Length, JArray.Parse(fromFile).Count);
            File.Delete(path);
            // Once the file is gone, ValidateFile returns null instead of throwing.
            Assert.Null(_converter.ValidateFile(path));
        }

        [Fact]
        public void RefundSchemesNeedAnInputTaxRefund()
        {
            var report = Return();
            // A tourist refund amount with InputTaxRefund at 0 is an error. Once InputTaxRefund is
            // non-zero (50 here), the report is clean again.
            report.Taxes.InputTaxRefund = 0;
            report.Schemes.TouristRefundAmt = 50;
            Assert.Contains(Errors(report), e => e.StartsWith("InputTaxRefund: InputTaxRefund cannot be 0"));

            report.Taxes.InputTaxRefund = 50;
            Assert.Empty(Errors(report));
        }

        [Fact]
        public void DeferredImportGstCantExceedTheGoodsImported()
        {
            var report = Return();
            // A deferred payable of 1200.50 now exceeds the 1200 of goods imported, which gives
            // exactly this one error. In Return() the two are equal and pass, so equal values are
            // allowed.
            report.IgdScheme.DefImpPayableAmt = 1200.50m;
            Assert.Equal(new[] { "DefTotalGoodsImp: Total value of goods imported under IGDS should be more than deferred import GST payable." }, Errors(report));
        }

        /// <summary>
        /// Each row sets one group's tick and text out of step. A tick with empty or null text
        /// reports the text field, and text with no tick reports the tick field. Group 1's tick
        /// property is Grp1OtherReasonChk, while groups 2 and 3 use ...ReasonsChk, and the messages
        /// follow those names.
        /// </summary>
        [Theory]
        [InlineData(1, true, "", "Grp1OtherReasons: Grp1OtherReasons should not be empty.")]
        [InlineData(1, true, null, "Grp1OtherReasons: Grp1OtherReasons should not be empty.")]
        [InlineData(1, false, "Late invoices", "Grp1OtherReasonChk: Grp1OtherReasonChk cannot be false.")]
        [InlineData(2, true, "", "Grp2OtherReasons: Grp2OtherReasons should not be empty.")]
        [InlineData(2, false, "Late invoices", "Grp2OtherReasonsChk: Grp2OtherReasonsChk cannot be false.")]
        [InlineData(3, true, "", "Grp3OtherReasons: Grp3OtherReasons should not be empty.")]
        [InlineData(3, false, "Late invoices", "Grp3OtherReasonsChk: Grp3OtherReasonsChk cannot be false.")]
        public void OtherReasonsTickAndTextGoTogether(int group, bool tick, string text, string error)
        {
            var report = Return();
            var reasons = report.Reasons = new Reasons();
            switch (group)
            {
                case 1: reasons.Grp1OtherReasonChk = tick; reasons.Grp1OtherReasons = text; break;
                case 2: reasons.Grp2OtherReasonsChk = tick; reasons.Grp2OtherReasons = text; break;
                default: reasons.Grp3OtherReasonsChk = tick; reasons.Grp3OtherReasons = text; break;
            }
            // Only the broken group is reported, since the other groups keep a false tick with no
            // text, which is a consistent pair.
            Assert.Equal(new[] { error }, Errors(report));

            // With every group ticked and given text, all three pairs agree and no error remains.
            reasons.Grp1OtherReasonChk = reasons.Grp2OtherReasonsChk = reasons.Grp3OtherReasonsChk = true;
            reasons.Grp1OtherReasons = reasons.Grp2OtherReasons = reasons.Grp3OtherReasons = "Late invoices";
            Assert.Empty(Errors(report));
        }
    }
}
