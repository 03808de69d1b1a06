/*
 * Builds a LaporanC01 stock report from a data model. It first rejects input that lacks tax code
 * mappings, items or source entries, then splits the four comma-separated mapping strings into
 * arrays and keeps only the source entries dated within the period. Each kept entry is copied into
 * a SourceEntryDetail, and credit notes are forced negative. The entry is then tagged with a
 * purchase type and/or usage type by matching its tax code against those arrays. Tagged entries
 * are grouped per item and summed into purchase and usage totals, a closing balance and
 * report-wide grand totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.Utils;

namespace BRIRITOR.Reports.MY.DataConverter
{
    /// <summary>
    /// Holds no state of its own, so one instance can convert any number of models in turn.
    /// </summary>
    public class LaporanC01Converter : IDataConverter<LaporanC01DataModel, LaporanC01>
    {
        /// <summary>
        /// Throws a plain Exception listing every failed check, one per line, before any output is
        /// built; otherwise all work runs synchronously and an already completed task is returned.
        /// </summary>
        public Task<LaporanC01> Convert(LaporanC01DataModel model)
        {
            // && binds tighter than ||, so the mapping counts as missing when it is null or when
            // all four code strings are null or empty; one non-empty string is enough to pass.
            bool taxCodeMappingNotFound = model.TaxCodesMapping == null || StringUtils.IsNullOrEmpty(model.TaxCodesMapping.C1ImportPurchase) && StringUtils.IsNullOrEmpty(model.TaxCodesMapping.C1LocalPurchase) && StringUtils.IsNullOrEmpty(model.TaxCodesMapping.C1Manufacture) && StringUtils.IsNullOrEmpty(model.TaxCodesMapping.C1OtherPurpose);
            bool itemListEmpty = !model.ItemList.Any();
            bool sourceEntryEmpty = !model.SourceEntries.Any();

            //check valid data
            if (taxCodeMappingNotFound || itemListEmpty || sourceEntryEmpty)
            {
                var sb = new StringBuilder();

                if (taxCodeMappingNotFound)
                {
                    sb.AppendLine("Tax Code Mapping is empty.");
                }

                if (itemListEmpty)
                {
                    sb.AppendLine("Item List is empty.");
                }

                if (sourceEntryEmpty)
                {
                    sb.AppendLine("Source Entry is empty.");
                }

                // Messages are collected first so one exception reports every problem at once,
                // e.g. an empty item list and no source entries give two lines.
                throw new Exception(sb.ToString());
            }

            var laporanC01 = new LaporanC01();

            laporanC01.BusinessInfo = model.BusinessInfo;
            laporanC01.OptionalData = model.OptionalData;
            laporanC01.AddressInfo = model.AddressInfo;

            // Each list is split only when non-empty, otherwise that property is left unassigned;
            // Split does not trim, so "A, B" yields "A" and " B".
            if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.C1ImportPurchase))
                laporanC01.C1ImportPurchase = model.TaxCodesMapping.C1ImportPurchase.Split(new char[] { ',' });

            if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.C1LocalPurchase))
                laporanC01.C1LocalPurchase = model.TaxCodesMapping.C1LocalPurchase.Split(new char[] { ',' });

            if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.C1Manufacture))
                laporanC01.C1Manufacture = model.TaxCodesMapping.C1Manufacture.Split(new char[] { ',' });

            if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.C1OtherPurpose))
                laporanC01.C1OtherPurpose = model.TaxCodesMapping.C1OtherPurpose.Split(new char[] { ',' });

            laporanC01.StockStartDate = model.PeriodStartDate;
            laporanC01.StockEndDate = model.PeriodEndDate;

            // The period dates are formatted dd/MM/yyyy after a fixed label; in a .NET custom
            // format the slash is the current culture's date separator.
            laporanC01.StockStartDateStr = "Stok Permulaan pada " + laporanC01.StockStartDate.ToString("dd/MM/yyyy");
            laporanC01.StockEndDateStr = "Baki Akhir Pada " + laporanC01.StockEndDate.ToString("dd/MM/yyyy");

            List<SourceEntryDetail> sourceEntryDetails = new List<SourceEntryDetail>();

            foreach (var sourceEntry in model.SourceEntries)
            {
                // Both bounds are inclusive: an entry dated exactly on the start or end DateTime
                // is kept, anything outside is skipped before a detail is created.
                if (sourceEntry.TransactionDate > laporanC01.StockEndDate ||
                    sourceEntry.TransactionDate < laporanC01.StockStartDate)
                {
                    continue;
                }

                SourceEntryDetail sourceEntryDetail = SourceEntryDetail.Create(sourceEntry);

                // InventoryTransfer appears both in this purchase group and in the usage group
                // below, so a transfer can carry a purchase type and a usage type at once.
                if (sourceEntry.TransactionType == Global.TransactionType.InventoryTransfer ||
                    sourceEntry.TransactionType == Global.TransactionType.PurchaseInvoice ||
                    sourceEntry.TransactionType == Global.TransactionType.PurchaseCreditNote ||
                    sourceEntry.TransactionType == Global.TransactionType.PurchaseDebitNote ||
                    sourceEntry.TransactionType == Global.TransactionType.GoodReceivedNote)
                {
                    // A purchase credit note is stored negative whatever sign it arrived with,
                    // e.g. quantity 3 or -3 becomes -3, so it later reduces the purchase totals.
                    if (sourceEntry.TransactionType == Global.TransactionType.PurchaseCreditNote)
                    {
                        sourceEntryDetail.Quantity = MathUtils.MathAbs(sourceEntry.Quantity) * -1;
                        sourceEntryDetail.NetAmount = MathUtils.MathAbs(sourceEntry.NetAmount) * -1;
                    }

                    if (StringUtils.Contain(laporanC01.C1ImportPurchase, sourceEntry.TaxCode))
                    {
                        sourceEntryDetail.PurchaseType = PurchaseTypeEnum.Import;
                    }

                    // Checked after the import list, so a tax code listed under both import and
                    // local ends as Local; a code in neither leaves PurchaseType as the created
                    // detail had it.
                    if (StringUtils.Contain(laporanC01.C1LocalPurchase, sourceEntry.TaxCode))
                    {
                        sourceEntryDetail.PurchaseType = PurchaseTypeEnum.Local;
                    }
                }

                if (sourceEntry.TransactionType == Global.TransactionType.InventoryTransfer ||
                    sourceEntry.TransactionType == Global.TransactionType.SalesInvoice ||
                    sourceEntry.TransactionType == Global.TransactionType.SalesCreditNote ||
                    sourceEntry.TransactionType == Global.TransactionType.SalesDebitNote ||
                    sourceEntry.TransactionType == Global.TransactionType.InventoryIssue ||
                    sourceEntry.TransactionType == Global.TransactionType.DeliveryOrder)
                {
                    // Sales credit notes are negated the same way; because usage totals are
                    // subtracted from the balance, a negative usage raises it, e.g. -2 used adds 2
                    // back.
                    if (sourceEntry.TransactionType == Global.TransactionType.SalesCreditNote)
                    {
                        sourceEntryDetail.Quantity = MathUtils.MathAbs(sourceEntry.Quantity) * -1;
                        sourceEntryDetail.NetAmount = MathUtils.MathAbs(sourceEntry.NetAmount) * -1;
                    }

                    if (StringUtils.Contain(laporanC01.C1Manufacture, sourceEntry.TaxCode))
                    {
                        sourceEntryDetail.UsageType = UsageTypeEnum.Manufacture;
                    }

                    // As with purchases, OtherPurpose overwrites Manufacture when a tax code is in
                    // both lists.
                    if (StringUtils.Contain(laporanC01.C1OtherPurpose, sourceEntry.TaxCode))
                    {
                        sourceEntryDetail.UsageType = UsageTypeEnum.OtherPurpose;
                    }
                }

                sourceEntryDetails.Add(sourceEntryDetail);
            }

            // OrderBy is deferred, so this sort runs again each time the per-item Where below is
            // enumerated; each item's entries come out in date order.
            var orderSourceEntryDetails = sourceEntryDetails.OrderBy(o => o.TransactionDate);

            laporanC01.ItemEntryDetails = new List<ItemEntryDetail>();

            foreach (var item in model.ItemList)
            {
                ItemEntryDetail itemEntryDetail = ItemEntryDetail.Create(item);

                // Entries are attached to an item by comparing the entry's TransactionId with the
                // item's ItemCode; entries matching no item code reach no total. The detail
                // objects are shared references, so LineInvDesc set below lands on the same
                // objects held in sourceEntryDetails.
                itemEntryDetail.SourceEntries = orderSourceEntryDetails.Where(entry => entry.TransactionId == item.ItemCode).ToList();

                if (itemEntryDetail.SourceEntries.Any())
                {
                    foreach (var entry in itemEntryDetail.SourceEntries)
                    {
                        // The four tests are independent: an entry with both a purchase type and a
                        // usage type adds to one purchase total and one usage total. Each amount
                        // is rounded by MathUtils.RoundingDefault before it is added.
                        if (entry.PurchaseType == PurchaseTypeEnum.Local)
                        {
                            // Local lines are described as date / label; import lines below also
                            // append the customs declaration number.
                            entry.LineInvDesc = entry.TransactionDate.ToString("dd/MM/yyyy") + " / " + entry.TransactionLabel;
                            itemEntryDetail.TotalLocalPurchaseQty += MathUtils.RoundingDefault(entry.Quantity);
                            itemEntryDetail.TotalLocalPurchaseValue += MathUtils.RoundingDefault(entry.NetAmount);
                        }

                        if (entry.PurchaseType == PurchaseTypeEnum.Import)
                        {
                            entry.LineInvDesc = entry.TransactionDate.ToString("dd/MM/yyyy") + " / " + entry.TransactionLabel + " / " + entry.CustomsDeclarationNumber;
                            itemEntryDetail.TotalImportPurchaseQty += MathUtils.RoundingDefault(entry.Quantity);
                            itemEntryDetail.TotalImportPurchaseValue += MathUtils.RoundingDefault(entry.NetAmount);
                        }

                        if (entry.UsageType == UsageTypeEnum.Manufacture)
                        {
                            itemEntryDetail.TotalUsedByManufacturerQty += MathUtils.RoundingDefault(entry.Quantity);
                            itemEntryDetail.TotalUsedByManufacturerValue += MathUtils.RoundingDefault(entry.NetAmount);
                        }

                        if (entry.UsageType == UsageTypeEnum.OtherPurpose)
                        {
                            itemEntryDetail.TotalUsedByOthersQty += MathUtils.RoundingDefault(entry.Quantity);
                            itemEntryDetail.TotalUsedByOthersValue += MathUtils.RoundingDefault(entry.NetAmount);
                        }
                    }
                }

                // Closing balance = opening + local + import - manufacture - others, e.g. open 10,
                // local 5, import 3, manufacture 4, others 2 gives 12.
                itemEntryDetail.BalanceQty = itemEntryDetail.OpenQuantity + itemEntryDetail.TotalLocalPurchaseQty + itemEntryDetail.TotalImportPurchaseQty - itemEntryDetail.TotalUsedByManufacturerQty - itemEntryDetail.TotalUsedByOthersQty;
                itemEntryDetail.BalanceValue = itemEntryDetail.OpenValue + itemEntryDetail.TotalLocalPurchaseValue + itemEntryDetail.TotalImportPurchaseValue - itemEntryDetail.TotalUsedByManufacturerValue - itemEntryDetail.TotalUsedByOthersValue;

                laporanC01.ItemEntryDetails.Add(itemEntryDetail);

                // Grand totals accumulate with += over every item in ItemList, including items
                // that matched no entries.
                laporanC01.GrandTotalOpenQty += itemEntryDetail.OpenQuantity;
                laporanC01.GrandTotalOpenValue += itemEntryDetail.OpenValue;
                laporanC01.GrandTotalLocalPurchaseQty += itemEntryDetail.TotalLocalPurchaseQty;
                laporanC01.GrandTotalLocalPurchaseValue += itemEntryDetail.TotalLocalPurchaseValue;
                laporanC01.GrandTotalImportPurchaseQty += itemEntryDetail.TotalImportPurchaseQty;
                laporanC01.GrandTotalImportPurchaseValue += itemEntryDetail.TotalImportPurchaseValue;
                laporanC01.GrandTotalUsedByManufacturerQty += itemEntryDetail.TotalUsedByManufacturerQty;
                laporanC01.GrandTotalUsedByManufacturerValue += itemEntryDetail.TotalUsedByManufacturerValue;
                laporanC01.GrandTotalUsedByOthersQty += itemEntryDetail.TotalUsedByOthersQty;
                laporanC01.GrandTotalUsedByOthersValue += itemEntryDetail.TotalUsedByOthersValue;
                laporanC01.GrandTotalBalanceQty += itemEntryDetail.BalanceQty;
                laporanC01.GrandTotalBalanceValue += itemEntryDetail.BalanceValue;
            }

            return Task.FromResult(laporanC01);
        }
    }
}
