/*
 * Loads one UBL document into a PeppolReader and writes its header, parties, tax, totals,
 * document-level allowances and charges, references and lines to the console. Every read after
 * LoadFile uses what the reader kept from that load, so LoadFile comes first; when it returns
 * false, the run stops with exit code 1 and prints the reader's LastResult and LastError. Each
 * repeating group is read through a count property and indexed getters.
 */
using System;
using BRIRITOR.Utility.Peppol;

namespace HostExample
{
    /// <summary>peppol &lt;ubl-file&gt; [xpath]: loads a Peppol UBL invoice or credit note and prints what the reader returns.</summary>
    internal static class Peppol
    {
        public static int Run(string[] args)
        {
            var r = new PeppolReader();
            // A missing args[0] throws IndexOutOfRangeException here; because Program calls Run
            // through reflection, it prints the inner exception and returns 1.
            if (!r.LoadFile(args[0]))
            {
                Console.WriteLine($"LoadFile failed: LastResult={r.LastResult} LastError={r.LastError}");
                return 1;
            }
            Console.WriteLine($"{r.InvoiceNumber} {r.IssueDate} type={r.InvoiceTypeCode} TransactionType={r.TransactionType} currency={r.CurrencyCode} buyerRef={r.BuyerReference} note={r.Note} profile={r.ProfileID}");
            Console.WriteLine($"Supplier: {r.SupplierName} / {r.SupplierRegistrationName} peppol={r.SupplierPeppolScheme}:{r.SupplierPeppolID} company={r.SupplierCompanyID} tax={r.SupplierTaxID} ({r.SupplierTaxScheme}) {r.SupplierStreet}, {r.SupplierPostalZone} {r.SupplierCity}, {r.SupplierCountryCode}");
            Console.WriteLine($"Customer: {r.CustomerName} / {r.CustomerRegistrationName} peppol={r.CustomerPeppolScheme}:{r.CustomerPeppolID} company={r.CustomerCompanyID} {r.CustomerStreet}, {r.CustomerPostalZone} {r.CustomerCity}, {r.CustomerCountryCode}");
            Console.WriteLine($"Payment means: {r.PaymentMeansCode}");
            Console.WriteLine($"Tax: {r.TaxAmount} {r.TaxAmountCurrency} in {r.TaxTotalCount} total(s)");
            // The reader's collection getters are indexed from 1, so each loop runs from 1 to the
            // count inclusive, and a count of 0 prints nothing.
            for (var i = 1; i <= r.TaxSubtotalCount; i++)
                Console.WriteLine($"  subtotal {i}: {r.GetTaxSubtotalCategoryCode(i)} {r.GetTaxSubtotalPercent(i)}% of {r.GetTaxSubtotalTaxableAmount(i)} = {r.GetTaxSubtotalTaxAmount(i)}");
            Console.WriteLine($"Totals: lines={r.LineExtensionAmount} excl={r.TaxExclusiveAmount} incl={r.TaxInclusiveAmount} allowances={r.AllowanceTotalAmount} charges={r.ChargeTotalAmount} prepaid={r.PrepaidAmount} rounding={r.PayableRoundingAmount} payable={r.PayableAmount}");
            // A true indicator is printed as a charge and a false one as an allowance, with the
            // same reason, percent, base and amount fields for both.
            for (var i = 1; i <= r.AllowanceChargeCount; i++)
                Console.WriteLine($"  {(r.GetAllowanceChargeIndicator(i) ? "charge" : "allowance")} {i}: {r.GetAllowanceChargeReason(i)} {r.GetAllowanceChargePercent(i)}% of {r.GetAllowanceChargeBaseAmount(i)} = {r.GetAllowanceChargeAmount(i)}");
            for (var i = 1; i <= r.AdditionalDocumentReferenceCount; i++)
                Console.WriteLine($"  reference {i}: {r.GetAdditionalDocumentReferenceID(i)} ({r.GetAdditionalDocumentReferenceTypeCode(i)}) {r.GetAdditionalDocumentReferenceDescription(i)}");
            for (var i = 1; i <= r.LineCount; i++)
            {
                Console.WriteLine($"Line {r.GetLineID(i)}: {r.GetLineQuantity(i)} {r.GetLineUnitCode(i)} {r.GetLineItemName(i)} [{r.GetLineDescription(i)}] @ {r.GetLinePrice(i)} {r.GetLinePriceCurrency(i)} = {r.GetLineAmount(i)} {r.GetLineAmountCurrency(i)} tax {r.GetLineTaxCategoryCode(i)} {r.GetLineTaxPercent(i)}% {r.GetLineTaxScheme(i)}");
                // Allowances and charges on a line are addressed by the line index i and a 1-based
                // position c within that line, so each line has its own count.
                for (var c = 1; c <= r.GetLineAllowanceChargeCount(i); c++)
                    Console.WriteLine($"  {(r.GetLineAllowanceChargeIndicator(i, c) ? "charge" : "allowance")} {c}: {r.GetLineAllowanceChargeReasonAt(i, c)} {r.GetLineDiscountPercentAt(i, c)}% = {r.GetLineDiscountAmountAt(i, c)}");
            }
            // The optional second argument goes to GetValue as the expression to look up, and
            // LastResult and LastError are printed beside the value, so an empty value can be read
            // together with the reader's result code.
            if (args.Length > 1)
                Console.WriteLine($"{args[1]} = '{r.GetValue(args[1])}' (LastResult={r.LastResult} {r.LastError})");
            return 0;
        }
    }
}
