/*
 * Gathers the SST02 inputs: business info, ledger and source entries, a tax code mapping, and
 * dates for the period, payment due and declaration. References start empty, and unset dates stay
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using BRIRITOR.Reports.MY.DataModels.SST02;

namespace BRIRITOR.Reports.MY.DataModels
{
    public class SST02DataModel
    {
        public BusinessInfo BusinessInfo { get; set; } = new BusinessInfo();

        public List<LedgerEntry> LedgerEntries { get; set; } = new List<LedgerEntry>();

        public List<SourceEntry> SourceEntries { get; set; } = new List<SourceEntry>();

        public TaxCodesMapping TaxCodesMapping { get; set; } = new TaxCodesMapping();

        public DateTime PeriodStartDate { get; set; }

        public DateTime PeriodEndDate { get; set; }

        public DateTime PaymentDueDate { get; set; }

        public DateTime DeclarationDate { get; set; }
    }
}
