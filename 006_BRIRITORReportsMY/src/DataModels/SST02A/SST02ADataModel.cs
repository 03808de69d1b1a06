/*
 * Data contracts for SST02A input: business details with address and registration numbers, source
 * transactions and a one-field tax code mapping. BusinessInfo does not serialize its address or
 * registration numbers directly; computed private members repack them into an "Addresses" list and
 * a typed "RegistrationIdentifiers" list. SourceEntry keeps a yyyy-MM-dd TransactionTaxDate in
 * step with TransactionDate through the date setter.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;


namespace BRIRITOR.Reports.MY.DataModels.SST02A
{
    [DataContract]
    public class BusinessInfo
    {
        [DataMember(Name = "NameOrPersonSurname")]
        public string BusinessName { get; set; }
        public AddressInfo Address { get; set; } = new AddressInfo();

        /// <summary>
        /// These three numbers are not data members; they reach the wire only as entries of
        /// RegistrationIdentifiers.
        /// </summary>
        public string RegistrationNumSST02A { get; set; }
        public string RegistrationNumNRIC { get; set; }
        public string RegistrationNumBRN { get; set; }


        /// <summary>
        /// One-element list holding Address, or empty when Address is null, rebuilt on each read.
        /// </summary>
        [DataMember(Name = "Addresses")]
        private List<AddressInfo> _addresses
        {
            get
            {

                List<AddressInfo> addresses = new List<AddressInfo>();

                // add the primary address if it is populated:
                if (this.Address != null) { addresses.Add(Address); }

                return addresses;
            }
        }


        /// <summary>
        /// Built fresh on each read in a fixed order, SST-02A, NRIC, BRN, skipping only null
        /// numbers; an empty string is still added with its type label.
        /// </summary>
        [DataMember(Name = "RegistrationIdentifiers")]
        private List<RegistrationIdentifier> _registrationIdentifiers
        {
            get
            {
                // merge registration numbers into list




                List<RegistrationIdentifier> registrations = new List<RegistrationIdentifier>();

                // if SST-02A number is present, add to collection
                if (this.RegistrationNumSST02A != null)
                {
                    registrations.Add(new RegistrationIdentifier()
                    {
                        Identifier = this.RegistrationNumSST02A,
                        Type = "SST-02A number",
                    });
                }

                // if NRIC is present, add to collection
                if (this.RegistrationNumNRIC != null)
                {
                    registrations.Add(new RegistrationIdentifier()
                    {
                        Identifier = this.RegistrationNumNRIC,
                        Type = "NRIC",
                    });
                }

                // if BRN is present, add to collection
                if (this.RegistrationNumBRN != null)
                {
                    registrations.Add(new RegistrationIdentifier()
                    {
                        Identifier = this.RegistrationNumBRN,
                        Type = "BRN",
                    });
                }

                return registrations;
            }
        }

    }

    [DataContract]
    public class RegistrationIdentifier
    {
        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string Type { get; set; } // SST-02A number, NRIC, BRN

    }


    [DataContract]
    public class AddressInfo
    {
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Line2 { get; set; }

        [DataMember]
        public string Zip { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Fax { get; set; }

        [DataMember]
        public string Email { get; set; }
    }


    [DataContract]
    public class SourceEntry
    {
        #region field -> '_transactionDate'
        /// <summary>
        /// Starts at DateTime.MinValue, so assigning MinValue to TransactionDate is treated as no
        /// change and leaves TransactionTaxDate null.
        /// </summary>
        private DateTime _transactionDate = DateTime.MinValue;
        #endregion

        [DataMember]
        public string TransactionLabel { get; set; }

        /// <summary>
        /// Private setter: in code it changes only through TransactionDate; a serializer that fills
        /// it directly does not update TransactionDate.
        /// </summary>
        [DataMember]
        public string TransactionTaxDate { get; private set; }

        public DateTime TransactionDate
        {
            get
            {
                return this._transactionDate;
            }
            set
            {
                // The text is refreshed only when the date really changes, e.g. setting the same
                // date twice formats it once.
                if (value != this._transactionDate)
                {
                    this._transactionDate = value;
                    DateTime validDate = this._transactionDate;
                    this.TransactionTaxDate = validDate.ToString("yyyy-MM-dd");
                }
            }
        }

        [DataMember]
        public string TransactionType { get; set; }

        [DataMember]
        public decimal TaxAmount { get; set; }

        [DataMember]
        public decimal NetAmount { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public string TaxCode { get; set; }

        [DataMember]
        public decimal TaxPercent { get; set; }

    }

    [DataContract]
    public class TaxCodesMapping
    {
        [DataMember]
        public string ValImportedService { get; set; }

    }


}
