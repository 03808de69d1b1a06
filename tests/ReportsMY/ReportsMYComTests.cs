/*
 * Drives the three Malaysian reports through their COM classes the way the host calls them. Each
 * test first sets business details, code mappings and entries, then calls GenerateReport. Next it
 * either runs the modal review screen through ReviewScreen or saves directly. Finally it checks
 * the written PDF or workbook and the integer states raised by ProcessingStateChanged. Other tests
 * cover errors that come back through ExceptionCaught and the SST02 view's live totals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BRIRITOR.Reports.MY.COM;
using BRIRITOR.Reports.MY.DataConverter;
using BRIRITOR.Reports.MY.ReportGenerator;
using BRIRITOR.Reports.MY.WinView;
using ClosedXML.Excel;
using Xunit;

namespace Tests.ReportsMY
{
    /// <summary>The three reports as the accounting program calls the COM classes (026), the review screens (002) driven under Xvfb.</summary>
    // The workbook tests run one at a time: two at once have failed to open the template under Mono
    // ("The specified archive is invalid").
    [Collection("Workbooks")]
    public class ReportsMYComTests
    {
        /// <summary>Feeds the library tests' SST-02 figures through the COM interface, as the host calls it.</summary>
        private static IMYReportSST02 Sst02(string salesTaxRegNo, List<int> states)
        {
            // Each state the report raises is appended, so tests can compare the whole sequence.
            var report = new MYReportSST02();
            report.ProcessingStateChanged += states.Add;
            // The calls go through the interface, as the host makes them.
            IMYReportSST02 host = report;
            host.Init("Tests", "1");
            var data = SST02Tests.Data(salesTaxRegNo);
            host.BusinessInfoBusinessName = data.BusinessInfo.BusinessName;
            host.BusinessInfoSalesTaxRegNo = salesTaxRegNo;
            host.BusinessInfoServiceTaxRegNo = data.BusinessInfo.ServiceTaxRegNo;
            // Copies each non-null TaxCodesMapping property onto the interface property named
            // "CodesMapping" plus the same name. A mapping property with no such interface
            // property makes GetProperty return null, and the SetValue call then throws.
            foreach (var mapping in data.TaxCodesMapping.GetType().GetProperties().Where(p => p.GetValue(data.TaxCodesMapping) != null))
                typeof(IMYReportSST02).GetProperty("CodesMapping" + mapping.Name).SetValue(host, mapping.GetValue(data.TaxCodesMapping));
            foreach (var entry in data.SourceEntries)
            {
                // Each entry is sent as a begin call, one call per line and an end call, in that
                // order.
                host.BeginSourceEntry(entry.SourceType, entry.TransactionID);
                foreach (var l in entry.EntryLines)
                    host.AddSourceEntryLine(l.TariffDesc, l.TariffCode, l.LineQty, l.TaxCode, l.TaxPercent, l.AmountLocal, l.TaxAmountLocal);
                host.EndSourceEntry();
            }
            foreach (var entry in data.LedgerEntries)
            {
                // The ledger entries from SST02Tests.Data carry no account of their own, so "GL1"
                // is passed for each one.
                host.BeginLedgerEntry("GL1", entry.TransactionType);
                foreach (var l in entry.EntryLines)
                    host.AddLedgerEntryLine(l.TariffDesc, l.TariffCode, l.TaxCode, l.TaxPercent, l.AmountLocal, l.TaxAmountLocal);
                host.EndLedgerEntry();
            }
            // The period is the same 1 January to 29 February 2024 that SST02Tests.Data sets.
            host.GenerateReport(2024, 1, 1, 2024, 2, 29);
            return host;
        }

        [Fact]
        public void Sst02_ReviewScreen_TakesThePenaltyAndGeneratesThePdf()
        {
            var states = new List<int>();
            var report = Sst02("W10-SALES", states);
            var path = Pdf.TempPath();

            // Each step is retried on the timer until it returns true: type the penalty, fill the
            // declarant and press Generate PDF, then wait until the last state is PdfCompleted and
            // close the screen.
            ReviewScreen.Run(report.DisplayReportView, path,
                view => { ReviewScreen.Type(view, "uxTextboxPenaltyAmount", "12.5"); return true; },
                view => ReviewScreen.Declare(view, "Generate PDF"),
                view => { if (states.Last() != (int)ReportGeneratorState.PdfCompleted) return false; view.Close(); return true; });

            var pdf = new Pdf(path);
            Assert.Equal("2202.10", pdf.Text("tariff_1"));
            Assert.Equal("200.00", pdf.Text("total_payable"));
            Assert.Equal("12.50", pdf.Text("penalty"));
            // From SST02Tests, the tax due before the penalty is 100, so 100 + 12.50 = 112.50.
            Assert.Equal("112.50", pdf.Text("incPenalty"));
            Assert.Equal("Aminah", pdf.Text("declarant"));
            Assert.False(pdf.IsDraft);
            // generated, screen loaded, PDF processing and done, screen closed
            Assert.Equal(new List<int> { 3, 4, 2, 6, 5 }, states);
        }

        [Fact]
        public void Sst02A_ReviewScreen_TakesThePenaltyAndGeneratesTheDraft()
        {
            var states = new List<int>();
            // This test calls the class directly rather than through an interface.
            var report = new MYReportSST02A();
            report.ProcessingStateChanged += states.Add;
            report.Init("Tests", "1");
            report.BusinessInfoBusinessName = "Syarikat Contoh";
            report.BusinessInfoRegistrationNumSST02A = "SST02A-123";
            report.SetBusinessInfoAddress("12 Jalan Contoh", "", "46000", "Petaling Jaya", "SGR", "03-7700 1234", "", "akaun@contoh.my");
            report.CodesMappingValImportedService = "IMS,IMS2";
            // JV-1 and JV-2 carry codes from the imported-service list, and their tax is 6% of the
            // value (120 of 2000, 90.03 of 1500.50).
            report.AddSourceEntry("JV-1", 2024, 3, 5, "100", 120m, 2000m, 1, "IMS", 6);
            report.AddSourceEntry("JV-2", 2024, 3, 9, "100", 90.03m, 1500.50m, 1, "IMS2", 6);
            // PI-7 has a mapped code but type PIN, and it is left out: the service value is 2000 +
            // 1500.50 = 3500.50, not 4200.50.
            report.AddSourceEntry("PI-7", 2024, 3, 15, "PIN", 42m, 700m, 1, "IMS", 6);
            report.GenerateReport(2024, 3, 1, 2024, 3, 31);
            var path = Pdf.TempPath();

            ReviewScreen.Run(report.DisplayReportView, path,
                view => { ReviewScreen.Type(view, "uxTextboxPenaltyAmount", "7.25"); return true; },
                view => ReviewScreen.Declare(view, "Generate as Draft"),
                view => { if (states.Last() != (int)ReportGeneratorState.PdfPreviewGenerated) return false; view.Close(); return true; });

            var pdf = new Pdf(path);
            Assert.True(pdf.IsDraft);
            Assert.Equal("Petaling Jaya", pdf.Text("town"));
            Assert.Equal("3500.50", pdf.Text("val_svc"));
            Assert.Equal("7.25", pdf.Text("total_penalty"));
            // The two JV taxes plus the penalty: 120 + 90.03 + 7.25 = 217.28.
            Assert.Equal("217.28", pdf.Text("totalpayable"));
            Assert.Equal(new List<int> { 3, 4, 2, 7, 5 }, states);
        }

        [Fact]
        public void LaporanC01_SavesTheWorkbookWithTheAddress()
        {
            var states = new List<int>();
            var report = new MYReportLaporanC01();
            report.ProcessingStateChanged += states.Add;
            report.Init("Tests", "1");
            report.BusinessInfoBusinessName = "Kilang Contoh";
            // The two address lines land in C4 and C5.
            report.SetBusinessInfoAddress("Lot 5, Jalan Industri", "40000 Shah Alam");
            report.OptionalDataExemptCertificateNo = "CERT-1";
            report.CodesMappingC1LocalPurchase = "LOC";
            report.CodesMappingC1Manufacture = "MFG";
            report.AddItem("PVC", "PVC resin", 100, 500);
            report.AddSourceEntry("PVC", "PIN-1", 2024, 2, 2, "PIN", 0, 1000, "", "", 200, "LOC", 0, "Purchases");
            report.AddSourceEntry("PVC", "IS-1", 2024, 4, 2, "IS", 0, 900, "", "", 180, "MFG", 0, "Stock");
            report.GenerateReport(2024, 1, 1, 2024, 6, 30);
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");

            report.SaveXlsxReport(path);

            // Polls for up to 30 seconds (300 tries at 100 ms) until ReportViewClosed has been
            // raised, then opens the file.
            for (var i = 0; i < 300 && !states.Contains((int)ReportGeneratorState.ReportViewClosed); i++) Thread.Sleep(100);
            using (var book = new XLWorkbook(path))
            {
                var sheet = book.Worksheet(1);
                Assert.Equal("Lot 5, Jalan Industri", sheet.Cell("C4").GetString());
                Assert.Equal("40000 Shah Alam", sheet.Cell("C5").GetString());
                // Traced for row 15: closing is 100 + 200 - 180 = 120 and 500 + 1000 - 900 = 600.
                Assert.Equal("||Jumlah PVC|||200|1000|0|0|180|900|0|0|120|600", string.Join("|", Enumerable.Range(1, 15).Select(c => sheet.Cell(15, c).GetString())));
            }
            Assert.Equal(new List<int> { 3, 2, 8, 5 }, states);

            // a later run that fails leaves nothing to save, not the earlier period's report
            var errors = new List<string>();
            report.ExceptionCaught += (message, details) => errors.Add(message);
            // Month 13 cannot form a date, so this run fails, and the save after it reports
            // through ExceptionCaught that no model is left.
            report.GenerateReport(2024, 13, 1, 2024, 6, 30);
            report.SaveXlsxReport(path);
            Assert.Equal("Model is empty. Check GenerateReport activity.", errors.Last());
        }

        [Fact]
        public void Sst02_BeforeInitOrWithoutAModel_ReportsThroughExceptionCaught()
        {
            var report = new MYReportSST02();
            var errors = new List<string>();
            var states = new List<int>();
            report.ExceptionCaught += (message, details) => errors.Add(message);
            report.ProcessingStateChanged += states.Add;

            // Setting a property before Init throws straight to the caller rather than through
            // ExceptionCaught.
            Assert.Throws<InvalidOperationException>(() => report.BusinessInfoBusinessName = "Kilang Contoh");
            // Before Init this call only reports "Object not initialized." through
            // ExceptionCaught.
            report.AddSourceEntryLine("Goods", "2202.10", 1, "ST10", 10, 100, 10);
            report.Init("Tests", "1");
            // No mapping was set, so the conversion fails and the error arrives through
            // ExceptionCaught.
            report.GenerateReport(2024, 1, 1, 2024, 1, 31);
            // With no model from the failed run, showing the view reports "Model is empty".
            report.DisplayReportView();

            Assert.Equal(3, errors.Count);
            Assert.StartsWith("Object not initialized.", errors[0]);
            Assert.Contains("Tax Code Mapping is empty.", errors[1]);
            Assert.Equal("Model is empty. Check GenerateReport activity.", errors[2]);
            Assert.Equal(new List<int> { 3, 5 }, states);
            Assert.Equal(5, report.ProcessingState);
        }

        [Fact]
        public async Task Sst02View_FiguresRecomputeTheTotalsTheyEnter()
        {
            var generator = new ReportGeneratorSST02(new SST02Converter());
            // A blank sales tax number gives a service return, while "W10-SALES" gives a sales
            // return.
            var service = await generator.Process(SST02Tests.Data(" "), false);
            var sales = await generator.Process(SST02Tests.Data("W10-SALES"), false);

            ReviewScreen.Ui(() =>
            {
                using (var view = new SST02View(service, generator))
                {
                    view.ValueItems11dQty = 4;                 // RM 25 a unit
                    Assert.Equal((100m, 400m), (service.TaxValueItems11d, service.TaxTotalValue)); // 12 = 180 + 120 + 100
                    // 20.005 is stored rounded to 20.00. Traced: 400 - 50 (credit notes) - 20 =
                    // 330 before the penalty, and 330 + 10 = 340 with it.
                    view.ServiceTaxDeduction = 20.005m;
                    view.PenaltyAmount = 10m;
                    view.TaxBadDebt = 9m;                      // reported, not taken off 14
                    Assert.Equal((20.00m, 330m, 340m), (service.ServiceTaxDeduction, service.TotalTaxPayableBeforePenaltyImposed, service.TotalofTaxPayableInclusivePenalty));
                    Assert.Equal("340.00", ReviewScreen.Find<TextBox>(view, "uxTextboxTotalofTaxPayableInclusivePenalty").Text);
                }
                using (var view = new SST02View(sales, generator))
                {
                    view.SalesTaxDeduction = 60m;
                    view.AdjSalesTaxDeduction = 10m;
                    Assert.Equal(80m, sales.TotalTaxPayableBeforePenaltyImposed); // 200 - 50 (13a) - 60 (13b) - 10 (13A)
                    Assert.Equal("80.00", ReviewScreen.Find<TextBox>(view, "uxTextboxTotalTaxPayableBeforePenaltyImposed").Text);
                    // Type also raises the box's leave, which is where the view stores 123.456
                    // rounded to 123.46.
                    ReviewScreen.Type(view, "uxTextbox17LiterTaxSales", "123.456");
                    Assert.Equal((123.46m, 0m), (sales.LiterTaxSales, sales.KgTaxSales));
                }
            });
        }
    }
}
