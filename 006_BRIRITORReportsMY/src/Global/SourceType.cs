/*
 * Names six source document codes as static readonly strings. Each one equals its TransactionType
 * counterpart, and none can be reassigned at run time.
 */
namespace BRIRITOR.Reports.MY.Global
{
    public class SourceType
    {
        public static readonly string SalesInvoice = "SIN";

        public static readonly string SalesCreditNote = "SCN";

        public static readonly string SalesDebitNote = "SDN";

        public static readonly string PurchaseInvoice = "PIN";

        public static readonly string PurchaseCreditNote = "PCN";

        public static readonly string PurchaseDebitNote = "PDN";
    }
}
