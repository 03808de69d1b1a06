/*
 * Holds the LaporanC01 report inputs: business, optional and address data, item and source entry
 * lists, a tax code mapping and the period bounds. Every reference property starts as an empty
 * instance or list.
 */
using System;
using System.Collections.Generic;
using BRIRITOR.Reports.MY.DataModels.LaporanC01;

namespace BRIRITOR.Reports.MY.DataModels
{
    public class LaporanC01DataModel
    {
        public BusinessInfo BusinessInfo { get; set; } = new BusinessInfo();

        public OptionalData OptionalData { get; set; } = new OptionalData();

        public AddressInfo AddressInfo { get; set; } = new AddressInfo();

        public List<ItemEntry> ItemList { get; set; } = new List<ItemEntry>();

        public List<SourceEntry> SourceEntries { get; set; } = new List<SourceEntry>();

        public TaxCodesMapping TaxCodesMapping { get; set; } = new TaxCodesMapping();

        /// <summary>
        /// When unset, both period dates stay DateTime.MinValue, and nothing here checks that the
        /// start comes before the end.
        /// </summary>
        public DateTime PeriodStartDate { get; set; }

        public DateTime PeriodEndDate { get; set; }
    }
}
