/*
 * Describes one ledger transaction as an ID, a type and a list of lines, each with tariff and tax
 * codes, a tax percent and local amounts. Every member is data-contract serialized, and EntryLines
 * starts empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIRITOR.Reports.MY.DataModels.SST02
{
    [DataContract]
    public class LedgerEntry
    {
        [DataMember]
        public string TransactionID { get; set; }

        [DataMember]
        public string TransactionType { get; set; }

        [DataMember]
        public List<Line> EntryLines { get; set; } = new List<Line>();

        [DataContract]
        public class Line
        {
            [DataMember]
            public string TariffDesc { get; set; }

            [DataMember]
            public string TariffCode { get; set; }

            [DataMember]
            public string TaxCode { get; set; }

            /// <summary>
            /// TaxPercent is a plain decimal, and nothing here ties it to AmountLocal or
            /// TaxAmountLocal.
            /// </summary>
            [DataMember]
            public decimal TaxPercent { get; set; }

            [DataMember]
            public decimal AmountLocal { get; set; }

            [DataMember]
            public decimal TaxAmountLocal { get; set; }
        }
    }
  
}
