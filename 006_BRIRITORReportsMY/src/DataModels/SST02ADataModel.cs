/*
 * Gathers the SST02A inputs: business info, source entries, a tax code mapping, the taxable period
 * and the declaration date. References start empty, and unset dates stay DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using BRIRITOR.Reports.MY.DataModels.SST02A;

namespace BRIRITOR.Reports.MY.DataModels
{
    public class SST02ADataModel
    {
        public BusinessInfo BusinessInfo { get; set; } = new BusinessInfo();

        public List<SourceEntry> SourceEntries { get; set; } = new List<SourceEntry>();

        public TaxCodesMapping TaxCodesMapping { get; set; } = new TaxCodesMapping();

        public DateTime PeriodStartDate { get; set; }

        public DateTime PeriodEndDate { get; set; }

        public DateTime DeclarationDate { get; set; }
        
    }

}
