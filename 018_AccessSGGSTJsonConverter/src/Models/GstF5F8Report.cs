/*
 * Holds one GST return as a tree of section objects that Json.NET serializes and COM clients can
 * create, and checks it through Validate. Validate first confirms that each mandatory section is
 * present. Then, for each section that is not null, it checks every listed property against the
 * data-annotation attributes declared on that section's own class. It also applies a few
 * cross-field rules that the attributes cannot express. All failures gather in one list in the
 * order the checks run and are copied into ValidationError objects, so a caller sees every problem
 * at once rather than only the first.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    /// <summary>
    /// ClassInterfaceType.None means COM exposes no generated class interface, so COM clients reach
    /// these members only through IGstF5F8Report. The Guid and ProgId identify the class in COM
    /// registration, and clients that are already registered depend on them staying unchanged.
    /// </summary>
    [ComVisible(true)]
    [Guid("8C14052C-1686-4968-A28C-A1680F8F3DD0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.GSTF5Form")]
    public class GstF5F8Report : IGstF5F8Report
    {
        /// <summary>
        /// Filing info
        /// </summary>
        [Required(ErrorMessage = "{0} is mandatory")]
        public FilingInfo FilingInfo { get; set; }

        /// <summary>
        /// Supplies
        /// </summary>
        [Required(ErrorMessage = "{0} is mandatory")]
        public Supplies Supplies { get; set; }

        /// <summary>
        /// Purchases tax
        /// </summary>
        [Required(ErrorMessage = "{0} is mandatory")]
        public Purchases Purchases { get; set; }

        /// <summary>
        /// Total tax payable
        /// </summary>
        [Required(ErrorMessage = "{0} is mandatory")]
        public Taxes Taxes { get; set; }

        /// <summary>
        /// Schemes details
        /// </summary>
        [Required(ErrorMessage = "{0} is mandatory")]
        public Schemes Schemes { get; set; }

        /// <summary>
        /// Revenue details
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Revenue Revenue { get; set; }

        /// <summary>
        /// The explicit JSON name keeps the key spelled RevChargeLVG, whatever the casing of the
        /// RevChargeLvg type; the two properties below pin their keys the same way.
        /// </summary>
        [JsonProperty("RevChargeLVG")]
        [Required(ErrorMessage = "{0} is mandatory")]
        public RevChargeLvg RevChargeLVG { get; set; }

        [JsonProperty("ElectronicMktplaceOprRedlvr")]
        [Required(ErrorMessage = "{0} is mandatory")]
        public ElectronicMktplaceOprRedlvr ElectronicMktplaceOprRedlvr { get; set; }

        [JsonProperty("SupplierOfImpLVG")]
        [Required(ErrorMessage = "{0} is mandatory")]
        public SupplierOfImpLvg SupplierOfImpLVG { get; set; }

        [Required(ErrorMessage = "{0} is mandatory")]
        public IgdScheme IgdScheme { get; set; }

        [Required(ErrorMessage = "{0} is mandatory")]
        public Declaration Declaration { get; set; }

        /// <summary>
        /// Reasons, like Revenue, has no Required attribute and drops a null value from the JSON,
        /// so a missing Reasons is never an error and Validate inspects it only when present.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Reasons Reasons { get; set; }

        /// <summary>
        /// Returns an empty list, never null, when every check passes; otherwise it returns one
        /// ValidationError per failure. Each property to check is named by hand rather than found
        /// by reflection, so a property added to a section class is not validated until a matching
        /// call is added here.
        /// </summary>
        public List<ValidationError> Validate() {
            // Shared collector: each TryValidateProperty call appends its failures here and the
            // custom rules add theirs directly, so the final order follows the order of the code
            // below.
            List<ValidationResult> results = new List<ValidationResult>();
            // The context object is the report, and MemberName picks which property's attributes
            // apply. For these sections that means Required, so a null section yields one error
            // such as "FilingInfo is mandatory". This call does not look inside the section.
            Validator.TryValidateProperty(this.FilingInfo, new ValidationContext(this) { MemberName = nameof(this.FilingInfo) }, results);
            Validator.TryValidateProperty(this.Supplies, new ValidationContext(this) { MemberName = nameof(this.Supplies) }, results);
            Validator.TryValidateProperty(this.Purchases, new ValidationContext(this) { MemberName = nameof(this.Purchases) }, results);
            Validator.TryValidateProperty(this.Taxes, new ValidationContext(this) { MemberName = nameof(this.Taxes) }, results);
            Validator.TryValidateProperty(this.Schemes, new ValidationContext(this) { MemberName = nameof(this.Schemes) }, results);
            Validator.TryValidateProperty(this.RevChargeLVG, new ValidationContext(this) { MemberName = nameof(this.RevChargeLVG) }, results);
            Validator.TryValidateProperty(this.ElectronicMktplaceOprRedlvr, new ValidationContext(this) { MemberName = nameof(this.ElectronicMktplaceOprRedlvr) }, results);
            Validator.TryValidateProperty(this.SupplierOfImpLVG, new ValidationContext(this) { MemberName = nameof(this.SupplierOfImpLVG) }, results);
            Validator.TryValidateProperty(this.IgdScheme, new ValidationContext(this) { MemberName = nameof(this.IgdScheme) }, results);
            Validator.TryValidateProperty(this.Declaration, new ValidationContext(this) { MemberName = nameof(this.Declaration) }, results);

            // A section's own properties are checked only when the section exists. This avoids a
            // null dereference and avoids adding more errors to the mandatory error already
            // recorded above. The context is now the section object, so attributes are read from
            // the FilingInfo class, and likewise for each later section.
            if (this.FilingInfo != null)
            {
                Validator.TryValidateProperty(this.FilingInfo.TaxRefNo, new ValidationContext(this.FilingInfo) { MemberName = nameof(this.FilingInfo.TaxRefNo) }, results);
                Validator.TryValidateProperty(this.FilingInfo.FormType, new ValidationContext(this.FilingInfo) { MemberName = nameof(this.FilingInfo.FormType) }, results);
                Validator.TryValidateProperty(this.FilingInfo.DtPeriodStart, new ValidationContext(this.FilingInfo) { MemberName = nameof(this.FilingInfo.DtPeriodStart) }, results);
                Validator.TryValidateProperty(this.FilingInfo.DtPeriodEnd, new ValidationContext(this.FilingInfo) { MemberName = nameof(this.FilingInfo.DtPeriodEnd) }, results);
            }

            if (this.Supplies != null)
            {
                Validator.TryValidateProperty(this.Supplies.TotStdSupply, new ValidationContext(this.Supplies) { MemberName = nameof(this.Supplies.TotStdSupply) }, results);
                Validator.TryValidateProperty(this.Supplies.TotZeroSupply, new ValidationContext(this.Supplies) { MemberName = nameof(this.Supplies.TotZeroSupply) }, results);
                Validator.TryValidateProperty(this.Supplies.TotExemptSupply, new ValidationContext(this.Supplies) { MemberName = nameof(this.Supplies.TotExemptSupply) }, results);
            }

            if (this.Purchases != null)
            {
                Validator.TryValidateProperty(this.Purchases.TotTaxPurchase, new ValidationContext(this.Purchases) { MemberName = nameof(this.Purchases.TotTaxPurchase) }, results);
            }

            if (this.Taxes != null)
            {
                Validator.TryValidateProperty(this.Taxes.OutputTaxDue, new ValidationContext(this.Taxes) { MemberName = nameof(this.Taxes.OutputTaxDue) }, results);
                Validator.TryValidateProperty(this.Taxes.InputTaxRefund, new ValidationContext(this.Taxes) { MemberName = nameof(this.Taxes.InputTaxRefund) }, results);
                // Cross-field rule: a zero InputTaxRefund is rejected when any of the three scheme
                // claim amounts is positive. Example: InputTaxRefund 0 with TouristRefundAmt 150
                // adds one error on InputTaxRefund. InputTaxRefund 150, or all three amounts at 0,
                // adds nothing. A null Schemes skips the rule, and its absence is already reported
                // above.
                if (this.Taxes.InputTaxRefund == 0 && this.Schemes != null)
                {
                    if (this.Schemes.TouristRefundAmt > 0 || this.Schemes.PreRegistrationClaimAmt > 0 || this.Schemes.BadDebtReliefClaimAmt > 0)
                    {
                        results.Add(new ValidationResult("InputTaxRefund cannot be 0, because of TouristRefundAmt/InputTaxRefund/BadDebtReliefClaimAmt is more than 0", new[] { "InputTaxRefund" }));
                    }
                }
            }

            // Schemes is validated after the Taxes rule that reads its amounts, so an amount that
            // breaks its own attributes can still trigger the InputTaxRefund error as well.
            if (this.Schemes != null)
            {
                Validator.TryValidateProperty(this.Schemes.TotValueScheme, new ValidationContext(this.Schemes) { MemberName = nameof(this.Schemes.TotValueScheme) }, results);
                Validator.TryValidateProperty(this.Schemes.TouristRefundChk, new ValidationContext(this.Schemes) { MemberName = nameof(this.Schemes.TouristRefundChk) }, results);
                Validator.TryValidateProperty(this.Schemes.TouristRefundAmt, new ValidationContext(this.Schemes) { MemberName = nameof(this.Schemes.TouristRefundAmt) }, results);
                Validator.TryValidateProperty(this.Schemes.BadDebtChk, new ValidationContext(this.Schemes) { MemberName = nameof(this.Schemes.BadDebtChk) }, results);
                Validator.TryValidateProperty(this.Schemes.BadDebtReliefClaimAmt, new ValidationContext(this.Schemes) { MemberName = nameof(this.Schemes.BadDebtReliefClaimAmt) }, results);
                Validator.TryValidateProperty(this.Schemes.PreRegistrationChk, new ValidationContext(this.Schemes) { MemberName = nameof(this.Schemes.PreRegistrationChk) }, results);
                Validator.TryValidateProperty(this.Schemes.PreRegistrationClaimAmt, new ValidationContext(this.Schemes) { MemberName = nameof(this.Schemes.PreRegistrationClaimAmt) }, results);
            }

            // Revenue is optional, so it had no top-level check; its single amount is checked only
            // when the section is present.
            if (this.Revenue != null)
            {
                Validator.TryValidateProperty(this.Revenue.RevenueAmt, new ValidationContext(this.Revenue) { MemberName = nameof(this.Revenue.RevenueAmt) }, results);
            }

            // From here through SupplierOfImpLVG, each section pairs a check flag with an amount,
            // and only the attributes on each property are applied. Unlike the Reasons groups
            // below, no rule here ties a flag to its amount.
            if (this.RevChargeLVG != null)
            {
                Validator.TryValidateProperty(this.RevChargeLVG.RclvgChk, new ValidationContext(this.RevChargeLVG) { MemberName = nameof(this.RevChargeLVG.RclvgChk) }, results);
                Validator.TryValidateProperty(this.RevChargeLVG.TotImpServLvgAmt, new ValidationContext(this.RevChargeLVG) { MemberName = nameof(this.RevChargeLVG.TotImpServLvgAmt) }, results);
            }

            if (this.ElectronicMktplaceOprRedlvr != null)
            {
                Validator.TryValidateProperty(this.ElectronicMktplaceOprRedlvr.OVRRSChk, new ValidationContext(this.ElectronicMktplaceOprRedlvr) { MemberName = nameof(this.ElectronicMktplaceOprRedlvr.OVRRSChk) }, results);
                Validator.TryValidateProperty(this.ElectronicMktplaceOprRedlvr.TotRemServAmt, new ValidationContext(this.ElectronicMktplaceOprRedlvr) { MemberName = nameof(this.ElectronicMktplaceOprRedlvr.TotRemServAmt) }, results);
                Validator.TryValidateProperty(this.ElectronicMktplaceOprRedlvr.RedlvrMktOprLVGChk, new ValidationContext(this.ElectronicMktplaceOprRedlvr) { MemberName = nameof(this.ElectronicMktplaceOprRedlvr.RedlvrMktOprLVGChk) }, results);
                Validator.TryValidateProperty(this.ElectronicMktplaceOprRedlvr.TotRedlvrMktOprLVGAmt, new ValidationContext(this.ElectronicMktplaceOprRedlvr) { MemberName = nameof(this.ElectronicMktplaceOprRedlvr.TotRedlvrMktOprLVGAmt) }, results);
            }

            if (this.SupplierOfImpLVG != null)
            {
                Validator.TryValidateProperty(this.SupplierOfImpLVG.OwnImpLvgChk, new ValidationContext(this.SupplierOfImpLVG) { MemberName = nameof(this.SupplierOfImpLVG.OwnImpLvgChk) }, results);
                Validator.TryValidateProperty(this.SupplierOfImpLVG.TotOwnImpLVGAmt, new ValidationContext(this.SupplierOfImpLVG) { MemberName = nameof(this.SupplierOfImpLVG.TotOwnImpLVGAmt) }, results);
            }

            if (this.IgdScheme != null)
            {
                Validator.TryValidateProperty(this.IgdScheme.DefImpPayableAmt, new ValidationContext(this.IgdScheme) { MemberName = nameof(this.IgdScheme.DefImpPayableAmt) }, results);
                Validator.TryValidateProperty(this.IgdScheme.DefTotalGoodsImp, new ValidationContext(this.IgdScheme) { MemberName = nameof(this.IgdScheme.DefTotalGoodsImp) }, results);

                // Strict comparison, so equal values pass, and the int total is widened to decimal
                // before comparing. Example: DefImpPayableAmt 500.00 with DefTotalGoodsImp 400
                // adds an error on DefTotalGoodsImp; 400.00 with 400 adds none. The error is
                // always filed under DefTotalGoodsImp, even though either value may be the one to
                // change.
                if(this.IgdScheme.DefImpPayableAmt > this.IgdScheme.DefTotalGoodsImp)
                {
                    results.Add(new ValidationResult("Total value of goods imported under IGDS should be more than deferred import GST payable.", new[] { "DefTotalGoodsImp" }));
                }
            }

            if (this.Declaration != null)
            {
                Validator.TryValidateProperty(this.Declaration.DeclareTrueCompleteChk, new ValidationContext(this.Declaration) { MemberName = nameof(this.Declaration.DeclareTrueCompleteChk) }, results);
                Validator.TryValidateProperty(this.Declaration.DeclareIncRtnFalseInfoChk, new ValidationContext(this.Declaration) { MemberName = nameof(this.Declaration.DeclareIncRtnFalseInfoChk) }, results);
                Validator.TryValidateProperty(this.Declaration.DeclareIncRtnFalseInfoChk, new ValidationContext(this.Declaration) { MemberName = nameof(this.Declaration.DeclareIncRtnFalseInfoChk) }, results);
                Validator.TryValidateProperty(this.Declaration.DeclarantDesgtn, new ValidationContext(this.Declaration) { MemberName = nameof(this.Declaration.DeclarantDesgtn) }, results);
                Validator.TryValidateProperty(this.Declaration.ContactPerson, new ValidationContext(this.Declaration) { MemberName = nameof(this.Declaration.ContactPerson) }, results);
                Validator.TryValidateProperty(this.Declaration.ContactNumber, new ValidationContext(this.Declaration) { MemberName = nameof(this.Declaration.ContactNumber) }, results);
                Validator.TryValidateProperty(this.Declaration.ContactEmail, new ValidationContext(this.Declaration) { MemberName = nameof(this.Declaration.ContactEmail) }, results);
            }

            // A null Reasons produces no errors at all. When it is present, each of its three
            // groups is checked as a flag, an optional text and the rule tying the two together.
            if (this.Reasons != null)
            {
                Validator.TryValidateProperty(this.Reasons.Grp1BadDebtRecoveryChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp1BadDebtRecoveryChk) }, results);
                Validator.TryValidateProperty(this.Reasons.Grp1PriorToRegChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp1PriorToRegChk) }, results);
                Validator.TryValidateProperty(this.Reasons.Grp1OtherReasonChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp1OtherReasonChk) }, results);
                // A null Grp1OtherReasons counts as empty text. The two rules make the flag and the
                // text agree: flag set needs text, text present needs the flag.
                if(this.Reasons.Grp1OtherReasonChk == true && (this.Reasons.Grp1OtherReasons?.Length ?? 0) < 1)
                    results.Add(new ValidationResult($"{nameof(Reasons.Grp1OtherReasons)} should not be empty.", new[] { nameof(Reasons.Grp1OtherReasons) }));
                if (this.Reasons.Grp1OtherReasonChk == false && (this.Reasons.Grp1OtherReasons?.Length ?? 0) > 0)
                    results.Add(new ValidationResult($"{nameof(Reasons.Grp1OtherReasonChk)} cannot be false.", new[] { nameof(Reasons.Grp1OtherReasonChk) }));
                // The attribute check on the text runs after the pairing rules, so one field can
                // collect both a pairing error and an attribute error.
                Validator.TryValidateProperty(this.Reasons.Grp1OtherReasons, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp1OtherReasons) }, results);

                Validator.TryValidateProperty(this.Reasons.Grp2TouristRefundChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp2TouristRefundChk) }, results);
                Validator.TryValidateProperty(this.Reasons.Grp2AppvBadDebtReliefChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp2AppvBadDebtReliefChk) }, results);
                Validator.TryValidateProperty(this.Reasons.Grp2CreditNotesChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp2CreditNotesChk) }, results);
                Validator.TryValidateProperty(this.Reasons.Grp2OtherReasonsChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp2OtherReasonsChk) }, results);
                // Same pairing as group 1: a null Grp2OtherReasons counts as empty, and a set flag
                // needs non-empty text.
                if (this.Reasons.Grp2OtherReasonsChk == true && (this.Reasons.Grp2OtherReasons?.Length ?? 0) < 1)
                    results.Add(new ValidationResult($"{nameof(Reasons.Grp2OtherReasons)} should not be empty.", new[] { nameof(Reasons.Grp2OtherReasons) }));
                if (this.Reasons.Grp2OtherReasonsChk == false && (this.Reasons.Grp2OtherReasons?.Length ?? 0) > 0)
                    results.Add(new ValidationResult($"{nameof(Reasons.Grp2OtherReasonsChk)} cannot be false.", new[] { nameof(Reasons.Grp2OtherReasonsChk) }));
                Validator.TryValidateProperty(this.Reasons.Grp2OtherReasons, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp2OtherReasons) }, results);

                Validator.TryValidateProperty(this.Reasons.Grp3CreditNotesChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp3CreditNotesChk) }, results);
                Validator.TryValidateProperty(this.Reasons.Grp3OtherReasonsChk, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp3OtherReasonsChk) }, results);
                // Same pairing again for group 3; a null Grp3OtherReasons counts as empty.
                if (this.Reasons.Grp3OtherReasonsChk == true && (this.Reasons.Grp3OtherReasons?.Length ?? 0) < 1)
                    results.Add(new ValidationResult($"{nameof(Reasons.Grp3OtherReasons)} should not be empty.", new[] { nameof(Reasons.Grp3OtherReasons) }));
                if (this.Reasons.Grp3OtherReasonsChk == false && (this.Reasons.Grp3OtherReasons?.Length ?? 0) > 0)
                    results.Add(new ValidationResult($"{nameof(Reasons.Grp3OtherReasonsChk)} cannot be false.", new[] { nameof(Reasons.Grp3OtherReasonsChk) }));
                Validator.TryValidateProperty(this.Reasons.Grp3OtherReasons, new ValidationContext(this.Reasons) { MemberName = nameof(this.Reasons.Grp3OtherReasons) }, results);
            }

            // Built even when there are no failures, so callers can test Count instead of checking
            // for null.
            var validationError = new List<ValidationError>();

            if (results.Count > 0)
            {
                // Each result becomes one ValidationError holding its message and its first member
                // name. TryValidateProperty names the member from the context, and each custom
                // result above names exactly one member, so every error carries a property name.
                results.ToList().ForEach(x => validationError.Add(new ValidationError()
                {
                    PropertyName = x.MemberNames.FirstOrDefault(),
                    ErrorMessage = x.ErrorMessage
                }));
            }

            // A new list is built on every call, and nothing is cached, so calling Validate again
            // after edits re-runs every check.
            return validationError;
        }
    }
}
