using Access.SG.GST.JsonConverter.Models;

namespace IRAS.APIServiceClient.Models.Gst
{
    /// <summary>
    /// Request model for submitting GST F5/F8 return via CorpPass
    /// </summary>
    public class SubmitF5F8ReturnCorpPassRequest : GstF5F8Report
    {
        // This class inherits all properties from GstF5F8Report
    }

    /// <summary>
    /// Response for submitting GST F5/F8 return via CorpPass
    /// </summary>
    public class SubmitF5F8ReturnCorpPassResponse : ApiResponseBaseClass
    {
        /// <summary>
        /// This is null when submission fails. Every section within it is also nullable, because
        /// the service may leave some out.
        /// </summary>
        public SubmitF5F8ReturnCorpPassResponseData? Data { get; set; }
    }

    /// <summary>
    /// Response data for submitting GST F5/F8 return via CorpPass
    /// </summary>
    public class SubmitF5F8ReturnCorpPassResponseData
    {
        /// <summary>
        /// Each section here is nullable independently. A missing section deserialises to null, not
        /// to an empty object, so guard every access.
        /// </summary>
        public DeclarationResponse? Declaration { get; set; }
        public FilingInfoResponse? FilingInfo { get; set; }
        public SuppliesResponse? Supplies { get; set; }
        public PurchasesResponse? Purchases { get; set; }
        public TaxesResponse? Taxes { get; set; }
        public SchemesResponse? Schemes { get; set; }
        public RevenueResponse? Revenue { get; set; }
        public RevChargeLvgResponse? RevChargeLvg { get; set; }
        public ElectronicMktplaceOprRedlvrResponse? ElectronicMktplaceOprRedlvr { get; set; }
        public SupplierOfImpLvgResponse? SupplierOfImpLvg { get; set; }
        public IgdSchemeResponse? IgdScheme { get; set; }
        /// <summary>
        /// All values in the sections below are strings, including amounts and check flags. Any
        /// parsing into numbers or booleans must happen elsewhere and must handle the empty-string
        /// default.
        /// </summary>
        public ReasonsResponse? Reasons { get; set; }
    }

