/*
 * Describes one payment transaction to COM clients: identifiers, remittance text, debtor account
 * and contact details, an optional instructed amount, three dates, a pay-now URL and a status.
 * Like the submission interface, it uses a bool flag for an optional int and splits dates into
 * integer parts, so every member is an automation type. Instances are reached through
 * ICOMPaymentTransactionInfoList.GetElement.
 */
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    [ComVisible(true)]
    [Guid("7848C7DD-6546-47F4-B4BF-0AA17B49AF7E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentTransactionInfo
    {
        /// <summary>
        /// Dispatch IDs run consecutively from this value. Keep existing IDs fixed for late-bound
        /// callers.
        /// </summary>
        [DispId(2130707456)]
        string Id { get; set; }

        [DispId(2130707457)]
        string EndToEndIdentifier { get; set; }

        [DispId(2130707458)]
        string RemitReference { get; set; }

        [DispId(2130707459)]
        string RemitDescription { get; set; }

        [DispId(2130707460)]
        string DebtorAccountId { get; set; }

        [DispId(2130707461)]
        string DebtorAccountName { get; set; }

        [DispId(2130707462)]
        string DebtorAccountContactEmail { get; set; }

        [DispId(2130707463)]
        string DebtorAccountContactId { get; set; }

        /// <summary>
        /// Because an int cannot be null here, this flag tells whether InstructedAmount is set.
        /// </summary>
        [DispId(2130707464)]
        bool HasInstructedAmount { get; set; }

        [DispId(2130707465)]
        int InstructedAmount { get; set; }

        [DispId(2130707466)]
        string InstructedAmountCurrency { get; set; }

        /// <summary>
        /// The due date has only year, month and day parts, unlike the other two dates, which also
        /// carry hour, minute and second.
        /// </summary>
        [DispId(2130707467)]
        int DueDateYear { get; set; }

        [DispId(2130707468)]
        int DueDateMonth { get; set; }

        [DispId(2130707469)]
        int DueDateDay { get; set; }

        /// <summary>
        /// The initiated date is split into six ints that the caller recombines.
        /// </summary>
        [DispId(2130707470)]
        int InitiatedDateYear { get; set; }

        [DispId(2130707471)]
        int InitiatedDateMonth { get; set; }

        [DispId(2130707472)]
        int InitiatedDateDay { get; set; }

        [DispId(2130707473)]
        int InitiatedDateHour { get; set; }

        [DispId(2130707474)]
        int InitiatedDateMinute { get; set; }

        [DispId(2130707475)]
        int InitiatedDateSecond { get; set; }

        /// <summary>
        /// The update timestamp follows the same six-part layout as the initiated date.
        /// </summary>
        [DispId(2130707476)]
        int UpdateDateTimeYear { get; set; }

        [DispId(2130707477)]
        int UpdateDateTimeMonth { get; set; }

        [DispId(2130707478)]
        int UpdateDateTimeDay { get; set; }

        [DispId(2130707479)]
        int UpdateDateTimeHour { get; set; }

        [DispId(2130707480)]
        int UpdateDateTimeMinute { get; set; }

        [DispId(2130707481)]
        int UpdateDateTimeSecond { get; set; }

        [DispId(2130707482)]
        string PayNowUrl { get; set; }

        [DispId(2130707483)]
        string Status { get; set; }
    }
}
