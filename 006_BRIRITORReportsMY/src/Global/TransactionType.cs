/*
 * Names the transaction type codes as static readonly strings. The first six share their values
 * with SourceType, and the rest cover goods received, delivery, inventory issue and transfer, and
 * the general ledger.
 */
namespace BRIRITOR.Reports.MY.Global
{
    public class TransactionType
    {
        public static readonly string SalesInvoice = "SIN";

        public static readonly string SalesCreditNote = "SCN";

        public static readonly string SalesDebitNote = "SDN";

        public static readonly string PurchaseInvoice = "PIN";

        public static readonly string PurchaseCreditNote = "PCN";

        public static readonly string PurchaseDebitNote = "PDN";

        public static readonly string GoodReceivedNote = "GRN";

        public static readonly string DeliveryOrder = "DO";

        public static readonly string InventoryIssue = "IS";

        public static readonly string InventoryTransfer = "TR";

        /// <summary>
        /// GeneralLedger is a string of digits, so it must be compared as text, not as a number.
        /// </summary>
        public static readonly string GeneralLedger = "100";
    }
}