    /// <summary>
    /// Response for declaration information
    /// </summary>
    public class DeclarationResponse
    {
        public string DeclareTrueCompleteChk { get; set; } = string.Empty;
        public string DeclareIncRtnFalseInfoChk { get; set; } = string.Empty;
        public string DeclarantDesgtn { get; set; } = string.Empty;
        public string ContactPerson { get; set; } = string.Empty;
        public string ContactNumber { get; set; } = string.Empty;
        public string ContactEmail { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for F5/F8 filing information
    /// </summary>
    public class FilingInfoResponse
    {
        /// <summary>
        /// Acknowledgement Number
        /// </summary>
        public string AckNo { get; set; } = string.Empty;

        /// <summary>
        /// Name of the company
        /// </summary>
        public string CompanyName { get; set; } = string.Empty;

        /// <summary>
        /// Submit Date
        /// </summary>
        public string DtSubmission { get; set; } = string.Empty;
        
        /// <summary>
        /// Return Period End Date
        /// </summary>
        public string DtPeriodEnd { get; set; } = string.Empty;
        
        /// <summary>
        /// Return Period Start Date
        /// </summary>
        public string DtPeriodStart { get; set; } = string.Empty;

        /// <summary>
        /// Form Type
        /// </summary>
        public string FormType { get; set; } = string.Empty;

        /// <summary>
        /// GST Registration Number
        /// </summary>
        public string GstRegNo { get; set; } = string.Empty;

        /// <summary>
        /// Reference number of payment
        /// </summary>
        public string PymtRefNo { get; set; } = string.Empty;
        
        /// <summary>
        /// Tax Reference Number
        /// </summary>
        public string TaxRefNo { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for supplies information
    /// </summary>
    public class SuppliesResponse
    {
        /// <summary>
        /// Total Exempt Supply Amount
        /// </summary>
        public string TotExemptSupply { get; set; } = string.Empty;

        /// <summary>
        /// Total Standard-Rated Supply Amount
        /// </summary>
        public string TotStdSupply { get; set; } = string.Empty;

        /// <summary>
        /// Total Supply Value
        /// </summary>
        public string TotValueSupply { get; set; } = string.Empty;

        /// <summary>
        /// Total Zero-Rated Supply Amount
        /// </summary>
        public string TotZeroSupply { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for purchases information
    /// </summary>
    public class PurchasesResponse
    {
        /// <summary>
        /// Like the other amounts, this is an unparsed string that defaults to empty.
        /// </summary>
        public string TotTaxPurchase { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for taxes information
    /// </summary>
    public class TaxesResponse
    {
        /// <summary>
        /// These three amounts are strings. The relationship between them is not checked here.
        /// </summary>
        public string InputTaxRefund { get; set; } = string.Empty;
        public string NetGSTPaid { get; set; } = string.Empty;
        public string OutputTaxDue { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for IGD scheme information
    /// </summary>
    public class IgdSchemeResponse
    {
        /// <summary>
        /// Taxable amounts chargeable when the goods arrived the Customs's station
        /// </summary>
        public string DefImpPayableAmt { get; set; } = string.Empty;

        /// <summary>
        /// Net GST to pay
        /// </summary>
        public string DefNetGst { get; set; } = string.Empty;

        /// <summary>
        /// Total number of goods imported under Import GST Deferment Declaration Scheme for the taxable period
        /// </summary>
        public string DefTotalGoodsImp { get; set; } = string.Empty;

        /// <summary>
        /// Total amount of GST included in import permits under Import GST Deferment Declaration Scheme for the taxable period
        /// </summary>
        public string DefTotalTaxAmt { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for schemes information
    /// </summary>
    public class SchemesResponse
    {
        /// <summary>
        /// Each Chk field is a string flag paired with its amount field. An amount is only
        /// meaningful alongside its flag, and neither is validated here.
        /// </summary>
        public string BadDebtChk { get; set; } = string.Empty;
        public string BadDebtReliefClaimAmt { get; set; } = string.Empty;
        public string PreRegistrationChk { get; set; } = string.Empty;
        public string PreRegistrationClaimAmt { get; set; } = string.Empty;
        public string TotValueScheme { get; set; } = string.Empty;
        public string TouristRefundChk { get; set; } = string.Empty;
        public string TouristRefundAmt { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for revenue information
    /// </summary>
    public class RevenueResponse
    {
        public string Revenue { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for reverse charge LVG information
    /// </summary>
    public class RevChargeLvgResponse
    {
        /// <summary>
        /// This flag and the amount that follows go together. Both default to empty when absent.
        /// </summary>
        public string RCLVGChk { get; set; } = string.Empty;
        public string TotImpServLVGAmt { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for electronic marketplace operator redelivery information
    /// </summary>
    public class ElectronicMktplaceOprRedlvrResponse
    {
        /// <summary>
        /// This holds two separate flag and amount pairs: remote services first, then redelivery.
        /// </summary>
        public string OVRRSChk { get; set; } = string.Empty;
        public string TotRemServAmt { get; set; } = string.Empty;
        public string RedlvrMktOprLVGChk { get; set; } = string.Empty;
        public string TotRedlvrMktOprLVGAmt { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for supplier of import LVG information
    /// </summary>
    public class SupplierOfImpLvgResponse
    {
        /// <summary>
        /// Adjustment under Supplier of Imported Goods Liable for Value-Added Tax (GST) on Importation as the Agent
        /// </summary>
        public string OwnImpLVGChk { get; set; } = string.Empty;

        /// <summary>
        /// Adjustment under Supplier of Imported Goods Liable for Value-Added Tax (GST) on Importation as the Agent
        /// </summary>
        public string TotOwnImpLVGAmt { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for adjustment reasons information
    /// </summary>
    public class ReasonsResponse
    {
        /// <summary>
        /// GST on bad debts recovery
        /// </summary>
        public string Grp1BadDebtRecoveryChk { get; set; } = string.Empty;

        /// <summary>
        /// To adjust GST on prior to registration
        /// </summary>
        public string Grp1PriorToRegChk { get; set; } = string.Empty;

        /// <summary>
        /// To adjust the GST due for bad debts relief
        /// </summary>
        public string Grp2AppvBadDebtReliefChk { get; set; } = string.Empty;

        /// <summary>
        /// GST on credit notes
        /// </summary>
        public string Grp2CreditNotesChk { get; set; } = string.Empty;

        /// <summary>
        /// To adjust GST on tourist refund scheme (TRS)
        /// </summary>
        public string Grp2TouristRefundChk { get; set; } = string.Empty;

        /// <summary>
        /// GST on credit notes
        /// </summary>
        public string Grp3CreditNotesChk { get; set; } = string.Empty;
        
        /// <summary>
        /// Any other reasons (with description)
        /// </summary>
        public string Grp1OtherReasonChk { get; set; } = string.Empty;

        /// <summary>
        /// Other reasons
        /// </summary>
        public string Grp1OtherReasons { get; set; } = string.Empty;

        /// <summary>
        /// Other reasons
        /// </summary>
        public string Grp2OtherReasons { get; set; } = string.Empty;

        /// <summary>
        /// Other reasons
        /// </summary>
        public string Grp2OtherReasonsChk { get; set; } = string.Empty;

        /// <summary>
        /// Other reasons
        /// </summary>
        public string Grp3OtherReasons { get; set; } = string.Empty;

        /// <summary>
        /// Other reasons
        /// </summary>
        public string Grp3OtherReasonsChk { get; set; } = string.Empty;
    }
}
