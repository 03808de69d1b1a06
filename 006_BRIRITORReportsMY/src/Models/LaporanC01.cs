/*
 * Holds the computed LaporanC01 report: the stock period as dates and as strings, header data,
 * per-item details with their source entries, and grand totals for each column. ItemEntryDetail
 * and SourceEntryDetail extend the input entry types with totals and classification, and their
 * Create methods start a detail from an input entry. None of these classes computes anything, so
 * every total and string holds only what the caller assigns.
 */
using System;
using System.Collections.Generic;
using BRIRITOR.Reports.MY.DataModels.LaporanC01;

namespace BRIRITOR.Reports.MY.Models
{
    public class LaporanC01
    {
        public DateTime StockStartDate { get; set; }

        public DateTime StockEndDate { get; set; }

        /// <summary>
        /// The string forms are set separately from the DateTime properties, and changing one does
        /// not update the other.
        /// </summary>
        public string StockStartDateStr { get; set; }

        public string StockEndDateStr { get; set; }

        public BusinessInfo BusinessInfo { get; set; }

        public OptionalData OptionalData { get; set; }

        public AddressInfo AddressInfo { get; set; }

        /// <summary>
        /// Unlike in the data models, these collections have no initializer and stay null until
        /// they are assigned.
        /// </summary>
        public List<ItemEntryDetail> ItemEntryDetails { get; set; }

        public string[] C1LocalPurchase { get; set; }

        public string[] C1ImportPurchase { get; set; }

        public string[] C1Manufacture { get; set; }

        public string[] C1OtherPurpose { get; set; }

        //sum
        public decimal GrandTotalOpenQty { get; set; }

        public decimal GrandTotalOpenValue { get; set; }

        public decimal GrandTotalLocalPurchaseQty { get; set; }

        public decimal GrandTotalLocalPurchaseValue { get; set; }

        public decimal GrandTotalImportPurchaseQty { get; set; }

        public decimal GrandTotalImportPurchaseValue { get; set; }

        public decimal GrandTotalUsedByManufacturerQty { get; set; }

        public decimal GrandTotalUsedByManufacturerValue { get; set; }

        public decimal GrandTotalUsedByOthersQty { get; set; }

        public decimal GrandTotalUsedByOthersValue { get; set; }

        public decimal GrandTotalBalanceQty { get; set; }

        public decimal GrandTotalBalanceValue { get; set; }
    }

    public class ItemEntryDetail : ItemEntry
    {
        /// <summary>
        /// Create leaves this list null and every total at zero, so the caller must fill them after
        /// copying.
        /// </summary>
        public List<SourceEntryDetail> SourceEntries { get; set; }

        public decimal TotalLocalPurchaseQty { get; set; }

        public decimal TotalLocalPurchaseValue { get; set; }

        public decimal TotalImportPurchaseQty { get; set; }

        public decimal TotalImportPurchaseValue { get; set; }

        public decimal TotalUsedByManufacturerQty { get; set; }

        public decimal TotalUsedByManufacturerValue { get; set; }

        public decimal TotalUsedByOthersQty { get; set; }

        public decimal TotalUsedByOthersValue { get; set; }

        public decimal BalanceQty { get; set; }

        public decimal BalanceValue { get; set; }

        /// <summary>
        /// Copies only the code, description, opening quantity and opening value; no other member
        /// of ItemEntry is carried over.
        /// </summary>
        public static ItemEntryDetail Create(ItemEntry itemEntry) => new ItemEntryDetail()
        {
            ItemCode = itemEntry.ItemCode,
            ItemDesc = itemEntry.ItemDesc,
            OpenQuantity = itemEntry.OpenQuantity,
            OpenValue = itemEntry.OpenValue
        };
    }

    public class SourceEntryDetail : SourceEntry
    {
        public string LineInvDesc { get; set; }

        public PurchaseTypeEnum PurchaseType { get; set; }

        public UsageTypeEnum UsageType { get; set; }

        /// <summary>
        /// Copies twelve SourceEntry properties one by one, so reference values are shared, not
        /// cloned. LineInvDesc stays null, and PurchaseType and UsageType keep their default zero
        /// value. A property added to SourceEntry is not copied unless it is also listed here.
        /// </summary>
        public static SourceEntryDetail Create(SourceEntry sourceEntry) => new SourceEntryDetail()
        {
            TransactionId = sourceEntry.TransactionId,
            TransactionLabel = sourceEntry.TransactionLabel,
            TransactionDate = sourceEntry.TransactionDate,
            TransactionType = sourceEntry.TransactionType,
            TaxAmount = sourceEntry.TaxAmount,
            NetAmount = sourceEntry.NetAmount,
            CustomsDeclarationNumber = sourceEntry.CustomsDeclarationNumber,
            SalesTaxExemption = sourceEntry.SalesTaxExemption,
            Quantity = sourceEntry.Quantity,
            TaxCode = sourceEntry.TaxCode,
            TaxPercent = sourceEntry.TaxPercent,
            AccountName = sourceEntry.AccountName
        };
    }
}
