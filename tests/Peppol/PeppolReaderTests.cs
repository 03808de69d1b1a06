/*
 * Checks PeppolReader on sample invoice and credit-note files from the repository's examples
 * folder and on inline XML. Load fails the test, showing LastError, whenever LoadFile returns
 * false. Getters for repeated parts take 1-based indexes. Failures do not throw: they return an
 * empty string or 0 and set LastError and LastResult.
 */
using System.IO;
using BRIRITOR.Utility.Peppol;
using Xunit;

namespace Tests.Peppol
{
    public class PeppolReaderTests
    {
        /// <summary>
        /// Samples are found relative to StandIn.RepoRoot, not the test output folder.
        /// </summary>
        private static string Sample(string name) => Path.Combine(StandIn.RepoRoot, "examples", "HostExample", "Samples", name);

        private static PeppolReader Load(string name)
        {
            var r = new PeppolReader();
            // The second argument is the assertion message, so a failed load reports the reader's
            // own error.
            Assert.True(r.LoadFile(Sample(name)), r.LastError);
            return r;
        }

        [Fact]
        public void ReadsAnInvoice()
        {
            var r = Load("peppol-invoice.xml");
            Assert.Equal("INV-2025-0042", r.InvoiceNumber);
            // A plain invoice reads as RC; type code 381 reads as SCN and 383 as SDN.
            Assert.Equal("RC", r.TransactionType);
            Assert.Equal("0230", r.SupplierPeppolScheme);
            Assert.Equal("201901012345", r.SupplierCompanyID);
            Assert.Equal("W10-1808-32000059", r.SupplierTaxID);
            Assert.Equal("George Town", r.CustomerCity);
            Assert.Equal("30", r.PaymentMeansCode);
            Assert.Equal(2, r.TaxSubtotalCount);
            // Index 2 means the second tax subtotal, since indexes start at 1.
            Assert.Equal("Z", r.GetTaxSubtotalCategoryCode(2));
            Assert.Equal(50.0, r.GetTaxSubtotalTaxableAmount(2));
            Assert.Equal(226.0, r.TaxInclusiveAmount);
            Assert.Equal(200.0, r.PayableAmount);
            Assert.True(r.GetAllowanceChargeIndicator(1));
            Assert.Equal(200.0, r.GetAllowanceChargeBaseAmount(2));
            Assert.Equal("DN-5531", r.GetAdditionalDocumentReferenceID(1));
            Assert.Equal(2, r.LineCount);
            Assert.Equal(10.0, r.GetLineQuantity(1));
            Assert.Equal(2, r.GetLineAllowanceChargeCount(1));
            Assert.True(r.GetLineHasDiscount(1));
            Assert.Equal("Gift wrap", r.GetLineAllowanceChargeReasonAt(1, 2));
            Assert.Equal("Exercise book", r.GetLineItemName(2));
            Assert.Equal("2025-06-02", r.GetValue("/*/cbc:DueDate"));
            Assert.Equal("MYR", r.GetAttributeValue("/*/cac:LegalMonetaryTotal/cbc:PayableAmount", "currencyID"));
        }

        [Fact]
        public void ACreditNoteReadsAsScnWithItsCreditedLines()
        {
            var r = Load("peppol-creditnote.xml");
            Assert.Equal("381", r.InvoiceTypeCode);
            Assert.Equal("SCN", r.TransactionType);
            Assert.Equal(1, r.LineCount);
            Assert.Equal(2.0, r.GetLineQuantity(1));
            Assert.Equal("H87", r.GetLineUnitCode(1));
        }

        [Fact]
        public void ADebitNoteCodeReadsAsSdn()
        {
            var r = new PeppolReader();
            // A document holding only the type code is enough to derive SDN.
            Assert.True(r.LoadXml("<Invoice xmlns='urn:oasis:names:specification:ubl:schema:xsd:Invoice-2' xmlns:cbc='urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2'><cbc:InvoiceTypeCode>383</cbc:InvoiceTypeCode></Invoice>"));
            Assert.Equal("SDN", r.TransactionType);
        }

        [Fact]
        public void FailuresAreReportedThroughLastErrorAndLastResult()
        {
            var r = new PeppolReader();
            Assert.False(r.LoadXml("not xml"));
            // A failed load sets LastResult to -1 and a non-empty LastError; a good load sets 0
            // and empties LastError.
            Assert.Equal(-1, r.LastResult);
            Assert.NotEqual("", r.LastError);

            Assert.True(r.LoadFile(Sample("peppol-invoice.xml")));
            Assert.Equal(0, r.LastResult);
            Assert.Equal("", r.LastError);

            // a missing file fails but keeps the document loaded before
            Assert.False(r.LoadFile(Sample("missing.xml")));
            Assert.StartsWith("File does not exist", r.LastError);
            Assert.Equal("INV-2025-0042", r.InvoiceNumber);

            Assert.Equal("", r.GetLineID(3));
            Assert.Equal("Line index out of range: 3. Valid: 1 to 2", r.LastError);
            Assert.Equal("", r.GetLineAllowanceChargeReasonAt(1, 3));
            Assert.Equal("AllowanceCharge index out of range: 3", r.LastError);
            // Numeric getters return 0.0 when the index is out of range.
            Assert.Equal(0.0, r.GetTaxSubtotalTaxAmount(3));
            Assert.Equal("TaxSubtotal index out of range: 3", r.LastError);
            Assert.Equal("", r.GetValue("/*/cbc:Nothing"));
            // A missing node returns "" and sets LastResult to -1.
            Assert.Equal(-1, r.LastResult);
            Assert.Equal("", r.GetAttributeValue("/*/cbc:ID", "schemeID"));
            // A missing attribute on an existing node gets the same message as a missing node.
            Assert.Equal("Node or attribute not found.", r.LastError);
        }
    }
}
