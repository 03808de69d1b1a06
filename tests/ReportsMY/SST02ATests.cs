/*
 * Tests the SST-02A imported-services return. SST02AConverter sums the net and tax amounts of
 * entries whose code is in the comma-separated ValImportedService list, leaving out entries at
 * another rate, of another type or with an unmapped code. ReportGeneratorSST02A then fills the PDF
 * form from that model and saves it. Model fields set after Process, such as the state name and
 * the imported-service tick, also reach the form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRIRITOR.Reports.MY.DataConverter;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.DataModels.SST02A;
using BRIRITOR.Reports.MY.ReportGenerator;
using Xunit;

namespace Tests.ReportsMY
{
    public class SST02ATests
    {
        private static SST02ADataModel Data()
        {
            var data = new SST02ADataModel { PeriodStartDate = new DateTime(2024, 3, 1), PeriodEndDate = new DateTime(2024, 3, 31) };
            data.BusinessInfo = new BusinessInfo { BusinessName = "Syarikat Contoh", RegistrationNumBRN = "201901000002", RegistrationNumSST02A = "SST02A-123",
                Address = new AddressInfo { Address = "12 Jalan Contoh", City = "Petaling Jaya", Zip = "46000", State = "SGR" } };
            void Add(string type, string code, decimal percent, decimal net, decimal tax) =>
                data.SourceEntries.Add(new SourceEntry { TransactionType = type, TaxCode = code, TaxPercent = percent, NetAmount = net, TaxAmount = tax });
            Add("100", "IMS", 6, 2000m, 120m);
            Add("100", "IMS2", 6, 1500.50m, 90.03m);
            Add("100", "IMS", 8, 999m, 79.92m);   // another rate
            Add("PIN", "IMS", 6, 700m, 42m);      // not a ledger entry
            Add("100", "SV6", 6, 300m, 18m);      // not mapped
            // Both IMS and IMS2 count, because each appears in the comma-separated list.
            data.TaxCodesMapping = new TaxCodesMapping { ValImportedService = "IMS,IMS2" };
            return data;
        }

        [Fact]
        public async Task ImportedServicesReturn_IsComputedFilledAndSaved()
        {
            var generator = new ReportGeneratorSST02A(new SST02AConverter());
            var states = new List<ReportGeneratorState>();
            generator.StateChanged += (s, e) => states.Add(generator.ProcesingState);
            var m = await generator.Process(Data(), false);
            // These are set after Process and before GeneratePDF, and the form prints the model
            // fields as they stand.
            m.StateDesc = "Selangor";
            m.TickImportedServ = true;
            var path = Pdf.TempPath();

            await generator.GeneratePDF(m, path, false);

            var pdf = new Pdf(path);
            Assert.Equal("SST02A-123", pdf.Text("No SST02A"));
            Assert.Equal("Syarikat Contoh", pdf.Text("bus_name"));
            Assert.Equal("Selangor", pdf.Text("state"));
            // val_svc 3500.50 = 2000 + 1500.50 and tax 210.03 = 120 + 90.03. The 8 percent line,
            // the PIN entry and SV6 add nothing.
            Assert.Equal("3500.50", pdf.Text("val_svc"));
            Assert.Equal("210.03", pdf.Text("tax_val"));
            Assert.Equal("210.03", pdf.Text("totalpayable"));
            // The period start is printed as a two-digit day, month and year.
            Assert.Equal(new[] { "01", "03", "24" }, new[] { pdf.Text("day1"), pdf.Text("month1"), pdf.Text("year1") });
            Assert.True(pdf.Checked("imported_svc"));
            Assert.False(pdf.Checked("others"));
            Assert.Equal(new List<ReportGeneratorState> { ReportGeneratorState.Processing, ReportGeneratorState.PDFCompleted }, states);
        }

        [Fact]
        public async Task Convert_WithEmptyMappingAndNoEntries_ThrowsListingBoth()
        {
            // An empty model fails with both problems in one message, so the checks are all
            // collected before the exception is thrown.
            var e = await Assert.ThrowsAsync<Exception>(() => new SST02AConverter().Convert(new SST02ADataModel()));
            Assert.Contains("Tax Code Mapping is empty.", e.Message);
            Assert.Contains("Source Entry is empty.", e.Message);
        }
    }
}
