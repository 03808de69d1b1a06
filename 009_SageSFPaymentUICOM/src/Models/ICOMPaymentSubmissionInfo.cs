/*
 * Describes one payment submission to COM clients as flat, scriptable properties: identifiers,
 * status, debtor agent and creditor details, reporting and instructed amounts, and two timestamps.
 * Optional numbers come as a bool flag beside the int or decimal value, and dates come as separate
 * integer parts, so every member is a plain automation type. Instances are reached through
 * ICOMPaymentSubmissionInfoList.GetElement.
 */
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// The GUID and the dual interface type fix this contract for registered clients, which may
    /// bind through the vtable or through IDispatch. Changing either, or reordering members,
    /// changes what compiled callers see.
    /// </summary>
    [ComVisible(true)]
    [Guid("A6EFEE45-A897-45C8-9A7A-2FCE4560C355")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentSubmissionInfo
    {
        /// <summary>
        /// Dispatch IDs run consecutively from this value, and late-bound callers may cache them. A
        /// new member should take the next unused ID rather than renumber existing ones.
        /// </summary>
        [DispId(2130707712)]
        string Id { get; set; }

        [DispId(2130707713)]
        string PaymentId { get; set; }

        [DispId(2130707714)]
        string Status { get; set; }

        [DispId(2130707715)]
        string PaymentMethod { get; set; }

        [DispId(2130707716)]
        string FailureReason { get; set; }

        [DispId(2130707717)]
        string DebtorAgentSchemaName { get; set; }

        [DispId(2130707718)]
        string DebtorAgentIdentification { get; set; }

        [DispId(2130707719)]
        string DebtorAgentLast4Digits { get; set; }

        [DispId(2130707720)]
        string DebtorAgentBrand { get; set; }

        [DispId(2130707721)]
        string CreditorServicerId { get; set; }

        [DispId(2130707722)]
        string CreditorServicerName { get; set; }

        [DispId(2130707723)]
        string CreditorAccountId { get; set; }

        /// <summary>
        /// This flag tells whether ReportingNetAmount holds a value, because an int has no null
        /// state in this interface. HasReportingFee and HasReportingConversionRate play the same
        /// role for the next two values.
        /// </summary>
        [DispId(2130707724)]
        bool HasReportingNetAmount { get; set; }

        [DispId(2130707725)]
        int ReportingNetAmount { get; set; }

        [DispId(2130707726)]
        bool HasReportingFee { get; set; }

        [DispId(2130707727)]
        int ReportingFee { get; set; }

        [DispId(2130707728)]
        bool HasReportingConversionRate { get; set; }

        [DispId(2130707729)]
        decimal ReportingConversionRate { get; set; }

        [DispId(2130707730)]
        string ReportingCurrency { get; set; }

        /// <summary>
        /// The reporting date is split into six ints, from year through second, and callers
        /// reassemble them. No time zone is carried here.
        /// </summary>
        [DispId(2130707731)]
        int ReportingDateYear { get; set; }

        [DispId(2130707732)]
        int ReportingDateMonth { get; set; }

        [DispId(2130707733)]
        int ReportingDateDay { get; set; }

        [DispId(2130707734)]
        int ReportingDateHour { get; set; }

        [DispId(2130707735)]
        int ReportingDateMinute { get; set; }

        [DispId(2130707736)]
        int ReportingDateSecond { get; set; }

        /// <summary>
        /// This flag tells whether InstructedAmount holds a value. The currency string that follows
        /// belongs to that amount.
        /// </summary>
        [DispId(2130707737)]
        bool HasInstructedAmount { get; set; }

        [DispId(2130707738)]
        int InstructedAmount { get; set; }

        [DispId(2130707739)]
        string InstructedAmountCurrency { get; set; }

        /// <summary>
        /// The creation date uses the same six-part layout as the reporting date.
        /// </summary>
        [DispId(2130707740)]
        int CreateDateYear { get; set; }

        [DispId(2130707741)]
        int CreateDateMonth { get; set; }

        [DispId(2130707742)]
        int CreateDateDay { get; set; }

        [DispId(2130707743)]
        int CreateDateHour { get; set; }

        [DispId(2130707744)]
        int CreateDateMinute { get; set; }

        [DispId(2130707745)]
        int CreateDateSecond { get; set; }
    }
}
