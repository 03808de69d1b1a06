/*
 * Data contracts for SST02 input: a source transaction carrying its source type and a list of
 * lines with tariff, quantity, tax code, rate and local-currency amounts, plus a tax code mapping
 * holding one string property per report field.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;
using BRIRITOR.Reports.MY.DataModels.SST02A;

namespace BRIRITOR.Reports.MY.DataModels.SST02
{
    [DataContract]
    public class SourceEntry
    {

        /// <summary>
        /// Named TransactionID with this casing, whereas the LaporanC01 SourceEntry maps a
        /// TransactionId property onto that wire name.
        /// </summary>
        [DataMember]
        public string TransactionID { get; set; }

        [DataMember]
        public string SourceType { get; set; }

        /// <summary>
        /// Initialised so entries built in code start with an empty line list; a serializer that
        /// skips constructors, such as DataContractSerializer, does not run this initializer, so a
        /// payload without EntryLines can leave it null.
        /// </summary>
        [DataMember]
        public List<Line> EntryLines { get; set; } = new List<Line>();

        /// <summary>
        /// Nested contract for one line of a source entry, referred to as SourceEntry.Line in code.
        /// </summary>
        [DataContract]
        public class Line
        {

            [DataMember]
            public string TariffDesc { get; set; }

            [DataMember]
            public string TariffCode { get; set; }

            [DataMember]
            public decimal LineQty { get; set; }

            [DataMember]
            public string TaxCode { get; set; }

            [DataMember]
            public decimal TaxPercent { get; set; }

            [DataMember]
            public decimal AmountLocal { get; set; }

            [DataMember]
            public decimal TaxAmountLocal { get; set; }

        }

    }

    /// <summary>
    /// Each property holds the tax codes for one SST02 field as a single string; all use default
    /// wire names, so renaming a property changes the payload key it expects.
    /// </summary>
    [DataContract]
    public class TaxCodesMapping
    {
        [DataMember]
        public string ValGoodsWork { get; set; }

        [DataMember]
        public string ValGoodsServOwnUse { get; set; }

        [DataMember]
        public string ValServ { get; set; }

        [DataMember]
        public string TaxGoods05 { get; set; }

        [DataMember]
        public string TaxGoods10 { get; set; }

        [DataMember]
        public string TaxServ06 { get; set; }

        [DataMember]
        public string TaxServ08 { get; set; }

        [DataMember]
        public string TaxBadDebt { get; set; }

        [DataMember]
        public string AmtCreditContra { get; set; }

        [DataMember]
        public string PerLiter { get; set; }

        [DataMember]
        public string PerKg { get; set; }

        [DataMember]
        public string AdVolerum { get; set; }

        [DataMember]
        public string ExpSpcDesign { get; set; }

        [DataMember]
        public string ScheduleA { get; set; }

        [DataMember]
        public string ScheduleB { get; set; }

        [DataMember]
        public string ScheduleC1 { get; set; }

        [DataMember]
        public string ScheduleC2 { get; set; }

        [DataMember]
        public string ScheduleC3 { get; set; }

        [DataMember]
        public string Exempt1And2 { get; set; }

        [DataMember]
        public string Exempt3And4 { get; set; }

        [DataMember]
        public string Exempt5 { get; set; }

        [DataMember]
        public string SalesTaxDeduct { get; set; }

        [DataMember]
        public string ServiceTaxDeduct { get; set; }

        [DataMember]
        public string AdjSalesTaxDeduct { get; set; }

        [DataMember]
        public string ExemptService { get; set; }

        [DataMember]
        public string ExemptProvision { get; set; }

        [DataMember]
        public string ExemptGroup { get; set; }

        [DataMember]
        public string ExemptOther { get; set; }

        [DataMember]
        public string NonTaxSrvc { get; set; }

        [DataMember]
        public string SalesExempt { get; set; }
    }
}
