/*
 * Checks the LaporanC01 stock report from model to workbook. Data builds a two-item model whose
 * entries reach each tax-code bucket and several edge cases. The generator converts it and writes
 * it into the Excel template, and the test reads the workbook back, comparing whole rows as their
 * first 15 cells joined by "|". A second test checks that the converter rejects an empty tax-code
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BRIRITOR.Reports.MY.DataConverter;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.DataModels.LaporanC01;
using BRIRITOR.Reports.MY.ReportGenerator;
using ClosedXML.Excel;
using Xunit;

namespace Tests.ReportsMY
{
    // The workbook tests run one at a time: two at once have failed to open the template under Mono
    // ("The specified archive is invalid").
    [Collection("Workbooks")]
    public class LaporanC01Tests
    {
        private static LaporanC01DataModel Data()
        {
            // The period runs from 1 January to 30 June 2024, so PIN-9, dated 2 July, adds nothing
            // to the totals in row 18.
            var data = new LaporanC01DataModel { PeriodStartDate = new DateTime(2024, 1, 1), PeriodEndDate = new DateTime(2024, 6, 30) };
            data.BusinessInfo = new BusinessInfo { BusinessName = "Kilang Contoh", Address = new AddressInfo { Address = "Lot 5", Line2 = "Shah Alam" } };
            data.OptionalData = new OptionalData { ExemptCertificateNo = "CERT-1" };
            data.ItemList.Add(new ItemEntry { ItemCode = "PVC", ItemDesc = "PVC resin", OpenQuantity = 100, OpenValue = 500 });
            data.ItemList.Add(new ItemEntry { ItemCode = "INK", ItemDesc = "Ink", OpenQuantity = 20, OpenValue = 300 });
            // Every entry is dated the 2nd of its month and carries customs number K1-9, yet only
            // the import row (row 14) shows that number after its label.
            void Add(string item, string label, int month, string type, string code, decimal qty, decimal net) =>
                data.SourceEntries.Add(new SourceEntry { TransactionId = item, TransactionLabel = label, TransactionDate = new DateTime(2024, month, 2), TransactionType = type, TaxCode = code, Quantity = qty, NetAmount = net, CustomsDeclarationNumber = "K1-9" });
            // PIN-2 is added before PIN-1 but is written after it (row 14 against row 13), so
            // entries appear in date order. Its 275.555 is written rounded to 275.56.
            Add("PVC", "PIN-2", 3, "PIN", "IMP", 50, 275.555m);
            Add("PVC", "PIN-1", 2, "PIN", "LOC", 200, 1000);
            Add("PVC", "PCN-1", 3, "PCN", "LOC", 10, 50);       // credit note: forced negative
            Add("PVC", "IS-1", 4, "IS", "MFG", 180, 900);
            Add("PVC", "DO-1", 5, "DO", "OTH", 5, 25);
            Add("PVC", "PIN-9", 7, "PIN", "LOC", 99, 999);      // after the period
            Add("INK", "GRN-1", 1, "GRN", "BOTH", 40, 600);     // in the import and the local lists
            Add("INK", "IS-2", 2, "IS", "MFG", 30, 450);
            Add("GLUE", "PIN-3", 2, "PIN", "LOC", 7, 70);       // no such item
            // Each mapping holds a comma-separated list of codes. BOTH is in both the local and
            // the import lists, which sets up the GRN-1 case.
            data.TaxCodesMapping = new TaxCodesMapping { C1LocalPurchase = "LOC,BOTH", C1ImportPurchase = "IMP,BOTH", C1Manufacture = "MFG", C1OtherPurpose = "OTH" };
            return data;
        }

        [Fact]
        public async Task Report_IsComputedAndWrittenToTheWorkbook()
        {
            var generator = new ReportGeneratorLaporanC01(new LaporanC01Converter());
            var states = new List<ReportGeneratorState>();
            // The state is read from the generator on each StateChanged, so the list holds each
            // state it passes through, in order.
            generator.StateChanged += (s, e) => states.Add(generator.ProcesingState);
            var model = await generator.Process(Data(), false);
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");

            await generator.GenerateExcel(model, path, false);

            using (var book = new XLWorkbook(path))
            {
                var sheet = book.Worksheet(1);
                string Row(int row) => string.Join("|", Enumerable.Range(1, 15).Select(c => sheet.Cell(row, c).GetString()));
                Assert.Equal("Kilang Contoh", sheet.Cell("C3").GetString());
                Assert.Equal("Shah Alam", sheet.Cell("C5").GetString());
                Assert.Equal("CERT-1", sheet.Cell("C7").GetString());
                Assert.Equal("Stok Permulaan pada 01/01/2024", sheet.Cell("D10").GetString());
                Assert.Equal("Baki Akhir Pada 30/06/2024", sheet.Cell("N10").GetString());
                Assert.Equal("1|PVC|PVC resin|100|500||||||||||", Row(12));
                Assert.Equal("||02/02/2024 / PIN-1|||200|1000||||||||", Row(13));
                Assert.Equal("||02/03/2024 / PIN-2 / K1-9|||||50|275.56||||||", Row(14));
                Assert.Equal("||02/04/2024 / IS-1|||||||180|900||||", Row(16));
                // Traced for PVC: local is 200 less the 10 of credit note PCN-1, giving 190 (1000
                // - 50 = 950). Closing is 100 + 190 + 50 - 180 - 5 = 155 and 500 + 950 + 275.56 -
                // 900 - 25 = 800.56. GLUE's PIN-3 names no item and shows up in no total.
                Assert.Equal("||Jumlah PVC|||190|950|50|275.56|180|900|5|25|155|800.56", Row(18));
                Assert.Equal("2|INK|Ink|20|300||||||||||", Row(20));
                Assert.Equal("||Jumlah INK|||40|600|0|0|30|450|0|0|30|450", Row(23));      // GRN-1 in both lists counts once, as local
                // Each column adds the two item totals, e.g. opening 100 + 20 = 120 and 500 + 300
                // = 800, and closing 155 + 30 = 185 and 800.56 + 450 = 1250.56.
                Assert.Equal("||Jumlah Besar|120|800|230|1550|50|275.56|210|1350|5|25|185|1250.56", Row(25));
            }
            Assert.Equal(new List<ReportGeneratorState> { ReportGeneratorState.Processing, ReportGeneratorState.ExcelCompleted }, states);
        }

        [Fact]
        public async Task Convert_WithEmptyMapping_Throws()
        {
            var data = Data();
            data.TaxCodesMapping = new TaxCodesMapping();
            var e = await Assert.ThrowsAsync<Exception>(() => new LaporanC01Converter().Convert(data));
            // The message ends with a newline, so an exact match needs Environment.NewLine
            // appended.
            Assert.Equal("Tax Code Mapping is empty." + Environment.NewLine, e.Message);
        }
    }
}
