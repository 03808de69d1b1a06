/*
 * Data contracts for the LaporanC01 input payloads: business and address details, the item list
 * with opening quantity and value, optional exemption data, source transactions and the tax code
 * mapping. Several classes expose computed private members under fixed wire names, so the
 * serialized shape differs from the public properties. Payload wrappers initialise their
 * collections, and the mapping payload starts with one empty TaxCodesMapping.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace BRIRITOR.Reports.MY.DataModels.LaporanC01
{
    [DataContract]
    public class BusinessTaxPayload
    {
        [DataMember(Name = "businessInfo")]
        public BusinessInfo BusinessInfo { get; set; } = new BusinessInfo();
    }

    [DataContract]
    public class BusinessInfo
    {
        [DataMember(Name = "NameOrPersonSurname")]
        public string BusinessName { get; set; }

        /// <summary>
        /// Publishes Address under "Addresses" as a list holding that one address, or an empty list
        /// when Address is null; a new list is built on every read.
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
        /// Not a data member itself, so it reaches the wire only through Addresses.
        /// </summary>
        public AddressInfo Address { get; set; } = new AddressInfo();
    }

    [DataContract]
    public class AddressInfo
    {
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Line2 { get; set; }
    }

    [DataContract]
    public class ItemInfoPayload
    {
        [DataMember(Name = "itemInfo")]
        public List<ItemEntry> ItemList { get; set; } = new List<ItemEntry>();
    }

    [DataContract]
    public class ItemEntry
    {
        [DataMember]
        public string ItemCode { get; set; }

        [DataMember]
        public string ItemDesc { get; set; }

        [DataMember]
        public decimal OpenQuantity { get; set; }

        [DataMember]
        public decimal OpenValue { get; set; }
    }

    [DataContract]
    public class OptionalDataPayload
    {
        [DataMember(Name = "optionalData")]
        public OptionalData OptionalData { get; set; } = new OptionalData();
    }

    [DataContract]
    public class OptionalData
    {

        [DataMember]
        public string ExemptDetail { get; set; }

        [DataMember]
        public string ExemptCertificateNo { get; set; }

        [DataMember]
        public string ExemptCertificateDate { get; set; }
    }

    [DataContract]
    public class SourceEntriesPayload
    {
        [DataMember(Name = "sourceEntries")]
        public List<SourceEntry> SourceEntries { get; set; } = new List<SourceEntry>();
    }

    [DataContract]
    public class SourceEntry
    {
        [DataMember(Name = "TransactionID")]
        public string TransactionId { get; set; }

        [DataMember]
        public string TransactionLabel { get; set; }

        /// <summary>
        /// Emits TransactionDate as yyyy-MM-dd text under "TransactionTaxDate"; the setter discards
        /// incoming values, so reading this field in leaves TransactionDate unchanged.
        /// </summary>
        [DataMember(Name = "TransactionTaxDate")]
        private string _transactionDate
        {
            get
            {
                return TransactionDate.ToString("yyyy-MM-dd");
            }
            set
            {

            }
        }
        public DateTime TransactionDate { get; set; }

        /// <summary>
        /// Wraps AccountName in an AccountInfo under "Account"; incoming values are ignored, and
        /// AccountName, which has no DataMember, is only ever written out this way.
        /// </summary>
        [DataMember(Name = "Account")]
        private AccountInfo _account
        {
            get
            {
                return new AccountInfo
                {
                    AccountName = AccountName
                };
            }
            set
            {
                // do nothing
            }
        }

        [DataMember]
        public string TransactionType { get; set; }

        [DataMember]
        public decimal TaxAmount { get; set; }

        [DataMember]
        public decimal NetAmount { get; set; }

        [DataMember]
        public string CustomsDeclarationNumber { get; set; }

        [DataMember]
        public string SalesTaxExemption { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public string TaxCode { get; set; }

        [DataMember]
        public decimal TaxPercent { get; set; }

        public string AccountName { get; set; }
    }

    [DataContract]
    public class AccountInfo
    {
        [DataMember]
        public string AccountName { get; set; }
    }

    [DataContract]
    public class TaxCodesMappingPayload
    {
        /// <summary>
        /// Starts with a single empty TaxCodesMapping so a payload built in code already has one
        /// element; a serializer that skips constructors, such as DataContractSerializer, does not
        /// run this initializer.
        /// </summary>
        [DataMember(Name = "taxCodesMapping")]
        public List<TaxCodesMapping> TaxCodesMapping { get; set; } = new List<TaxCodesMapping>()
        {
            new TaxCodesMapping
            {

            }
        };
    }

    [DataContract]
    public class TaxCodesMapping
    {
        [DataMember]
        public string C1LocalPurchase { get; set; }

        [DataMember]
        public string C1ImportPurchase { get; set; }

        [DataMember]
        public string C1Manufacture { get; set; }

        [DataMember]
        public string C1OtherPurpose { get; set; }
    }
}
