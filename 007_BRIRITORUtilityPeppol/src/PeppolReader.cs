using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

namespace BRIRITOR.Utility.Peppol
{
    /// <summary>
    /// PEPPOL BIS 3.0 Invoice XML Reader.
    /// Parses PEPPOL Invoice XML and exposes header, supplier, customer,
    /// tax, and line item data as COM-visible properties and methods.
    /// </summary>
    [ComVisible(true)]
    [ProgId("BRIRITOR.Utility.PeppolReader")]
    [Guid("F6A7B8C9-D0E1-2345-FABC-567890123456")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PeppolReader
    {
        // PEPPOL Namespaces
        private const string NsInvoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        private const string NsCac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        private const string NsCbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        /// <summary>
        /// Holds 0 after a successful load or successful checked access and -1 after a failure.
        /// Plain header getters never reset it, so an earlier failure stays visible until a call
        /// that does reset it.
        /// </summary>
        private int _lastResult;
        private XmlDocument _doc;
        private XmlNamespaceManager _nsMgr;
        /// <summary>
        /// Line nodes are cached once per load, so line indexes stay stable until the next LoadFile
        /// or LoadXml. They are not recomputed if the document changes in between.
        /// </summary>
        private List<XmlNode> _lines;
        /// <summary>
        /// Starts empty rather than null, so COM callers can read LastError before any load.
        /// </summary>
        private string _lastError = "";

        /// <summary>Default constructor.</summary>
        public PeppolReader()
        {
        }

        /// <summary>Last error message.</summary>
        public string LastError
        {
            get { return _lastError; }
        }

        /// <summary>Last operation return code (0 = success, -1 = error).</summary>
        public int LastResult
        {
            get { return _lastResult; }
        }

        // ========== Initialization ==========

        /// <summary>Load PEPPOL Invoice XML from a file path. Returns true if successful.</summary>
        public bool LoadFile(string filePath)
        {
            // Every failure, including a missing file, malformed XML or an I/O error, is turned
            // into a false return with LastError and LastResult set. No exception ever reaches the
            // COM caller.
            try
            {
                // State is reset first, so a successful load clears the error left by an earlier
                // call.
                _lastError = "";
                _lastResult = 0;

                if (!File.Exists(filePath))
                {
                    _lastError = "File does not exist: " + filePath;
                    _lastResult = -1;
                    return false;
                }

                // A new document replaces the old one only after the file check. A missing path
                // therefore keeps the previously loaded document readable. A parse failure further
                // down leaves _doc holding the new, empty document.
                _doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the document are not
                // fetched while loading.
                _doc.XmlResolver = null;
                _doc.Load(filePath);

                // Namespaces must be registered before CacheLines, because its XPath uses the cac
                // prefix. Every getter also relies on _nsMgr matching the current document's name
                // table.
                InitNamespaces();
                CacheLines();
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>Load PEPPOL Invoice XML from a string. Returns true if successful.</summary>
        public bool LoadXml(string xmlContent)
        {
            // Same contract as LoadFile, except there is no existence check. Null or empty content
            // fails inside LoadXml and is reported through LastError.
            try
            {
                _lastError = "";
                _lastResult = 0;

                _doc = new XmlDocument();
                // Same reason as in LoadFile: external DTDs and entities are not resolved.
                _doc.XmlResolver = null;
                _doc.LoadXml(xmlContent);

                InitNamespaces();
                CacheLines();
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        // ========== PEPPOL Header Reader ==========

        /// <summary>Register the UBL namespace prefixes for the loaded document.</summary>
        private void InitNamespaces()
        {
            // The manager is bound to this document's name table, so it is rebuilt on every load
            // instead of being shared across documents.
            _nsMgr = new XmlNamespaceManager(_doc.NameTable);
            _nsMgr.AddNamespace("inv", NsInvoice);
            _nsMgr.AddNamespace("cac", NsCac);
            _nsMgr.AddNamespace("cbc", NsCbc);
        }

        /// <summary>
        /// Collects line nodes for both document kinds. InvoiceLine takes precedence, and
        /// CreditNoteLine is used only when no InvoiceLine exists anywhere in the document. The //
        /// search also picks up line nodes nested at any depth, not just direct children of the
        /// root.
        /// </summary>
        private void CacheLines()
        {
            _lines = new List<XmlNode>();
            XmlNodeList invoiceLines = _doc.SelectNodes("//cac:InvoiceLine", _nsMgr);
            if (invoiceLines == null || invoiceLines.Count == 0)
            {
                invoiceLines = _doc.SelectNodes("//cac:CreditNoteLine", _nsMgr);
            }
            // If neither kind is present, _lines stays an empty list rather than null, so
            // LineCount returns 0 and every line index is reported as out of range.
            if (invoiceLines != null)
            {
                foreach (XmlNode node in invoiceLines)
                    _lines.Add(node);
            }
        }

        /// <summary>Invoice ID.</summary>
        public string InvoiceNumber
        {
            get { return GetText("/*/cbc:ID"); }
        }

        /// <summary>Invoice UUID.</summary>
        public string UUID
        {
            get { return GetText("/*/cbc:UUID"); }
        }

        /// <summary>Issue date, e.g. 2025-05-03</summary>
        public string IssueDate
        {
            get { return GetText("/*/cbc:IssueDate"); }
        }

        /// <summary>Invoice type code, e.g. 380 (Invoice), 389, or CreditNote type code</summary>
        public string InvoiceTypeCode
        {
            get
            {
                // Invoices carry InvoiceTypeCode and credit notes carry CreditNoteTypeCode. The
                // second is read only when the first is missing or empty.
                string code = GetText("/*/cbc:InvoiceTypeCode");
                if (string.IsNullOrEmpty(code))
                    code = GetText("/*/cbc:CreditNoteTypeCode");
                return code;
            }
        }

        /// <summary>Note, e.g. MostNetto gleich 5000,00 EUR.</summary>
        public string Note
        {
            get { return GetText("/*/cbc:Note"); }
        }

        /// <summary>Document currency code, e.g. EUR.</summary>
        public string CurrencyCode
        {
            get { return GetText("/*/cbc:DocumentCurrencyCode"); }
        }

        /// <summary>Tax currency code, e.g. EUR.</summary>
        public string TaxCurrencyCode
        {
            get { return GetText("/*/cbc:TaxCurrencyCode"); }
        }

        /// <summary>Buyer reference.</summary>
        public string BuyerReference
        {
            get { return GetText("/*/cbc:BuyerReference"); }
        }

        /// <summary>Customization ID, e.g. urn:cen.eu:en16931:2017#compliant#...#xoev-de:kosit:standard:xrechnung_3.0'</summary>
        public string CustomizationID
        {
            get { return GetText("/*/cbc:CustomizationID"); }
        }

        /// <summary>Profile ID, e.g. urn:fdc:peppol.eu:2017:poacc:billing:01:1.0.</summary>
        public string ProfileID
        {
            get { return GetText("/*/cbc:ProfileID"); }
        }

        /// <summary>Transaction type: RC (invoice), SCN (credit note), SDN (debit note).</summary>
        public string TransactionType
        {
            get
            {
                // The mapping relies on InvoiceTypeCode, so a credit note's CreditNoteTypeCode is
                // covered too. Any code not listed, including an empty one when nothing is loaded,
                // maps to RC.
                string code = InvoiceTypeCode;
                switch (code)
                {
                    case "380": return "RC";   // Invoice
                    case "381": return "SCN";  // Credit Note
                    case "383": return "SDN";  // Debit Note
                    case "389": return "RC";   // Self-billed Invoice (treat as RC)
                    default:    return "RC";
                }
            }
        }

        // ========== Supplier Info ==========

        /// <summary>Supplier name.</summary>
        public string SupplierName
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PartyName/cbc:Name"); }
        }

        /// <summary>Supplier registration name.</summary>
        public string SupplierRegistrationName
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName"); }
        }

        /// <summary>Supplier Peppol ID (EndpointID).</summary>
        public string SupplierPeppolID
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cbc:EndpointID"); }
        }

        /// <summary>Supplier Peppol scheme ID, e.g. 0191.</summary>
        public string SupplierPeppolScheme
        {
            // Returns the schemeID attribute of the same EndpointID element that SupplierPeppolID
            // reads. An empty string means either the element or the attribute is absent.
            get { return GetAttr("/*/cac:AccountingSupplierParty/cac:Party/cbc:EndpointID", "schemeID"); }
        }

        /// <summary>Supplier company ID (Handelsregisternummer).</summary>
        public string SupplierCompanyID
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PartyLegalEntity/cbc:CompanyID"); }
        }

        /// <summary>Supplier VAT registration number.</summary>
        public string SupplierTaxID
        {
            // Same element name as SupplierCompanyID but under PartyTaxScheme rather than
            // PartyLegalEntity, so the two can hold different identifiers.
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PartyTaxScheme/cbc:CompanyID"); }
        }

        /// <summary>Supplier street.</summary>
        public string SupplierStreet
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:StreetName"); }
        }

        /// <summary>Supplier city.</summary>
        public string SupplierCity
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:CityName"); }
        }

