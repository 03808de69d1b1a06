/*
 * Checks the SST02 return's conversion, PDF output and states. Data builds one model whose sales,
 * credit-note, purchase and ledger lines reach each mapped bucket. The sales tax number passed in
 * decides whether it becomes a sales or a service return. The tests trace the computed figures,
 * the filled PDF fields and check boxes, and the error and failure paths. ReportsMYComTests reuses
 * Data as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRIRITOR.Reports.MY.DataConverter;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.DataModels.SST02;
using BRIRITOR.Reports.MY.ReportGenerator;
using Xunit;

namespace Tests.ReportsMY
{
    public class SST02Tests
    {
        /// <summary>
        /// The quantity defaults to 0, so only lines that pass qty count toward the per-liter
        /// figures.
        /// </summary>
        private static SourceEntry.Line Line(string tariff, string code, decimal percent, decimal amount, decimal tax, decimal qty = 0) =>
            new SourceEntry.Line { TariffDesc = "Goods " + tariff, TariffCode = tariff, TaxCode = code, TaxPercent = percent, AmountLocal = amount, TaxAmountLocal = tax, LineQty = qty };

        /// <summary>
        /// Each entry's ID is its source type followed by "1", e.g. "SIN1".
        /// </summary>
        private static SourceEntry Entry(string type, params SourceEntry.Line[] lines) => new SourceEntry { TransactionID = type + "1", SourceType = type, EntryLines = lines.ToList() };

        /// <summary>
        /// Passing a blank or whitespace sales tax number makes the model a service return that
        /// uses ServiceTaxRegNo.
        /// </summary>
        internal static SST02DataModel Data(string salesTaxRegNo)
        {
            var data = new SST02DataModel { PeriodStartDate = new DateTime(2024, 1, 1), PeriodEndDate = new DateTime(2024, 2, 29) };
            data.BusinessInfo = new BusinessInfo { BusinessName = "Kilang Contoh Sdn Bhd", SalesTaxRegNo = salesTaxRegNo, ServiceTaxRegNo = "W10-SERVICE" };
            // The zero-amount ST5 line adds nothing to the 2000 in bucket 11a. The SA line feeds
            // the 18(b)(1) exemption, and SV6 and SV8 are the service lines.
            data.SourceEntries.Add(Entry("SIN", Line("2202.10", "ST10", 10, 1000m, 100m, 500), Line("3304.99", "ST5", 5, 2000m, 100m), Line("3304.99", "ST5", 5, 0m, 0m),
                Line("", "SV6", 6, 3000m, 180m), Line("", "SV8", 8, 1500m, 120m), Line("8471.30", "SA", 0, 4000m, 0m)));
            data.SourceEntries.Add(Entry("SCN", Line("2202.10", "ST10", 10, 200m, 20m, 100), Line("", "SV6", 6, 500m, 30m)));
            // The two DED lines at 10% and 5% drive the sales tax deduction, and E12 feeds
            // exemption 19.
            data.SourceEntries.Add(Entry("PIN", Line("3901.10", "E12", 0, 2500m, 0m), Line("4819.10", "DED", 10, 1000m, 100m), Line("4819.10", "DED", 5, 500m, 25m)));
            data.SourceEntries.Add(Entry("PCN", Line("3901.10", "E12", 0, 300m, 0m)));
            data.LedgerEntries.Add(new LedgerEntry { TransactionType = "100", EntryLines = {
                new LedgerEntry.Line { TariffDesc = "Own use", TariffCode = "2202.10", TaxCode = "OU", AmountLocal = 300m, TaxAmountLocal = 30m },
                new LedgerEntry.Line { TaxCode = "BD", AmountLocal = 100m, TaxAmountLocal = 6m } } });
            // One code can sit in several lists: ST10 counts toward the 10% bucket, the goods
            // value, the credit contra and the per-liter figures.
            data.TaxCodesMapping = new TaxCodesMapping { TaxGoods05 = "ST5", TaxGoods10 = "ST10", ValGoodsWork = "ST5,ST10", ValGoodsServOwnUse = "OU", AmtCreditContra = "ST10,SV6",
                SalesTaxDeduct = "DED", ScheduleA = "SA", Exempt1And2 = "E12", PerLiter = "ST10", TaxServ06 = "SV6", TaxServ08 = "SV8", ValServ = "SV6,SV8", TaxBadDebt = "BD" };
            return data;
        }

        [Fact]
        public async Task SalesReturn_IsComputedFilledAndSavedAsPdfAndDraft()
        {
            var generator = new ReportGeneratorSST02(new SST02Converter());
            var states = new List<ReportGeneratorState>();
            generator.StateChanged += (s, e) => states.Add(generator.ProcesingState);
            var model = await generator.Process(Data("W10-SALES"), false);
            // TickAdmend is what ticks the Amendment check box tested below.
            model.TickAdmend = true;
            model.NameDeclarant = "Aminah";
            string path = Pdf.TempPath(), draftPath = Pdf.TempPath();

            await generator.GeneratePDF(model, path, false);
            await generator.GeneratePDFDraft(model, draftPath, false);

            var pdf = new Pdf(path);
            Assert.Equal("W10-SALES", pdf.Text("sstreg_no"));
            Assert.Equal("Kilang Contoh Sdn Bhd", pdf.Text("registered_name"));
            // The period end of 29/02/2024 is written as two-digit day, month and year fields.
            Assert.Equal(new[] { "29", "02", "24" }, new[] { pdf.Text("day_2"), pdf.Text("month_2"), pdf.Text("year_2") });
            Assert.Equal("2202.10", pdf.Text("tariff_1"));
            Assert.Equal("200.00", pdf.Text("total_payable"));
            Assert.Equal("Aminah", pdf.Text("declarant"));
            Assert.True(pdf.Checked("Amendment"));
            Assert.True(pdf.Checked("sales_tax"));
            Assert.False(pdf.Checked("service_tax"));
            Assert.False(pdf.IsDraft);
            Assert.True(new Pdf(draftPath).IsDraft);
            Assert.Equal(new List<ReportGeneratorState> { ReportGeneratorState.Processing, ReportGeneratorState.PDFCompleted, ReportGeneratorState.Processing, ReportGeneratorState.PDFDraftCompleted }, states);
        }

        [Fact]
        public async Task SalesReturn_TaxRateBucketsDeductionsExemptionsAndPartB1ByTariffCode()
        {
            var m = await new SST02Converter().Convert(Data("W10-SALES"));

            Assert.True(m.IsSales);
            // The due date is the last day of the month after the period end.
            Assert.Equal(new DateTime(2024, 3, 31), m.PaymentDueDate);
            Assert.Equal((2000m, 100m), (m.ValueItems11a, m.TaxValueItems11a));
            // Bucket 11b is the ST10 line: a value of 1000 and tax of 100.
            Assert.Equal((1000m, 100m), (m.ValueItems11b, m.TaxValueItems11b));
            Assert.Equal(0m, m.ValueItems11c);
            // 100 (11a) + 100 (11b) = 200.
            Assert.Equal(200m, m.TaxTotalValue);
            // The SCN lines whose codes are in AmtCreditContra give 20 (ST10) + 30 (SV6) = 50.
            Assert.Equal(50m, m.TaxCN);                      // tax on the mapped lines of sales credit notes
            Assert.Equal(50m, m.SalesTaxDeduction);          // 4% of 1000 at 10% + 2% of 500 at 5%
            // 200 - 50 - 50 = 100.
            Assert.Equal(100m, m.TotalTaxPayableBeforePenaltyImposed);
            Assert.Equal(m.TotalTaxPayableBeforePenaltyImposed, m.TotalofTaxPayableInclusivePenalty);
            // Quantity 500 - 100, value 1000 - 200 and tax 100 - 20 from the credit note.
            Assert.Equal((400m, 800m, 80m), (m.LiterQty, m.LiterTaxSales, m.LiterTaxPayable)); // net of the credit note
            // The one SA line.
            Assert.Equal(4000m, m.ExemptedTax18b1);
            // 2500 - 300 on E12.
            Assert.Equal(2200m, m.ExemptedTax19);            // purchases less purchase credit notes

            // part B1: sales and ledger lines grouped by tariff code
            Assert.Equal(new[] { "2202.10", "3304.99" }, m.PartB1.Select(b => b.Code));
            var drinks = m.PartB1[0];
            // 1000 is sold on the ST10 line, and 300 comes from the ledger's OU line.
            Assert.Equal((1000m, 300m), (drinks.ValueofTaxableGoodsSold, drinks.ValueofGoodsForOwnUsed));
            // Goods sold are 1000 + 2000 = 3000, and the net total is 3000 + 300.
            Assert.Equal((3000m, 300m, 0m, 3300m), (m.TotalValueofTaxableGoodsSold, m.TotalValueofGoodsForOwnUsed, m.TotalTaxableService, m.TotalNetTotal));
        }

        [Fact]
        public async Task ServiceReturn_WhenNoSalesTaxNumber_UsesServiceBucketsAndTicksServiceBox()
        {
            var generator = new ReportGeneratorSST02(new SST02Converter());
            // " " counts as no sales tax number, so this is a service return.
            var m = await generator.Process(Data(" "), false);

            Assert.False(m.IsSales);
            Assert.Equal("W10-SERVICE", m.SSTRegNo);
            Assert.Equal((3000m, 180m), (m.ValueItems11c, m.TaxValueItems11c));
            Assert.Equal((1500m, 120m), (m.ValueSales8, m.ValuePayable8));
            Assert.Equal(0m, m.ValueItems11a);
            // SV6 tax plus SV8 tax: 180 + 120 = 300.
            Assert.Equal(300m, m.TaxTotalValue);
            Assert.Equal(50m, m.TaxCN);
            // The ledger's BD line gives 6.
            Assert.Equal(6m, m.TaxBadDebt);
            // 300 - 50 = 250, with bad debt left out of the subtraction.
            Assert.Equal(250m, m.TotalTaxPayableBeforePenaltyImposed);
            Assert.Equal(0m, m.SalesTaxDeduction);
            var service = m.PartB1.Single(b => b.Code == "");
            // The blank-coded row sums both service lines: 3000 + 1500 = 4500.
            Assert.Equal((4500m, 0m), (service.ValueofTaxableService, service.ValueofTaxableGoodsSold));

            var path = Pdf.TempPath();
            await generator.GeneratePDF(m, path, false);
            var pdf = new Pdf(path);
            Assert.True(pdf.Checked("service_tax"));
            Assert.False(pdf.Checked("sales_tax"));
            Assert.Equal("W10-SERVICE", pdf.Text("No SST02"));
        }

        [Fact]
        public async Task SalesReturn_TakesTheDeductionAdjustmentOffTheTaxDue()
        {
            var data = Data("W10-SALES");
            data.TaxCodesMapping.AdjSalesTaxDeduct = "DED";
            // A purchase credit note on DED at 10% with a value of 250.
            data.SourceEntries.Add(Entry("PCN", Line("4819.10", "DED", 10, 250m, 25m)));

            var m = await new SST02Converter().Convert(data);

            // The adjustment is 4% of 250 = 10, so 100 - 10 = 90.
            Assert.Equal((10m, 90m, 90m), (m.AdjSalesTaxDeduction, m.TotalTaxPayableBeforePenaltyImposed, m.TotalofTaxPayableInclusivePenalty));
        }

        [Fact]
        public async Task ServiceReturn_WithoutACreditContraMapping_StillTotalsTheTaxDue()
        {
            var data = Data(" ");
            // An empty mapping string is accepted: nothing counts as credit contra, so the 300 in
            // tax stays due.
            data.TaxCodesMapping.AmtCreditContra = "";

            var m = await new SST02Converter().Convert(data);

            Assert.Equal((300m, 300m), (m.TotalTaxPayableBeforePenaltyImposed, m.TotalofTaxPayableInclusivePenalty));
        }

        [Fact]
        public async Task Convert_WithEmptyMappingAndNoEntries_ThrowsListingEveryProblem()
        {
            var data = new SST02DataModel();
            // Both problems arrive together in one exception message.
            var e = await Assert.ThrowsAsync<Exception>(() => new SST02Converter().Convert(data));
            Assert.Contains("Tax Code Mapping is empty.", e.Message);
            Assert.Contains("Source Entry is empty.", e.Message);
        }

        [Fact]
        public async Task GeneratePDF_WhenSavingFails_StaysProcessing()
        {
            var generator = new ReportGeneratorSST02(new SST02Converter());
            var m = await generator.Process(Data("W10-SALES"), false);

            // The directory does not exist, so the save throws, and the state stays Processing
            // rather than reaching PDFCompleted.
            await Assert.ThrowsAnyAsync<Exception>(() => generator.GeneratePDF(m, "/nonexistent-dir/out.pdf", false));
            Assert.Equal(ReportGeneratorState.Processing, generator.ProcesingState);
        }
    }
}
