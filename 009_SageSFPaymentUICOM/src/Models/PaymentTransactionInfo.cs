/*
 * Converts payment transactions between the internal IPaymentTransactionInfo shape and a flat
 * COM-friendly form of strings, ints and a bool. The internal constructor flattens the nested
 * remittance, debtor and amount objects and splits each DateTime into integer parts. It keeps the
 * due date's time of day and all three DateTimeKind values in private fields. CreateInfo goes the
 * other way, returning nested private adapters that read most values live from this instance. The
 * three DateTimes are rebuilt only once, when the adapter is created. Only whole seconds of each
 * date survive the round trip.
 */
using Sage.SF.Payment.UI.Interfaces;
using System;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// Provides a COM-visible container for payment transaction information.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("DE1BDF03-762F-4D44-8CCF-9B52905E4B63")]
    [ProgId("Sage.SF.Payment.UI.COM.Models.PaymentTransactionInfo")]
    public class PaymentTransactionInfo : ICOMPaymentTransactionInfo
    {
        /// <summary>
        /// Constructs a new instance of <see cref="PaymentTransactionInfo"/>.
        /// </summary>
        public PaymentTransactionInfo()
        {
            // Year, month and day start at 1 because the DateTime constructor used by CreateInfo
            // rejects 0 for any of them. A fresh instance therefore yields year 1, month 1, day 1
            // at 00:00:00 with Unspecified kind for each of the three dates.
            DueDateYear = 1;
            DueDateMonth = 1;
            DueDateDay = 1;
            InitiatedDateYear = 1;
            InitiatedDateMonth = 1;
            InitiatedDateDay = 1;
            UpdateDateTimeYear = 1;
            UpdateDateTimeMonth = 1;
            UpdateDateTimeDay = 1;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="PaymentTransactionInfo"/> from an existing <see cref="IPaymentTransactionInfo"/> instance.
        /// </summary>
        /// <param name="info">Instance of <see cref="IPaymentTransactionInfo"/>.</param>
        internal PaymentTransactionInfo(IPaymentTransactionInfo info)
        {
            // info must not be null, but its nested parts may be: the ?. operators leave the
            // matching flat strings null instead of throwing.
            Id = info.Id;
            EndToEndIdentifier = info.EndToEndIdentifier;
            RemitReference = info.RemittanceInformation?.Reference;
            RemitDescription = info.RemittanceInformation?.Description;
            DebtorAccountId = info.DebtorAccount?.Id;
            DebtorAccountName = info.DebtorAccount?.Name;
            DebtorAccountContactEmail = info.DebtorAccount?.EmailAddress;
            DebtorAccountContactId = info.DebtorAccount?.CustomerId;
            // The flag keeps a missing amount and a zero amount apart: a null amount gives false
            // and 0, while an amount of 0 gives true and 0.
            HasInstructedAmount = info.InstructedAmount?.Amount != null;
            InstructedAmount = info.InstructedAmount?.Amount ?? default(int);
            InstructedAmountCurrency = info.InstructedAmount?.Currency;
            DueDateYear = info.DueDate.Year;
            DueDateMonth = info.DueDate.Month;
            DueDateDay = info.DueDate.Day;
            // The due date's time of day goes to private fields rather than COM properties. A COM
            // client can neither see nor change it, but it is carried into the DueDate rebuilt by
            // CreateInfo.
            _dueDateHour = info.DueDate.Hour;
            _dueDateMinute = info.DueDate.Minute;
            _dueDateSecond = info.DueDate.Second;
            // Keeping the kind means a UTC value comes back as UTC rather than Unspecified.
            _dueDateKind = info.DueDate.Kind;
            InitiatedDateYear = info.InitiatedDate.Year;
            InitiatedDateMonth = info.InitiatedDate.Month;
            InitiatedDateDay = info.InitiatedDate.Day;
            InitiatedDateHour = info.InitiatedDate.Hour;
            InitiatedDateMinute = info.InitiatedDate.Minute;
            InitiatedDateSecond = info.InitiatedDate.Second;
            _initiatedDateKind = info.InitiatedDate.Kind;
            UpdateDateTimeYear = info.UpdateDateTime.Year;
            UpdateDateTimeMonth = info.UpdateDateTime.Month;
            UpdateDateTimeDay = info.UpdateDateTime.Day;
            UpdateDateTimeHour = info.UpdateDateTime.Hour;
            UpdateDateTimeMinute = info.UpdateDateTime.Minute;
            UpdateDateTimeSecond = info.UpdateDateTime.Second;
            _updateDateTimeKind = info.UpdateDateTime.Kind;
            PayNowUrl = info.PayNowUrl;
            Status = info.Status;
        }

        /// <inheritdoc/>
        public string Id { get; set; }

        /// <inheritdoc/>
        public string EndToEndIdentifier { get; set; }

        /// <inheritdoc/>
        public string RemitReference { get; set; }

        /// <inheritdoc/>
        public string RemitDescription { get; set; }

        /// <inheritdoc/>
        public string DebtorAccountId { get; set; }

        /// <inheritdoc/>
        public string DebtorAccountName { get; set; }

        /// <inheritdoc/>
        public string DebtorAccountContactEmail { get; set; }

        /// <inheritdoc/>
        public string DebtorAccountContactId { get; set; }

        /// <inheritdoc/>
        public bool HasInstructedAmount { get; set; }

        /// <inheritdoc/>
        public int InstructedAmount { get; set; }

        /// <inheritdoc/>
        public string InstructedAmountCurrency { get; set; }

        /// <inheritdoc/>
        public int DueDateYear { get; set; }

        /// <inheritdoc/>
        public int DueDateMonth { get; set; }

        /// <inheritdoc/>
        public int DueDateDay { get; set; }

        /// <inheritdoc/>
        public int InitiatedDateYear { get; set; }

        /// <inheritdoc/>
        public int InitiatedDateMonth { get; set; }

        /// <inheritdoc/>
        public int InitiatedDateDay { get; set; }

        /// <inheritdoc/>
        public int InitiatedDateHour { get; set; }

        /// <inheritdoc/>
        public int InitiatedDateMinute { get; set; }

        /// <inheritdoc/>
        public int InitiatedDateSecond { get; set; }

        /// <inheritdoc/>
        public int UpdateDateTimeYear { get; set; }

        /// <inheritdoc/>
        public int UpdateDateTimeMonth { get; set; }

        /// <inheritdoc/>
        public int UpdateDateTimeDay { get; set; }

        /// <inheritdoc/>
        public int UpdateDateTimeHour { get; set; }

        /// <inheritdoc/>
        public int UpdateDateTimeMinute { get; set; }

        /// <inheritdoc/>
        public int UpdateDateTimeSecond { get; set; }

        /// <inheritdoc/>
        public string PayNowUrl { get; set; }

        /// <inheritdoc/>
        public string Status { get; set; }

        /// <summary>
        /// Constructs a new instance of <see cref="IPaymentTransactionInfo"/> from this instance.
        /// </summary>
        /// <returns>Instance of <see cref="IPaymentTransactionInfo"/>.</returns>
        internal IPaymentTransactionInfo CreateInfo()
        {
            // The adapter reads strings and the amount from this instance on each access, so later
            // property changes show through it. Its dates are fixed at this call. Invalid date
            // parts, such as month 13, or day 30 with month 2, make this call throw
            // ArgumentOutOfRangeException.
            return new ActualPaymentTransactionInfo(this);
        }

        /// <summary>
        /// These fields are set only by the internal constructor; default instances keep 0, which
        /// means midnight.
        /// </summary>
        private int _dueDateHour;
        private int _dueDateMinute;
        private int _dueDateSecond;
        private DateTimeKind _dueDateKind;
        private DateTimeKind _initiatedDateKind;
        private DateTimeKind _updateDateTimeKind;

        /// <summary>
        /// Presents this flat instance as IPaymentTransactionInfo. Remittance, debtor and amount
        /// are always non-null adapter objects, even when the source transaction had them null;
        /// their members then return null.
        /// </summary>
        private class ActualPaymentTransactionInfo : IPaymentTransactionInfo
        {
            private readonly PaymentTransactionInfo _paymentTransactionInfo;

            /// <summary>
            /// Id, EndToEndIdentifier, PayNowUrl and Status read the owner on every access, not at
            /// construction.
            /// </summary>
            public string Id => _paymentTransactionInfo.Id;

            public string EndToEndIdentifier => _paymentTransactionInfo.EndToEndIdentifier;

            public IRemitInfo RemittanceInformation { get; }

            public IAccountContactInfo DebtorAccount { get; }

            public IAmountInfo InstructedAmount { get; }

            public DateTime DueDate { get; }

            public DateTime InitiatedDate { get; }

            public DateTime UpdateDateTime { get; }

            public string PayNowUrl => _paymentTransactionInfo.PayNowUrl;

            public string Status => _paymentTransactionInfo.Status;

            public ActualPaymentTransactionInfo(PaymentTransactionInfo paymentTransactionInfo)
            {
                _paymentTransactionInfo = paymentTransactionInfo;
                // These adapters hold a reference to the owner rather than copying its values.
                RemittanceInformation = new ActualRemitInfo(paymentTransactionInfo);
                DebtorAccount = new ActualAccountContactInfo(paymentTransactionInfo);
                InstructedAmount = new ActualAmountInfo(paymentTransactionInfo);
                // Built once from the owner's current parts; later edits to the due date
                // properties do not change this value.
                DueDate =
                    new DateTime(
                        _paymentTransactionInfo.DueDateYear,
                        _paymentTransactionInfo.DueDateMonth,
                        _paymentTransactionInfo.DueDateDay,
                        _paymentTransactionInfo._dueDateHour,
                        _paymentTransactionInfo._dueDateMinute,
                        _paymentTransactionInfo._dueDateSecond,
                        _paymentTransactionInfo._dueDateKind
                    );
                // Same rule as the due date, except that hour, minute and second come from public
                // properties a COM client can set.
                InitiatedDate =
                    new DateTime(
                        _paymentTransactionInfo.InitiatedDateYear,
                        _paymentTransactionInfo.InitiatedDateMonth,
                        _paymentTransactionInfo.InitiatedDateDay,
                        _paymentTransactionInfo.InitiatedDateHour,
                        _paymentTransactionInfo.InitiatedDateMinute,
                        _paymentTransactionInfo.InitiatedDateSecond,
                        _paymentTransactionInfo._initiatedDateKind
                    );
                UpdateDateTime =
                    new DateTime(
                        _paymentTransactionInfo.UpdateDateTimeYear,
                        _paymentTransactionInfo.UpdateDateTimeMonth,
                        _paymentTransactionInfo.UpdateDateTimeDay,
                        _paymentTransactionInfo.UpdateDateTimeHour,
                        _paymentTransactionInfo.UpdateDateTimeMinute,
                        _paymentTransactionInfo.UpdateDateTimeSecond,
                        _paymentTransactionInfo._updateDateTimeKind
                    );
            }
        }

        /// <summary>
        /// Reads reference and description live from the owner.
        /// </summary>
        private class ActualRemitInfo : IRemitInfo
        {
            private readonly PaymentTransactionInfo _paymentTransactionInfo;

            public string Reference => _paymentTransactionInfo.RemitReference;

            public string Description => _paymentTransactionInfo.RemitDescription;

            public ActualRemitInfo(PaymentTransactionInfo paymentTransactionInfo)
            {
                _paymentTransactionInfo = paymentTransactionInfo;
            }
        }

        private class ActualAccountContactInfo : IAccountContactInfo
        {
            private readonly PaymentTransactionInfo _paymentTransactionInfo;

            public string Id => _paymentTransactionInfo.DebtorAccountId;

            public string Name => _paymentTransactionInfo.DebtorAccountName;

            public string EmailAddress => _paymentTransactionInfo.DebtorAccountContactEmail;

            public string CustomerId => _paymentTransactionInfo.DebtorAccountContactId;

            public ActualAccountContactInfo(PaymentTransactionInfo paymentTransactionInfo)
            {
                _paymentTransactionInfo = paymentTransactionInfo;
            }
        }

        private class ActualAmountInfo : IAmountInfo
        {
            private readonly PaymentTransactionInfo _paymentTransactionInfo;

            public int? Amount
            {
                get
                {
                    // Returns null whenever the flag is false, whatever InstructedAmount holds.
                    // For example, a flag of false with InstructedAmount 500 reads as no amount.
                    if (_paymentTransactionInfo.HasInstructedAmount) {
                        return _paymentTransactionInfo.InstructedAmount;
                    } else {
                        return default(int?);
                    }
                }
            }

            /// <summary>
            /// The currency is returned whether or not an amount is flagged as present.
            /// </summary>
            public string Currency => _paymentTransactionInfo.InstructedAmountCurrency;

            public ActualAmountInfo(PaymentTransactionInfo paymentTransactionInfo)
            {
                _paymentTransactionInfo = paymentTransactionInfo;
            }
        }
    }
}