        /// <summary>Supplier postal zone.</summary>
        public string SupplierPostalZone
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:PostalZone"); }
        }

        /// <summary>Supplier country code, e.g. DE.</summary>
        public string SupplierCountryCode
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cac:Country/cbc:IdentificationCode"); }
        }

        /// <summary>Supplier tax scheme, e.g. VAT.</summary>
        public string SupplierTaxScheme
        {
            get { return GetText("/*/cac:AccountingSupplierParty/cac:Party/cac:PartyTaxScheme/cac:TaxScheme/cbc:ID"); }
        }

        // ========== Customer Info ==========

        /// <summary>Customer name.</summary>
        public string CustomerName
        {
            get { return GetText("/*/cac:AccountingCustomerParty/cac:Party/cac:PartyName/cbc:Name"); }
        }

        /// <summary>Customer registration name.</summary>
        public string CustomerRegistrationName
        {
            get { return GetText("/*/cac:AccountingCustomerParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName"); }
        }

        /// <summary>Customer Peppol ID.</summary>
        public string CustomerPeppolID
        {
            get { return GetText("/*/cac:AccountingCustomerParty/cac:Party/cbc:EndpointID"); }
        }

        /// <summary>Customer Peppol scheme ID.</summary>
        public string CustomerPeppolScheme
        {
            get { return GetAttr("/*/cac:AccountingCustomerParty/cac:Party/cbc:EndpointID", "schemeID"); }
        }

        /// <summary>Customer company ID (Handelsregisternummer).</summary>
        public string CustomerCompanyID
        {
            get { return GetText("/*/cac:AccountingCustomerParty/cac:Party/cac:PartyLegalEntity/cbc:CompanyID"); }
        }

        /// <summary>Customer street.</summary>
        public string CustomerStreet
        {
            get { return GetText("/*/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cbc:StreetName"); }
        }

        /// <summary>Customer city.</summary>
        public string CustomerCity
        {
            get { return GetText("/*/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cbc:CityName"); }
        }

        /// <summary>Customer postal zone.</summary>
        public string CustomerPostalZone
        {
            get { return GetText("/*/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cbc:PostalZone"); }
        }

        /// <summary>Customer country code.</summary>
        public string CustomerCountryCode
        {
            get { return GetText("/*/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cac:Country/cbc:IdentificationCode"); }
        }

        // ========== Payment ==========

        /// <summary>Payment means code, e.g. 30 (credit transfer).</summary>
        public string PaymentMeansCode
        {
            // Only the first PaymentMeans element is read when several are present.
            get { return GetText("/*/cac:PaymentMeans/cbc:PaymentMeansCode"); }
        }

        // ========== Tax (Header-level) ==========

        /// <summary>Number of TaxTotal nodes in the document.</summary>
        public int TaxTotalCount
        {
            get
            {
                // Every count property returns 0 when nothing is loaded, instead of failing.
                if (_doc == null) return 0;
                XmlNodeList nodes = _doc.SelectNodes("/*/cac:TaxTotal", _nsMgr);
                return nodes == null ? 0 : nodes.Count;
            }
        }

        /// <summary>Get tax total amount by index (1-based).</summary>
        public double GetTaxTotalAmount(int index)
        {
            // Out-of-range indexes give 0.0 and set LastError through GetNthNodeText. A missing or
            // unparsable amount also gives 0.0, so the return value alone cannot tell these cases
            // apart.
            return ParseDouble(GetNthNodeText("/*/cac:TaxTotal", index, "cbc:TaxAmount"));
        }

        /// <summary>Get tax total currency ID by index (1-based).</summary>
        public string GetTaxTotalCurrency(int index)
        {
            // Unlike GetNthNodeText, an out-of-range index here returns an empty string without
            // setting LastError or LastResult.
            if (_doc == null) return "";
            XmlNodeList nodes = _doc.SelectNodes("/*/cac:TaxTotal", _nsMgr);
            if (nodes == null || index < 1 || index > nodes.Count) return "";
            XmlNode amtNode = nodes[index - 1].SelectSingleNode("cbc:TaxAmount", _nsMgr);
            if (amtNode == null || amtNode.Attributes == null || amtNode.Attributes["currencyID"] == null)
                return "";
            return amtNode.Attributes["currencyID"].Value;
        }

        /// <summary>Total tax amount (first TaxTotal), e.g. 0.00.</summary>
        public double TaxAmount
        {
            // SelectSingleNode takes the first match in document order, so with several TaxTotal
            // elements only the first one counts. Use GetTaxTotalAmount for the others.
            get { return GetDouble("/*/cac:TaxTotal/cbc:TaxAmount"); }
        }

        /// <summary>Currency ID of the TaxAmount attribute.</summary>
        public string TaxAmountCurrency
        {
            get { return GetAttr("/*/cac:TaxTotal/cbc:TaxAmount", "currencyID"); }
        }

        /// <summary>Taxable amount (first TaxSubtotal), e.g. 0.00.</summary>
        public double TaxableAmount
        {
            // These single-value tax properties read only the first TaxSubtotal of the first
            // TaxTotal. Documents with several rates need the indexed getters.
            get { return GetDouble("/*/cac:TaxTotal/cac:TaxSubtotal/cbc:TaxableAmount"); }
        }

        /// <summary>Tax amount (first TaxSubtotal), e.g. 0.00.</summary>
        public double TaxSubtotalAmount
        {
            get { return GetDouble("/*/cac:TaxTotal/cac:TaxSubtotal/cbc:TaxAmount"); }
        }

        /// <summary>Tax category code (first TaxSubtotal), e.g. S, Z, E, AE.</summary>
        public string TaxCategoryCode
        {
            get { return GetText("/*/cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:ID"); }
        }

        /// <summary>Tax percentage, e.g. 0 or 19.</summary>
        public double TaxPercent
        {
            get { return GetDouble("/*/cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:Percent"); }
        }

        /// <summary>Tax scheme (first TaxSubtotal), e.g. VAT.</summary>
        public string TaxScheme
        {
            get { return GetText("/*/cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cac:TaxScheme/cbc:ID"); }
        }

        /// <summary>Number of TaxSubtotal nodes.</summary>
        public int TaxSubtotalCount
        {
            get
            {
                if (_doc == null) return 0;
                // Counts subtotals across all TaxTotal elements together. The indexed getters
                // number them continuously in document order, so index 3 may fall in the second
                // TaxTotal.
                XmlNodeList nodes = _doc.SelectNodes("/*/cac:TaxTotal/cac:TaxSubtotal", _nsMgr);
                return nodes == null ? 0 : nodes.Count;
            }
        }

        /// <summary>Get TaxSubtotal category code by index (1-based).</summary>
        public string GetTaxSubtotalCategoryCode(int index)
        {
            return GetTaxSubtotalText(index, "cac:TaxCategory/cbc:ID");
        }

        /// <summary>Get TaxSubtotal percentage by index (1-based).</summary>
        public double GetTaxSubtotalPercent(int index)
        {
            return ParseDouble(GetTaxSubtotalText(index, "cac:TaxCategory/cbc:Percent"));
        }

        /// <summary>Get TaxSubtotal taxable amount by index (1-based).</summary>
        public double GetTaxSubtotalTaxableAmount(int index)
        {
            return ParseDouble(GetTaxSubtotalText(index, "cbc:TaxableAmount"));
        }

        /// <summary>Get TaxSubtotal tax amount by index (1-based).</summary>
        public double GetTaxSubtotalTaxAmount(int index)
        {
            return ParseDouble(GetTaxSubtotalText(index, "cbc:TaxAmount"));
        }

        /// <summary>Line extension amount (net total).</summary>
        public double LineExtensionAmount
        {
            // All monetary totals read as 0.0 when the element is missing, so an absent optional
            // total such as PrepaidAmount looks the same as an explicit zero.
            get { return GetDouble("/*/cac:LegalMonetaryTotal/cbc:LineExtensionAmount"); }
        }

        /// <summary>Tax exclusive amount.</summary>
        public double TaxExclusiveAmount
        {
            get { return GetDouble("/*/cac:LegalMonetaryTotal/cbc:TaxExclusiveAmount"); }
        }

        /// <summary>Tax inclusive amount (gross total).</summary>
        public double TaxInclusiveAmount
        {
            get { return GetDouble("/*/cac:LegalMonetaryTotal/cbc:TaxInclusiveAmount"); }
        }

        /// <summary>Allowance total amount.</summary>
        public double AllowanceTotalAmount
        {
            get { return GetDouble("/*/cac:LegalMonetaryTotal/cbc:AllowanceTotalAmount"); }
        }

        /// <summary>Charge total amount.</summary>
        public double ChargeTotalAmount
        {
            get { return GetDouble("/*/cac:LegalMonetaryTotal/cbc:ChargeTotalAmount"); }
        }

        /// <summary>Prepaid amount.</summary>
        public double PrepaidAmount
        {
            get { return GetDouble("/*/cac:LegalMonetaryTotal/cbc:PrepaidAmount"); }
        }

        /// <summary>Payable rounding amount.</summary>
        public double PayableRoundingAmount
        {
            get { return GetDouble("/*/cac:LegalMonetaryTotal/cbc:PayableRoundingAmount"); }
        }

        /// <summary>Payable amount (gross total to pay).</summary>
        public double PayableAmount
        {
            get { return GetDouble("/*/cac:LegalMonetaryTotal/cbc:PayableAmount"); }
        }

        // ========== Document Allowances & Charges ==========

        /// <summary>Number of invoice-level AllowanceCharge nodes.</summary>
        public int AllowanceChargeCount
        {
            get
            {
                if (_doc == null) return 0;
                // Only direct children of the root are counted, so line-level AllowanceCharge
                // elements are excluded here.
                XmlNodeList nodes = _doc.SelectNodes("/*/cac:AllowanceCharge", _nsMgr);
                return nodes == null ? 0 : nodes.Count;
            }
        }

        /// <summary>Get invoice-level allowance/charge ChargeIndicator by index (1-based).</summary>
        public bool GetAllowanceChargeIndicator(int index)
        {
            string val = GetNthNodeText("/*/cac:AllowanceCharge", index, "cbc:ChargeIndicator");
            // Only the literal true, in any case, counts as a charge. A missing indicator or an
            // out-of-range index reads as false, the same as an allowance.
            return val.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Get invoice-level allowance/charge reason by index (1-based).</summary>
        public string GetAllowanceChargeReason(int index)
        {
            return GetNthNodeText("/*/cac:AllowanceCharge", index, "cbc:AllowanceChargeReason");
        }

        /// <summary>Get invoice-level allowance/charge percentage by index (1-based).</summary>
        public double GetAllowanceChargePercent(int index)
        {
            return ParseDouble(GetNthNodeText("/*/cac:AllowanceCharge", index, "cbc:MultiplierFactorNumeric"));
        }

        /// <summary>Get invoice-level allowance/charge amount by index (1-based).</summary>
        public double GetAllowanceChargeAmount(int index)
        {
            return ParseDouble(GetNthNodeText("/*/cac:AllowanceCharge", index, "cbc:Amount"));
        }

        /// <summary>Get invoice-level allowance/charge base amount by index (1-based).</summary>
        public double GetAllowanceChargeBaseAmount(int index)
        {
            return ParseDouble(GetNthNodeText("/*/cac:AllowanceCharge", index, "cbc:BaseAmount"));
        }

        /// <summary>Number of AdditionalDocumentReference nodes.</summary>
        public int AdditionalDocumentReferenceCount
        {
            get
            {
                if (_doc == null) return 0;
                XmlNodeList nodes = _doc.SelectNodes("/*/cac:AdditionalDocumentReference", _nsMgr);
                return nodes == null ? 0 : nodes.Count;
            }
        }

        /// <summary>Get AdditionalDocumentReference ID by index (1-based).</summary>
        public string GetAdditionalDocumentReferenceID(int index)
        {
            return GetNthNodeText("/*/cac:AdditionalDocumentReference", index, "cbc:ID");
        }

        /// <summary>Get AdditionalDocumentReference DocumentTypeCode by index (1-based).</summary>
        public string GetAdditionalDocumentReferenceTypeCode(int index)
        {
            return GetNthNodeText("/*/cac:AdditionalDocumentReference", index, "cbc:DocumentTypeCode");
        }

        /// <summary>Get AdditionalDocumentReference DocumentDescription by index (1-based).</summary>
        public string GetAdditionalDocumentReferenceDescription(int index)
        {
            return GetNthNodeText("/*/cac:AdditionalDocumentReference", index, "cbc:DocumentDescription");
        }

        // ========== Invoice Line Items ==========

        /// <summary>Number of invoice line items.</summary>
        public int LineCount
        {
            // Reflects the cache built at load time, so it is 0 before any successful load.
            get { return _lines == null ? 0 : _lines.Count; }
        }

        /// <summary>Get line item ID by index (1-based).</summary>
        public string GetLineID(int index)
        {
            return GetLineText(index, "cbc:ID");
        }

        /// <summary>Get line item invoiced quantity by index (1-based).</summary>
        public double GetLineQuantity(int index)
        {
            // Invoice lines use InvoicedQuantity and credit-note lines use CreditedQuantity. The
            // fallback runs only when the first is missing or empty.
            string val = GetLineText(index, "cbc:InvoicedQuantity");
            if (string.IsNullOrEmpty(val))
                val = GetLineText(index, "cbc:CreditedQuantity");
            return ParseDouble(val);
        }

        /// <summary>Get line item unit code, e.g. H87 (piece).</summary>
        public string GetLineUnitCode(int index)
        {
            // Same fallback as GetLineQuantity, applied to the unitCode attribute.
            string val = GetLineAttr(index, "cbc:InvoicedQuantity", "unitCode");
            if (string.IsNullOrEmpty(val))
                val = GetLineAttr(index, "cbc:CreditedQuantity", "unitCode");
            return val;
        }

        /// <summary>Get line item extension amount (net amount).</summary>
        public double GetLineAmount(int index)
        {
            return ParseDouble(GetLineText(index, "cbc:LineExtensionAmount"));
        }

        /// <summary>Get line item currency ID (e.g. EUR) from LineExtensionAmount attribute.</summary>
        public string GetLineAmountCurrency(int index)
        {
            return GetLineAttr(index, "cbc:LineExtensionAmount", "currencyID");
        }

        /// <summary>Get line item name.</summary>
        public string GetLineItemName(int index)
        {
            return GetLineText(index, "cac:Item/cbc:Name");
        }

        /// <summary>Get line item description.</summary>
        public string GetLineDescription(int index)
        {
            return GetLineText(index, "cac:Item/cbc:Description");
        }

        /// <summary>Get line item price amount.</summary>
        public double GetLinePrice(int index)
        {
            return ParseDouble(GetLineText(index, "cac:Price/cbc:PriceAmount"));
        }

        /// <summary>Get line item price currency ID (e.g. EUR) from PriceAmount attribute.</summary>
        public string GetLinePriceCurrency(int index)
        {
            return GetLineAttr(index, "cac:Price/cbc:PriceAmount", "currencyID");
        }

        /// <summary>Get line item tax category ID, e.g. Z.</summary>
        public string GetLineTaxCategoryCode(int index)
        {
            return GetLineText(index, "cac:Item/cac:ClassifiedTaxCategory/cbc:ID");
        }

        /// <summary>Get line item tax percentage, e.g. 0 or 19.</summary>
        public double GetLineTaxPercent(int index)
        {
            return ParseDouble(GetLineText(index, "cac:Item/cac:ClassifiedTaxCategory/cbc:Percent"));
        }

        /// <summary>Get line item tax scheme, e.g. VAT.</summary>
        public string GetLineTaxScheme(int index)
        {
            return GetLineText(index, "cac:Item/cac:ClassifiedTaxCategory/cac:TaxScheme/cbc:ID");
        }

        // ========== Line Allowances & Charges ==========

        /// <summary>Number of AllowanceCharge nodes within a specific line.</summary>
        public int GetLineAllowanceChargeCount(int index)
        {
            if (!ValidateLineIndex(index)) return 0;
            // ValidateLineIndex must run first: it guards the index - 1 access and sets LastResult
            // to 0 on success.
            XmlNodeList nodes = _lines[index - 1].SelectNodes("cac:AllowanceCharge", _nsMgr);
            return nodes == null ? 0 : nodes.Count;
        }

        /// <summary>Get the discount flag for the line (ChargeIndicator = false).</summary>
        public bool GetLineHasDiscount(int index)
        {
            // Reads only the first AllowanceCharge of the line. A line without any AllowanceCharge
            // gives an empty string and so returns false, as does a line whose first entry is a
            // charge.
            string val = GetLineText(index, "cac:AllowanceCharge/cbc:ChargeIndicator");
            return val.Equals("false", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Get the line's AllowanceCharge ChargeIndicator (true/false).</summary>
        public bool GetLineChargeIndicator(int index)
        {
            // Not the inverse of GetLineHasDiscount: both return false when the line has no
            // AllowanceCharge.
            string val = GetLineText(index, "cac:AllowanceCharge/cbc:ChargeIndicator");
            return val.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Get the line's AllowanceChargeReason (first AllowanceCharge node), e.g. Discounted Article.</summary>
        public string GetLineAllowanceChargeReason(int index)
        {
            return GetLineText(index, "cac:AllowanceCharge/cbc:AllowanceChargeReason");
        }

        /// <summary>Get the line's AllowanceCharge MultiplierFactorNumeric (percentage).</summary>
        public double GetLineDiscountPercent(int index)
        {
            // Like the other non-indexed line getters, this reads only the line's first
            // AllowanceCharge. The ...At variants reach later ones.
            return ParseDouble(GetLineText(index, "cac:AllowanceCharge/cbc:MultiplierFactorNumeric"));
        }

        /// <summary>Get the line's AllowanceCharge Amount.</summary>
        public double GetLineDiscountAmount(int index)
        {
            return ParseDouble(GetLineText(index, "cac:AllowanceCharge/cbc:Amount"));
        }

        /// <summary>Get the line's AllowanceCharge Amount currency ID (e.g. EUR) from the Amount attribute.</summary>
        public string GetLineDiscountAmountCurrency(int index)
        {
            return GetLineAttr(index, "cac:AllowanceCharge/cbc:Amount", "currencyID");
        }

        /// <summary>Get the line's AllowanceCharge ChargeIndicator at a specific charge index (1-based).</summary>
        public bool GetLineAllowanceChargeIndicator(int lineIndex, int chargeIndex)
        {
            string val = GetLineNthAllowanceChargeText(lineIndex, chargeIndex, "cbc:ChargeIndicator");
            return val.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Get the line's AllowanceChargeReason at a specific charge index (1-based).</summary>
        public string GetLineAllowanceChargeReasonAt(int lineIndex, int chargeIndex)
        {
            return GetLineNthAllowanceChargeText(lineIndex, chargeIndex, "cbc:AllowanceChargeReason");
        }

        /// <summary>Get the line's AllowanceCharge percentage at a specific charge index (1-based).</summary>
        public double GetLineDiscountPercentAt(int lineIndex, int chargeIndex)
        {
            return ParseDouble(GetLineNthAllowanceChargeText(lineIndex, chargeIndex, "cbc:MultiplierFactorNumeric"));
        }

        /// <summary>Get the line's AllowanceCharge amount at a specific charge index (1-based).</summary>
        public double GetLineDiscountAmountAt(int lineIndex, int chargeIndex)
        {
            return ParseDouble(GetLineNthAllowanceChargeText(lineIndex, chargeIndex, "cbc:Amount"));
        }

        // ========== General XML Access ==========

        /// <summary>Return the full XML content of a specific line item (1-based).</summary>
        public string GetLineXml(int index)
        {
            // An invalid index returns an empty string and records the error, instead of throwing
            // to the COM caller.
            if (!ValidateLineIndex(index)) return "";
            return _lines[index - 1].OuterXml;
        }

        /// <summary>Return the full raw XML content of the loaded document.</summary>
        public string GetRawXml()
        {
            if (_doc == null)
            {
                _lastError = "No document loaded.";
                _lastResult = -1;
                return "";
            }
            // Serialises the document as currently held in memory, not the original file bytes.
            // Formatting and the XML declaration may therefore differ from the input.
            return _doc.OuterXml;
        }

        /// <summary>Get a single text value by XPath (namespace-aware). Returns empty string if not found.</summary>
        public string GetValue(string xpath)
        {
            if (_doc == null)
            {
                _lastError = "No document loaded.";
                _lastResult = -1;
                return "";
            }

            // The caller's XPath may use the inv, cac and cbc prefixes registered at load time.
            // Other prefixes fail with an XPathException that is not caught here.
            XmlNode node = _doc.SelectSingleNode(xpath, _nsMgr);
            if (node == null)
            {
                _lastError = "Node not found: " + xpath;
                _lastResult = -1;
                return "";
            }

            // Unlike the fixed getters, this resets the error state on success, so LastResult
            // describes this call.
            _lastError = "";
            _lastResult = 0;
            return node.InnerText;
        }

        /// <summary>Get an attribute value from an element by XPath (namespace-aware).</summary>
        public string GetAttributeValue(string xpath, string attributeName)
        {
            if (_doc == null)
            {
                _lastError = "No document loaded.";
                _lastResult = -1;
                return "";
            }

            // Only the first matching node is checked. A missing attribute on it is reported as
            // not found, even if a later match carries the attribute.
            XmlNode node = _doc.SelectSingleNode(xpath, _nsMgr);
            if (node == null || node.Attributes == null || node.Attributes[attributeName] == null)
            {
                _lastError = "Node or attribute not found.";
                _lastResult = -1;
                return "";
            }

            _lastError = "";
            _lastResult = 0;
            return node.Attributes[attributeName].Value;
        }

        // ========== Private Helpers ==========

        /// <summary>Get text of an XPath on the document root using namespaces.</summary>
        private string GetText(string xpath)
        {
            // Returns an empty string both when nothing is loaded and when the node is missing,
            // without touching LastError. InnerText concatenates all descendant text, so an
            // element with child elements yields their texts joined together.
            if (_doc == null) return "";
            XmlNode node = _doc.SelectSingleNode(xpath, _nsMgr);
            return node == null ? "" : node.InnerText;
        }

        /// <summary>Get an attribute value from an element.</summary>
        private string GetAttr(string xpath, string attrName)
        {
            if (_doc == null) return "";
            XmlNode node = _doc.SelectSingleNode(xpath, _nsMgr);
            if (node == null || node.Attributes == null || node.Attributes[attrName] == null)
                return "";
            return node.Attributes[attrName].Value;
        }

        /// <summary>Get a double from an XPath. Parses using invariant culture.</summary>
        private double GetDouble(string xpath)
        {
            return ParseDouble(GetText(xpath));
        }

        /// <summary>
        /// Invariant culture makes a dot the decimal separator whatever the host locale, as UBL
        /// requires. For example, 1234.50 parses to 1234.5. NumberStyles.Any also accepts a leading
        /// sign, surrounding whitespace and a comma as a group separator.
        /// </summary>
        private static double ParseDouble(string value)
        {
            // Null, empty and unparsable text all return 0.0 without recording an error, so
            // numeric getters never fail.
            if (string.IsNullOrEmpty(value)) return 0.0;
            double result;
            if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                return result;
            return 0.0;
        }

        private bool ValidateLineIndex(int index)
        {
            // Indexes are 1-based for COM callers. With 3 lines, 1 to 3 are valid, while 0 and 4
            // fail with the message "Valid: 1 to 3".
            if (_lines == null || index < 1 || index > _lines.Count)
            {
                _lastError = "Line index out of range: " + index + ". Valid: 1 to " + (_lines == null ? 0 : _lines.Count);
                _lastResult = -1;
                return false;
            }
            // A successful check clears any earlier error. Line getters therefore report
            // LastResult 0 even when the child element itself is missing.
            _lastError = "";
            _lastResult = 0;
            return true;
        }

        private string GetLineText(int index, string childXpath)
        {
            if (!ValidateLineIndex(index)) return "";
            // The child path is evaluated relative to the line node, so it must not start with a
            // slash. A leading slash would search the whole document.
            XmlNode node = _lines[index - 1].SelectSingleNode(childXpath, _nsMgr);
            return node == null ? "" : node.InnerText;
        }

        private string GetLineAttr(int index, string childXpath, string attrName)
        {
            if (!ValidateLineIndex(index)) return "";
            XmlNode node = _lines[index - 1].SelectSingleNode(childXpath, _nsMgr);
            if (node == null || node.Attributes == null || node.Attributes[attrName] == null)
                return "";
            return node.Attributes[attrName].Value;
        }

        private string GetTaxSubtotalText(int index, string childXpath)
        {
            if (_doc == null) return "";
            // The node list is re-queried on every call, so indexes always match TaxSubtotalCount
            // for the current document.
            XmlNodeList nodes = _doc.SelectNodes("/*/cac:TaxTotal/cac:TaxSubtotal", _nsMgr);
            if (nodes == null || index < 1 || index > nodes.Count)
            {
                _lastError = "TaxSubtotal index out of range: " + index;
                _lastResult = -1;
                return "";
            }
            // On a valid index, LastError and LastResult are left as they were and not reset.
            XmlNode node = nodes[index - 1].SelectSingleNode(childXpath, _nsMgr);
            return node == null ? "" : node.InnerText;
        }

        /// <summary>Return the text of a child element within the Nth node matching an XPath. Empty if not found.</summary>
        private string GetNthNodeText(string parentXpath, int index, string childXpath)
        {
            if (_doc == null) return "";
            // The parent path is evaluated afresh on each call, so its indexes match the count
            // property built on the same XPath.
            XmlNodeList nodes = _doc.SelectNodes(parentXpath, _nsMgr);
            if (nodes == null || index < 1 || index > nodes.Count)
            {
                _lastError = "Index out of range: " + index;
                _lastResult = -1;
                return "";
            }
            XmlNode node = nodes[index - 1].SelectSingleNode(childXpath, _nsMgr);
            return node == null ? "" : node.InnerText;
        }

        /// <summary>Return the text of a child element within the Nth cac:AllowanceCharge of a specific line.</summary>
        private string GetLineNthAllowanceChargeText(int lineIndex, int chargeIndex, string childXpath)
        {
            if (!ValidateLineIndex(lineIndex)) return "";
            // Counts only the line's direct AllowanceCharge children, the same set that
            // GetLineAllowanceChargeCount uses. Both indexes are 1-based.
            XmlNodeList nodes = _lines[lineIndex - 1].SelectNodes("cac:AllowanceCharge", _nsMgr);
            if (nodes == null || chargeIndex < 1 || chargeIndex > nodes.Count)
            {
                _lastError = "AllowanceCharge index out of range: " + chargeIndex;
                _lastResult = -1;
                return "";
            }
            XmlNode node = nodes[chargeIndex - 1].SelectSingleNode(childXpath, _nsMgr);
            return node == null ? "" : node.InnerText;
        }
    }
}
