/*
 * Turns an SST02DataModel of sales, purchase and general-ledger entries into a filled SST02
 * return. It fills either the sales-tax items or the service-tax items, chosen by whether the
 * business has a non-blank sales tax registration number. Convert first rejects a model with no
 * usable tax code mapping or no entries, then sets the header fields and a payment due date. For
 * each non-empty mapping field it splits that field's comma list of tax codes and passes the list
 * to one of the private Formula helpers. Each helper walks source entries by SourceType and ledger
 * entries of TransactionType.GeneralLedger, sums AmountLocal, TaxAmountLocal or LineQty of the
 * matching lines, nets credit notes where it needs to, and rounds with MathUtils.RoundingDefault.
 * FormulaB1 builds per-tariff-code rows, which Convert groups again by code and totals into the
 * Part B1 sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.Global;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.Utils;

namespace BRIRITOR.Reports.MY.DataConverter
{
    /// <summary>
    /// Has no fields, so every figure it produces comes from the model passed to Convert and
    /// nothing carries over between calls.
    /// </summary>
    public class SST02Converter : IDataConverter<SST02DataModel, Models.SST02>
    {
        /// <summary>
        /// Does all its work synchronously and wraps the result with Task.FromResult. A validation
        /// failure is therefore thrown directly from the call, not returned as a faulted task.
        /// </summary>
        public Task<SST02> Convert(SST02DataModel model)
        {

            // The mapping counts as invalid when it is null, or when every field listed here is
            // null or empty; a single filled field is enough to pass. Fields that are read later
            // but not listed here (SalesExempt, ExemptProvision, ExemptGroup, ExemptOther,
            // NonTaxSrvc) do not count, so a mapping that sets only those fields is still
            // rejected.
            var hasInvalidTaxCodeMapping =
                model.TaxCodesMapping == null || (
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.AdjSalesTaxDeduct) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.AdVolerum) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.AmtCreditContra) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.Exempt1And2) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.Exempt3And4) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.Exempt5) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ExpSpcDesign) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.PerKg) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.PerLiter) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.SalesTaxDeduct) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleA) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleB) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleC1) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleC2) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleC3) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ServiceTaxDeduct) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxGoods05) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxGoods10) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxServ06) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxServ08) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxBadDebt) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValGoodsServOwnUse) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValGoodsWork) &&
                    StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValServ)
                );
            // The model is rejected only when both lists are empty; one non-empty list is enough.
            // Any() needs both lists to be non-null, because LINQ throws ArgumentNullException on
            // a null source.
            var hasInvalidSourceEntry = !model.LedgerEntries.Any() && !model.SourceEntries.Any();
            // Every failed check is collected before throwing, so one exception message names all
            // problems. When both checks fail, the message has three lines.
            if (hasInvalidTaxCodeMapping || hasInvalidSourceEntry)
            {
                var sb = new StringBuilder();
                if (hasInvalidTaxCodeMapping) sb.AppendLine("Tax Code Mapping is empty.");
                if (hasInvalidSourceEntry)
                {
                    // An empty-entries failure always reports both lists, because the check fails
                    // only when both are empty.
                    sb.AppendLine("Source Entry is empty.");
                    sb.AppendLine("Ledger Entry is empty.");
                }
                // Throws a plain Exception, so a caller cannot catch this case by a narrower type.
                // Its message is the newline-joined reasons.
                throw new Exception(sb.ToString());
            }
            var result = new SST02();
            // The null test must come first because Trim on a null string throws. A number made
            // only of whitespace counts as absent and sends the model down the service-tax branch.
            if(model.BusinessInfo.SalesTaxRegNo != null && !StringUtils.IsNullOrEmpty(model.BusinessInfo.SalesTaxRegNo.Trim()))
            {
                result.IsSales = true;
            }
            result.BusinessInfoRegNo = model.BusinessInfo.RegistrationNumBRN;
            result.TaxablePeriodStartDate = model.PeriodStartDate;
            result.TaxablePeriodEndDate = model.PeriodEndDate;
            result.BusinessNameOrPerson = model.BusinessInfo.BusinessName;
            // The due date is the last day of the month after the one holding the period end: take
            // day 1 of that month, add two months, then step back one day. For a period ending on
            // the 15th of month M this gives day 1 of M+2 less one day, which is the last day of
            // M+1. AddMonths and AddDays handle year rollover and month lengths.
            var thisMonthStartDate = new DateTime(result.TaxablePeriodEndDate.Year, result.TaxablePeriodEndDate.Month, 1);
            var twoMonthsLaterDate = thisMonthStartDate.AddMonths(2);
            var oneDayAgoDate = twoMonthsLaterDate.AddDays(-1);
            result.PaymentDueDate = oneDayAgoDate;
            // Uses the local clock at conversion time, not any date from the model.
            result.DeclarationDate = DateTime.Now;
            // Only one branch runs. The sales branch fills the goods items, credit and deduction
            // items, the Formula17 groups and the sales and purchase exemptions. The else branch
            // fills the service and item 8 values and the service exemptions.
            if (result.IsSales)
            {
                result.SSTRegNo = model.BusinessInfo.SalesTaxRegNo;
                // An unset mapping is passed as null, not as an empty array. Split does not trim,
                // so a mapping written as "A, B" yields " B" with its leading space kept.
                var methodB1_6 = StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValGoodsServOwnUse) ? null : model.TaxCodesMapping.ValGoodsServOwnUse.Split(',');
                var methodB1_7 = StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValGoodsWork) ? null : model.TaxCodesMapping.ValGoodsWork.Split(',');
                // Passing isSales as true makes FormulaB1 put amounts matched by the second list
                // into ValueofTaxableGoodsSold.
                var partB1 = FormulaB1(model.SourceEntries, model.LedgerEntries, methodB1_6, methodB1_7, true);
                // Rows are appended to whatever PartB1 already holds; they are grouped by code
                // again near the end of Convert.
                if (partB1.Any())
                {
                    result.PartB1.AddRange(partB1);
                }

                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxGoods05))
                {
                    // Sum of line amounts under the TaxGoods05 codes on sales invoices, sales
                    // debit notes and general-ledger lines. Credit notes are not netted here;
                    // their tax is taken off later through TaxCN.
                    result.ValueItems11a = FormulaTaxableGoods(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxGoods05.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxGoods05))
                {
                    // Reads the same lines as ValueItems11a but sums TaxAmountLocal instead of
                    // AmountLocal.
                    result.TaxValueItems11a = FormulaValueofTaxPayable(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxGoods05.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxGoods10))
                {
                    // Same value calculation as 11a, using the TaxGoods10 codes.
                    result.ValueItems11b = FormulaTaxableGoods(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxGoods10.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxGoods10))
                {
                    // Same tax calculation as 11a, using the TaxGoods10 codes.
                    result.TaxValueItems11b = FormulaValueofTaxPayable(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxGoods10.Split(',')
                    );
                }
                // When a mapping field is empty, this method leaves its item unset, so the sum
                // uses whatever value the new SST02 holds for that item. Example: 50.00 plus
                // 120.00 gives 170.00.
                result.TaxTotalValue = result.TaxValueItems11a + result.TaxValueItems11b;
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.AmtCreditContra))
                {
                    // Takes tax on sales credit notes only and reads no ledger lines. It is one of
                    // the three amounts subtracted from the total due below.
                    result.TaxCN = Formula13aTotal(
                        model.SourceEntries,
                        model.TaxCodesMapping.AmtCreditContra.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.SalesTaxDeduct))
                {
                    // Built from purchase invoices, purchase debit notes and ledger lines as fixed
                    // fractions of each line amount; see Formula13b for the rule.
                    result.SalesTaxDeduction = Formula13b(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.SalesTaxDeduct.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.AdjSalesTaxDeduct))
                {
                    // Uses the same fractions as SalesTaxDeduction but reads purchase credit notes
                    // and ledger lines.
                    result.AdjSalesTaxDeduction = Formula13A(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.AdjSalesTaxDeduct.Split(',')
                    );
                }
                // Credit-note tax, the sales tax deduction and its adjustment lower the amount due,
                // as item 14's label gives it. Example: 500.00 due less 30.00 on credit notes and
                // 20.00 deducted gives 450.00.
                result.TotalTaxPayableBeforePenaltyImposed = result.TaxTotalValue - (result.TaxCN + result.SalesTaxDeduction + result.AdjSalesTaxDeduction);
                // The sales branch copies the pre-penalty total unchanged. PenaltyAmount is added
                // only in the service branch.
                result.TotalofTaxPayableInclusivePenalty = result.TotalTaxPayableBeforePenaltyImposed;
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.PerLiter))
                {
                    // Per-liter group: quantity, sales amount and tax from sales invoices and
                    // debit notes, less sales credit notes. Ledger entries are not read.
                    var formula17 = Formula17(
                        model.SourceEntries,
                        model.TaxCodesMapping.PerLiter.Split(',')
                    );
                    // The three Formula17 totals are copied field by field into the Liter columns.
                    result.LiterQty = formula17.TotalQty;
                    result.LiterTaxSales = formula17.TotalTaxSales;
                    result.LiterTaxPayable = formula17.TotalTaxPayable;
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.PerKg))
                {
                    // Same Formula17 netting applied to the PerKg codes, filling the Kg fields.
                    var formula17 = Formula17(
                        model.SourceEntries,
                        model.TaxCodesMapping.PerKg.Split(',')
                    );
                    result.KgQty = formula17.TotalQty;
                    result.KgTaxSales = formula17.TotalTaxSales;
                    result.KgTaxPayable = formula17.TotalTaxPayable;
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.AdVolerum))
                {
                    // Same Formula17 netting applied to the AdVolerum codes, filling the Advol
                    // fields.
                    var formula17 = Formula17(
                        model.SourceEntries,
                        model.TaxCodesMapping.AdVolerum.Split(',')
                    );
                    result.AdvolQty = formula17.TotalQty;
                    result.AdvolTaxSales = formula17.TotalTaxSales;
                    result.AdvolTaxPayable = formula17.TotalTaxPayable;
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ExpSpcDesign))
                {
                    // Items 18a through 18b3iii and 18e all use Formula18: sales invoice and debit
                    // note amounts, less sales credit notes, plus ledger lines.
                    result.ExemptedTax18a = Formula18(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ExpSpcDesign.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleA))
                {
                    // Each schedule field is computed independently. A code that appears in two
                    // mappings is counted in both items.
                    result.ExemptedTax18b1 = Formula18(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ScheduleA.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleB))
                {
                    result.ExemptedTax18b2 = Formula18(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ScheduleB.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleC1))
                {
                    result.ExemptedTax18b3i = Formula18(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ScheduleC1.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleC2))
                {
                    result.ExemptedTax18b3ii = Formula18(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ScheduleC2.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ScheduleC3))
                {
                    result.ExemptedTax18b3iii = Formula18(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ScheduleC3.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.SalesExempt))
                {
                    // SalesExempt is read here although it is not part of the validity check at
                    // the top of Convert.
                    result.ExemptedTaxT18e = Formula18
                    (
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.SalesExempt.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.Exempt1And2))
                {
                    // Items 19 to 21 use Formula19, which reads purchase documents instead of
                    // sales ones: purchase invoices and debit notes, less purchase credit notes,
                    // plus ledger lines.
                    result.ExemptedTax19 = Formula19(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.Exempt1And2.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.Exempt3And4))
                {
                    result.ExemptedTax20 = Formula19(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.Exempt3And4.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.Exempt5))
                {
                    result.ExemptedTax21 = Formula19(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.Exempt5.Split(',')
                    );
                }
            } else
            {
                // Service returns take the service tax registration number, which this method does
                // not test for null or blank.
                result.SSTRegNo = model.BusinessInfo.ServiceTaxRegNo;
                // The own-use codes are shared with the sales branch; the second list comes from
                // ValServ instead of ValGoodsWork.
                var methodB1_6 = StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValGoodsServOwnUse) ? null : model.TaxCodesMapping.ValGoodsServOwnUse.Split(',');
                var methodB1_7 = StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValServ) ? null : model.TaxCodesMapping.ValServ.Split(',');
                // Passing isSales as false sends amounts matched by the second list to
                // ValueofTaxableService instead of goods sold.
                var partB1 = FormulaB1(model.SourceEntries, model.LedgerEntries, methodB1_6, methodB1_7, false);
                if (partB1.Any())
                {
                    result.PartB1.AddRange(partB1);
                }

                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxServ06))
                {
                    // Service value for the TaxServ06 codes, drawn from the same sales-side
                    // documents and ledger lines as the goods items.
                    result.ValueItems11c = FormulaTaxableGoods(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxServ06.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxServ06))
                {
                    result.TaxValueItems11c = FormulaValueofTaxPayable(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxServ06.Split(',')
                    );
                }
                // Service tax due starts from the 11c value and then adds the item 8 tax below.
                // The order matters because the item 8 tax is added with `+=` below.
                result.TaxTotalValue = result.TaxValueItems11c;
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxServ08))
                {
                    // The item 8 value and tax use the same two helpers as 11c, with the TaxServ08
                    // codes.
                    result.ValueSales8 = FormulaTaxableGoods(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxServ08.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxServ08))
                {
                    result.ValuePayable8 = FormulaValueofTaxPayable(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxServ08.Split(',')
                    );
                }
                // Example: 11c tax of 600.00 plus item 8 tax of 80.00 gives 680.00 before credit
                // notes.
                result.TaxTotalValue += result.ValuePayable8;
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.AmtCreditContra))
                {
                    // Credit-note tax is computed the same way in both branches.
                    result.TaxCN = Formula13aTotal(
                        model.SourceEntries,
                        model.TaxCodesMapping.AmtCreditContra.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.TaxBadDebt))
                {
                    // Bad-debt tax is summed with FormulaValueofTaxPayable, so it reads sales-side
                    // documents and ledger lines. It is stored in its own field and does not enter
                    // the totals below.
                    result.TaxBadDebt = FormulaValueofTaxPayable(
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.TaxBadDebt.Split(',')
                    );
                }
                // Only credit-note tax is subtracted here. Continuing the example: 680.00 less
                // 30.00 of credit-note tax gives 650.00.
                result.TotalTaxPayableBeforePenaltyImposed = result.TaxTotalValue - result.TaxCN;
                // PenaltyAmount is not assigned anywhere in this method, so the sum uses whatever
                // value the new SST02 starts with.
                result.TotalofTaxPayableInclusivePenalty = result.TotalTaxPayableBeforePenaltyImposed + result.PenaltyAmount;
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ExemptProvision))
                {
                    // The service exemptions 18c1 to 18d all use Formula18, netting sales credit
                    // notes against invoices and adding ledger lines. None of these four fields is
                    // part of the validity check.
                    result.ExemptedTaxT18c1 = Formula18
                    (
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ExemptProvision.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ExemptGroup))
                {
                    result.ExemptedTaxT18c2 = Formula18
                    (
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ExemptGroup.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ExemptOther))
                {
                    result.ExemptedTaxT18c3 = Formula18
                    (
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.ExemptOther.Split(',')
                    );
                }
                if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.NonTaxSrvc))
                {
                    result.ExemptedTaxT18d = Formula18
                    (
                        model.SourceEntries,
                        model.LedgerEntries,
                        model.TaxCodesMapping.NonTaxSrvc.Split(',')
                    );
                }
            }
            //gourped
            var partB1groupedcode = result.PartB1.GroupBy(l => l.Code).Select(cl => new Models.SST02PartB1
            {
                Desc = cl.First().Desc,
                Code = cl.First().Code,
                ValueofTaxableGoodsSold = cl.Sum(c => c.ValueofTaxableGoodsSold),
                ValueofGoodsForOwnUsed = cl.Sum(c => c.ValueofGoodsForOwnUsed),
                ValueofTaxableService = cl.Sum(c => c.ValueofTaxableService)
            }).ToList();
            // Regroups the combined rows by tariff code. Rows sharing a Code are summed column by
            // column and keep the first row's Desc, so each code appears once; rows with a null
            // Code form one group of their own.
            result.PartB1 = partB1groupedcode;
            // The totals run over the grouped rows. Grouping only moves amounts between rows, so
            // the sums equal those of the ungrouped list.
            decimal totalGoodsSold = 0.00M;
            decimal totalGoodsOwnUse = 0.00M;
            decimal totalService = 0.00M;

            foreach (var item in result.PartB1)
            {
                totalGoodsSold += item.ValueofTaxableGoodsSold;
                totalGoodsOwnUse += item.ValueofGoodsForOwnUsed;
                totalService += item.ValueofTaxableService;
            }
            result.TotalValueofTaxableGoodsSold = totalGoodsSold;
            result.TotalValueofGoodsForOwnUsed = totalGoodsOwnUse;
            result.TotalTaxableService = totalService;
            // Example: goods sold of 1,000.00 and own use of 200.00, with no service amounts, give
            // a net total of 1,200.00.
            result.TotalNetTotal = totalGoodsSold + totalGoodsOwnUse + totalService;
            // Returns an already-completed task.
            return Task.FromResult(result);
        }
        /// <summary>
        /// Gross line amount for the given codes from sales invoices, sales debit notes and
        /// general-ledger lines. Sales credit notes and purchase documents are skipped, and the
        /// total is rounded once at the end, not per line. Example: invoice lines of 100.00 and
        /// 250.00 plus a ledger line of 50.00 give 400.00.
        /// </summary>
        private decimal FormulaTaxableGoods(List<DataModels.SST02.SourceEntry> sourceEntries, List<DataModels.SST02.LedgerEntry> ledgerEntries, string[] taxCodeMapping)
        {
            var total = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (entry.SourceType == SourceType.SalesInvoice || entry.SourceType == SourceType.SalesDebitNote)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if(StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            total += line.AmountLocal;
                        }
                    }
                }
            }
            // Ledger entries of any other TransactionType are ignored, as are ledger lines whose
            // code is not in the list.
            foreach (var entry in ledgerEntries)
            {
                if (entry.TransactionType == TransactionType.GeneralLedger)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            total += line.AmountLocal;
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(total);
        }

        /// <summary>
        /// Mirror of FormulaTaxableGoods that sums TaxAmountLocal instead; Convert uses it for the
        /// goods tax, service tax, item 8 tax and bad-debt tax. Rounding is applied once, to the
        /// final sum.
        /// </summary>
        private decimal FormulaValueofTaxPayable(List<DataModels.SST02.SourceEntry> sourceEntries, List<DataModels.SST02.LedgerEntry> ledgerEntries, string[] taxCodeMapping)
        {
            var total = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (entry.SourceType == SourceType.SalesInvoice || entry.SourceType == SourceType.SalesDebitNote)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            total += line.TaxAmountLocal;
                        }
                    }
                }
            }
            foreach (var entry in ledgerEntries)
            {
                if (entry.TransactionType == TransactionType.GeneralLedger)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            total += line.TaxAmountLocal;
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(total);
        }

        /// <summary>
        /// Builds a tax total from the mapping object rather than from a code list. For sales it
        /// adds the TaxGoods05 and TaxGoods10 tax sums; for services it adds TaxServ06 tax to
        /// Formula11dTotal of qty.
        /// </summary>
        private decimal Formula12Total(
            List<DataModels.SST02.SourceEntry> sourceEntries,
            List<DataModels.SST02.LedgerEntry> ledgerEntries,
            int qty,
            DataModels.SST02.TaxCodesMapping taxCodeMapping,
            bool isSales
        )
        {
            var total = 0.00M;
            if(isSales)
            {
                // Both fields must be non-empty. If only one is set, the total stays 0.00 even
                // when that field has matching lines.
                if(!StringUtils.IsNullOrEmpty(taxCodeMapping.TaxGoods05) && !StringUtils.IsNullOrEmpty(taxCodeMapping.TaxGoods10))
                {
                    total = FormulaValueofTaxPayable(
                        sourceEntries,
                        ledgerEntries,
                        taxCodeMapping.TaxGoods05.Split(',')
                    ) + FormulaValueofTaxPayable(
                        sourceEntries,
                        ledgerEntries,
                        taxCodeMapping.TaxGoods10.Split(',')
                    );
                }
            }
            else
            {
                // With TaxServ06 empty, the quantity part is skipped too and the result is 0.00.
                if (!StringUtils.IsNullOrEmpty(taxCodeMapping.TaxServ06))
                {
                    // The int qty widens to decimal for Formula11dTotal. Example: tax of 300.00
                    // and qty of 4 give 300.00 + 100.00 = 400.00.
                    total = FormulaValueofTaxPayable(
                        sourceEntries,
                        ledgerEntries,
                        taxCodeMapping.TaxServ06.Split(',')
                    ) + Formula11dTotal(
                        qty
                    );
                }
            }
            return MathUtils.RoundingDefault(total);
        }

        /// <summary>
        /// Multiplies a positive quantity by 25 and rounds it. Zero and negative inputs are rounded
        /// but not multiplied. Example: 4 gives 100, while -2 stays -2.
        /// </summary>
        public static decimal Formula11dTotal(decimal total)
        {
            if (total > 0) total *= 25;
            return MathUtils.RoundingDefault(total);
        }

        /// <summary>
        /// Counts only sales credit note lines, and only their TaxAmountLocal; no ledger entries
        /// are passed in. The caller subtracts the positive result.
        /// </summary>
        private decimal Formula13aTotal(List<DataModels.SST02.SourceEntry> sourceEntries, string[] taxCodeMapping)
        {
            var total = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (entry.SourceType == SourceType.SalesCreditNote)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            total += line.TaxAmountLocal;
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(total);
        }
        /// <summary>
        /// Builds a deduction from purchase invoice, purchase debit note and ledger lines. A line
        /// at TaxPercent 5 adds 2% of its amount, a line at 10 adds 4%, and lines at any other
        /// percent add nothing. Example: 1,000.00 at 5 and 500.00 at 10 give 20.00 + 20.00 = 40.00.
        /// </summary>
        private decimal Formula13b(List<DataModels.SST02.SourceEntry> sourceEntries, List<DataModels.SST02.LedgerEntry> ledgerEntries, string[] taxCodeMapping)
        {
            var total = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.PurchaseInvoice ||
                    entry.SourceType == SourceType.PurchaseDebitNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            // The two tests compare exact values, so a line adds at most one
                            // fraction. TaxAmountLocal is not read here.
                            if (line.TaxPercent == 5)
                            {
                                total += line.AmountLocal * 0.02M;
                            }
                            if (line.TaxPercent == 10)
                            {
                                total += line.AmountLocal * 0.04M;
                            }
                        }
                    }
                }
            }
            // Ledger lines are filtered by code and TaxPercent only, with no check on the
            // direction of the entry.
            foreach (var entry in ledgerEntries)
            {
                if (entry.TransactionType == TransactionType.GeneralLedger)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            if (line.TaxPercent == 5)
                            {
                                total += line.AmountLocal * 0.02M;
                            }
                            if (line.TaxPercent == 10)
                            {
                                total += line.AmountLocal * 0.04M;
                            }
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(total);
        }
        /// <summary>
        /// Same rule as Formula13b, but it reads purchase credit notes instead of invoices and
        /// debit notes, and it still adds ledger lines. The caller subtracts the result as a
        /// separate term.
        /// </summary>
        private decimal Formula13A(List<DataModels.SST02.SourceEntry> sourceEntries, List<DataModels.SST02.LedgerEntry> ledgerEntries, string[] taxCodeMapping)
        {
            var total = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.PurchaseCreditNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            if (line.TaxPercent == 5)
                            {
                                total += line.AmountLocal * 0.02M;
                            }
                            if (line.TaxPercent == 10)
                            {
                                total += line.AmountLocal * 0.04M;
                            }
                        }
                    }
                }
            }
            foreach (var entry in ledgerEntries)
            {
                if (entry.TransactionType == TransactionType.GeneralLedger)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            if (line.TaxPercent == 5)
                            {
                                total += line.AmountLocal * 0.02M;
                            }
                            if (line.TaxPercent == 10)
                            {
                                total += line.AmountLocal * 0.04M;
                            }
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(total);
        }
        /// <summary>
        /// Holds the three netted totals of one Formula17 pass. Each starts at zero, so an input
        /// with no matching lines yields zeros.
        /// </summary>
        public class Formula17Result
        {
            public decimal TotalQty { get; set; } = 0.00M;
            public decimal TotalTaxSales { get; set; } = 0.00M;
            public decimal TotalTaxPayable { get; set; } = 0.00M;
        }
        /// <summary>
        /// Computes quantity, amount and tax for a code list in a single pass: sales invoices and
        /// debit notes add, sales credit notes subtract, and ledger entries are ignored. Each total
        /// is netted before it is rounded. Example: invoices of 10 units, 500.00 and tax 50.00 with
        /// a credit note of 2 units, 100.00 and tax 10.00 give 8, 400.00 and 40.00.
        /// </summary>
        private Formula17Result Formula17(List<DataModels.SST02.SourceEntry> sourceEntries, string[] taxCodeMapping)
        {
            var r = new Formula17Result();
            var totalQtySlsInv = 0.00M;
            var totalQtySlsCrN = 0.00M;
            var totalTaxableSalesSlsInv = 0.00M;
            var totalTaxableSalesSlsCrN = 0.00M;
            var totalTaxPayableSlsInv = 0.00M;
            var totalTaxPayableSlsCrN = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.SalesInvoice || entry.SourceType == SourceType.SalesDebitNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalQtySlsInv += line.LineQty;
                            totalTaxableSalesSlsInv += line.AmountLocal;
                            totalTaxPayableSlsInv += line.TaxAmountLocal;
                        }
                    }
                }
                // The two SourceType tests are separate ifs over the same entry, but an entry has
                // only one type, so at most one of them applies.
                if (
                    entry.SourceType == SourceType.SalesCreditNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalQtySlsCrN += line.LineQty;
                            totalTaxableSalesSlsCrN += line.AmountLocal;
                            totalTaxPayableSlsCrN += line.TaxAmountLocal;
                        }
                    }
                }
            }
            // Rounding each net total separately means the three fields are never rounded per line
            // or per document.
            r.TotalQty = MathUtils.RoundingDefault(totalQtySlsInv - totalQtySlsCrN);
            r.TotalTaxSales = MathUtils.RoundingDefault(totalTaxableSalesSlsInv - totalTaxableSalesSlsCrN);
            r.TotalTaxPayable = MathUtils.RoundingDefault(totalTaxPayableSlsInv - totalTaxPayableSlsCrN);
            return r;
        }

        /// <summary>
        /// Only the quantity part of Formula17: invoice and debit note LineQty less credit note
        /// LineQty, rounded after netting.
        /// </summary>
        private decimal Formula17Qty(List<DataModels.SST02.SourceEntry> sourceEntries, string[] taxCodeMapping)
        {
            var totalQtySlsInv = 0.00M;
            var totalQtySlsCrN = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.SalesInvoice || entry.SourceType == SourceType.SalesDebitNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalQtySlsInv += line.LineQty;
                        }
                    }
                }
                if (
                    entry.SourceType == SourceType.SalesCreditNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalQtySlsCrN += line.LineQty;
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(totalQtySlsInv - totalQtySlsCrN);
        }

        /// <summary>
        /// Line amounts of invoices and debit notes, less those of credit notes.
        /// </summary>
        private decimal Formula17TaxSales(List<DataModels.SST02.SourceEntry> sourceEntries, string[] taxCodeMapping)
        {
            // Credit-note amounts are kept in a separate total and subtracted once at the end, so
            // rounding applies only to the net figure.
            var totalAmountSlsInv = 0.00M;
            var totalAmountSlsCrN = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.SalesInvoice || entry.SourceType == SourceType.SalesDebitNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalAmountSlsInv += line.AmountLocal;
                        }
                    }
                }
                if (
                    entry.SourceType == SourceType.SalesCreditNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalAmountSlsCrN += line.AmountLocal;
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(totalAmountSlsInv - totalAmountSlsCrN);
        }

        /// <summary>
        /// Tax amounts of invoices and debit notes, less those of credit notes.
        /// </summary>
        private decimal Formula17TaxPayable(List<DataModels.SST02.SourceEntry> sourceEntries, string[] taxCodeMapping)
        {
            // As in Formula17TaxSales, ledger entries are not read, so tax posted only to the
            // ledger does not appear in this result.
            var totalTaxSlsInv = 0.00M;
            var totalTaxSlsCrN = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.SalesInvoice || entry.SourceType == SourceType.SalesDebitNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalTaxSlsInv += line.TaxAmountLocal;
                        }
                    }
                }
                if (
                    entry.SourceType == SourceType.SalesCreditNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalTaxSlsCrN += line.TaxAmountLocal;
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(totalTaxSlsInv - totalTaxSlsCrN);
        }
        /// <summary>
        /// Exempt value for a code list: sales invoice and debit note amounts, less sales credit
        /// note amounts, plus general-ledger amounts, rounded once. Example: 900.00 invoiced,
        /// 100.00 credited and 50.00 in the ledger give 850.00. Ledger lines are added whatever
        /// their sign.
        /// </summary>
        private decimal Formula18(List<DataModels.SST02.SourceEntry> sourceEntries, List<DataModels.SST02.LedgerEntry> ledgerEntries, string[] taxCodeMapping)
        {
            var totalSlsInv = 0.00M;
            var totalSlsCrN = 0.00M;
            var totalLedger = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.SalesInvoice || entry.SourceType == SourceType.SalesDebitNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalSlsInv += line.AmountLocal;
                        }
                    }
                }
                if (
                    entry.SourceType == SourceType.SalesCreditNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalSlsCrN += line.AmountLocal;
                        }
                    }
                }
            }
            foreach (var entry in ledgerEntries)
            {
                if (entry.TransactionType == TransactionType.GeneralLedger)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalLedger += line.AmountLocal;
                        }
                    }
                }
            }
            // The ledger total is added after credit notes are netted, so a negative ledger line
            // lowers the result directly.
            return MathUtils.RoundingDefault(totalSlsInv - totalSlsCrN + totalLedger);
        }
        /// <summary>
        /// Purchase-side counterpart of Formula18: purchase invoice and debit note amounts, less
        /// purchase credit notes, plus general-ledger lines. Sales documents are ignored, so the
        /// same code list gives a different figure here than in Formula18.
        /// </summary>
        private decimal Formula19(List<DataModels.SST02.SourceEntry> sourceEntries, List<DataModels.SST02.LedgerEntry> ledgerEntries, string[] taxCodeMapping)
        {
            var totalPurInv = 0.00M;
            var totalPurCrN = 0.00M;
            var totalLedger = 0.00M;
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.PurchaseInvoice || entry.SourceType == SourceType.PurchaseDebitNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalPurInv += line.AmountLocal;
                        }
                    }
                }
                if (
                    entry.SourceType == SourceType.PurchaseCreditNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalPurCrN += line.AmountLocal;
                        }
                    }
                }
            }
            foreach (var entry in ledgerEntries)
            {
                if (entry.TransactionType == TransactionType.GeneralLedger)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (StringUtils.Contain(taxCodeMapping, line.TaxCode))
                        {
                            totalLedger += line.AmountLocal;
                        }
                    }
                }
            }
            return MathUtils.RoundingDefault(totalPurInv - totalPurCrN + totalLedger);
        }
        /// <summary>
        /// Builds Part B1 rows from sales invoice, sales debit note and general-ledger lines. Each
        /// line with a non-zero amount whose code is in either list becomes one row keyed by its
        /// tariff code and description, and the rows are then merged per code. The first list fills
        /// ValueofGoodsForOwnUsed; the second fills goods sold when isSales is true and taxable
        /// service otherwise. Convert passes null for a list whose mapping is empty.
        /// </summary>
        public List<Models.SST02PartB1> FormulaB1(List<DataModels.SST02.SourceEntry> sourceEntries, List<DataModels.SST02.LedgerEntry> ledgerEntries, string[] taxCodeMapping1, string[] taxCodeMapping2, bool isSales)
        {
            List<Models.SST02PartB1> list = new List<Models.SST02PartB1>();
            foreach (var entry in sourceEntries)
            {
                if (
                    entry.SourceType == SourceType.SalesInvoice || entry.SourceType == SourceType.SalesDebitNote
                )
                {
                    foreach (var line in entry.EntryLines)
                    {
                        // Zero-amount lines are skipped, so they create no row and cannot bring in
                        // a tariff code that holds only zeros.
                        if (line.AmountLocal == 0) continue;
                        var is6 = StringUtils.Contain(taxCodeMapping1, line.TaxCode);
                        var is7 = StringUtils.Contain(taxCodeMapping2, line.TaxCode);
                        if (is6 || is7)
                        {
                            // A line that appears in both lists puts its full amount into both
                            // columns of the same row.
                            var ls = new Models.SST02PartB1{ Desc = line.TariffDesc, Code = line.TariffCode };
                            if (is6)
                            {
                                ls.ValueofGoodsForOwnUsed = line.AmountLocal;
                            }
                            if (isSales)
                            {
                                if (is7)
                                {
                                    ls.ValueofTaxableGoodsSold = line.AmountLocal;
                                }
                            }
                            else
                            {
                                if (is7)
                                {
                                    ls.ValueofTaxableService = line.AmountLocal;
                                }
                            }
                            list.Add(ls);
                        }
                    }
                }
            }
            // Ledger lines follow the same rules. A ledger line and a source line with the same
            // tariff code end up in one merged row.
            foreach (var entry in ledgerEntries)
            {
                if (entry.TransactionType == TransactionType.GeneralLedger)
                {
                    foreach (var line in entry.EntryLines)
                    {
                        if (line.AmountLocal == 0) continue;
                        var is6 = StringUtils.Contain(taxCodeMapping1, line.TaxCode);
                        var is7 = StringUtils.Contain(taxCodeMapping2, line.TaxCode);
                        if (is6 || is7)
                        {
                            var ls = new Models.SST02PartB1 { Desc = line.TariffDesc, Code = line.TariffCode };
                            if (is6)
                            {
                                ls.ValueofGoodsForOwnUsed = line.AmountLocal;
                            }
                            if (isSales)
                            {
                                if (is7)
                                {
                                    ls.ValueofTaxableGoodsSold = line.AmountLocal;
                                }
                            }
                            else
                            {
                                if (is7)
                                {
                                    ls.ValueofTaxableService = line.AmountLocal;
                                }
                            }
                            list.Add(ls);
                        }
                    }
                }
            }
            //gourped
            var partB1groupedcode = list.GroupBy(l => l.Code).Select(cl => new Models.SST02PartB1
            {
                Desc = cl.First().Desc,
                Code = cl.First().Code,
                ValueofTaxableGoodsSold = cl.Sum(c => c.ValueofTaxableGoodsSold),
                ValueofGoodsForOwnUsed = cl.Sum(c => c.ValueofGoodsForOwnUsed),
                ValueofTaxableService = cl.Sum(c => c.ValueofTaxableService)
            }).ToList();
            // Grouping keeps the first row's Desc for each Code, so a later, different description
            // under the same code is dropped. Groups follow the order in which each code first
            // appears.
            list = partB1groupedcode;
            return list;
        }
    }
}
