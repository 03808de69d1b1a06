/*
 * Renders a LaporanC01 model into the Excel template with ClosedXML and saves the result to a
 * separate path. Cells are addressed by fixed positions that must match the template layout, and
 * every total is taken ready-made from the model rather than summed here; WriteAmounts lays a run
 * of totals into adjacent columns.
 */
using System.Linq;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.Utils;
using ClosedXML.Excel;

namespace BRIRITOR.Reports.MY.ReportGenerator
{
    public partial class ReportGeneratorLaporanC01
    {
        /// <summary>
        /// Fills the template's first sheet: the header (business, address, exemption data), the
        /// stock dates in the column heads, one block per item from row 12 (the item with its
        /// opening stock, one row per classified source entry, the item totals and balance) and
        /// the grand totals; then saves the workbook to filePath.
        /// </summary>
        private void ProcessLaporanC01(LaporanC01 model, string filePath)
        {
            using (var workbook = new XLWorkbook(_templatePath))
            {
                var sheet = workbook.Worksheet(1);

                // The ?. chains let a model without business info, address or optional data reach
                // the item loop instead of throwing.
                sheet.Cell("C3").Value = model.BusinessInfo?.BusinessName;
                sheet.Cell("C4").Value = model.BusinessInfo?.Address?.Address;
                sheet.Cell("C5").Value = model.BusinessInfo?.Address?.Line2;
                sheet.Cell("C6").Value = model.OptionalData?.ExemptDetail;
                sheet.Cell("C7").Value = model.OptionalData?.ExemptCertificateNo;
                sheet.Cell("C8").Value = model.OptionalData?.ExemptCertificateDate;
                sheet.Cell("D10").Value = model.StockStartDateStr;
                sheet.Cell("N10").Value = model.StockEndDateStr;

                // Item rows start below the template's headings; bil numbers items, not entry
                // rows, so the first item gets 1.
                int row = 12;
                int bil = 1;
                foreach (var item in model.ItemEntryDetails)
                {
                    sheet.Cell(row, 1).Value = bil++;
                    sheet.Cell(row, 2).Value = item.ItemCode;
                    sheet.Cell(row, 3).Value = item.ItemDesc;
                    sheet.Cell(row, 4).Value = item.OpenQuantity;
                    sheet.Cell(row, 5).Value = item.OpenValue;
                    row++;

                    // Entries with neither a purchase nor a usage type are left out; one with both
                    // gets a single row filled on both sides.
                    foreach (var entry in item.SourceEntries.Where(e => e.PurchaseType != 0 || e.UsageType != 0))
                    {
                        // Without a line description the row reads as the date and label, in the
                        // form dd/MM/yyyy / label.
                        sheet.Cell(row, 3).Value = entry.LineInvDesc ?? entry.TransactionDate.ToString("dd/MM/yyyy") + " / " + entry.TransactionLabel;
                        // Columns F-G local purchase, H-I import, J-K manufacture, L-M other use; amounts are
                        // rounded as the converter adds them, so the rows sum to the item totals.
                        int purchaseColumn = entry.PurchaseType == PurchaseTypeEnum.Local ? 6 : 8;
                        // Any purchase type but Local goes to the import columns, and below any
                        // usage type but Manufacture goes to other use; a zero type writes
                        // nothing.
                        if (entry.PurchaseType != 0)
                        {
                            sheet.Cell(row, purchaseColumn).Value = entry.Quantity.RoundingDefault();
                            sheet.Cell(row, purchaseColumn + 1).Value = entry.NetAmount.RoundingDefault();
                        }
                        int usageColumn = entry.UsageType == UsageTypeEnum.Manufacture ? 10 : 12;
                        if (entry.UsageType != 0)
                        {
                            sheet.Cell(row, usageColumn).Value = entry.Quantity.RoundingDefault();
                            sheet.Cell(row, usageColumn + 1).Value = entry.NetAmount.RoundingDefault();
                        }
                        row++;
                    }

                    sheet.Cell(row, 3).Value = "Jumlah " + item.ItemCode;
                    // Ten values fill F to O, so the balance lands in N-O under the end-date
                    // heading set in N10.
                    WriteAmounts(sheet, row, 6, item.TotalLocalPurchaseQty, item.TotalLocalPurchaseValue, item.TotalImportPurchaseQty, item.TotalImportPurchaseValue,
                        item.TotalUsedByManufacturerQty, item.TotalUsedByManufacturerValue, item.TotalUsedByOthersQty, item.TotalUsedByOthersValue, item.BalanceQty, item.BalanceValue);
                    sheet.Row(row).Style.Font.Bold = true;
                    // Skipping two rows leaves one blank row between an item's totals and the next
                    // item.
                    row += 2;
                }

                sheet.Cell(row, 3).Value = "Jumlah Besar";
                // Starting at D puts the grand opening total under the items' opening columns D-E
                // and the rest in the same columns as the item totals.
                WriteAmounts(sheet, row, 4, model.GrandTotalOpenQty, model.GrandTotalOpenValue, model.GrandTotalLocalPurchaseQty, model.GrandTotalLocalPurchaseValue,
                    model.GrandTotalImportPurchaseQty, model.GrandTotalImportPurchaseValue, model.GrandTotalUsedByManufacturerQty, model.GrandTotalUsedByManufacturerValue,
                    model.GrandTotalUsedByOthersQty, model.GrandTotalUsedByOthersValue, model.GrandTotalBalanceQty, model.GrandTotalBalanceValue);
                sheet.Row(row).Style.Font.Bold = true;

                workbook.SaveAs(filePath);
            }
        }

        /// <summary>
        /// Writes the amounts left to right from column, one per cell, so the argument order is the
        /// column order.
        /// </summary>
        private static void WriteAmounts(IXLWorksheet sheet, int row, int column, params decimal[] amounts)
        {
            foreach (var amount in amounts)
            {
                sheet.Cell(row, column++).Value = amount;
            }
        }
    }
}
