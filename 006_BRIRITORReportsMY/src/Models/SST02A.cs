/*
 * Holds the flat field values of the SST02A form that ReportGeneratorSST02A writes into its PDF
 * template. The values run from business and contact details, through imported service amounts,
 * the penalty and the totals, to declarant details and dates.
 */
using System;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.Global;

namespace BRIRITOR.Reports.MY.Models
{
    public class SST02A
    {
        public string BusinessName { get; set; }
        public string BusinessRegistrationNo { get; set; }
        public string BusinessRegistrationSST02ANo { get; set; }
        public string BusinessOwnerIdentityNo { get; set; }
        public string Address { get; set; }
        public string Line2 { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// The PDF step writes StateDesc into the state field and does not write State.
        /// </summary>
        public string State { get; set; }
        public string StateDesc { get; set; }
        public decimal ImportedServicesValueOfTaxable { get; set; }
        public decimal ImportedServicesValuePayable { get; set; }
        public decimal TotalValueOfPayable { get; set; }
        public decimal TotalTaxPayable { get; set; }
        public string IcDeclarant { get; set; }
        public string NameDeclarant { get; set; }
        public string TitleDeclarant { get; set; }
        public string TelDeclarant { get; set; }
        /// <summary>
        /// Each tick flag sets its checkbox only when it is true, and TickOthers also decides
        /// whether Others is written.
        /// </summary>
        public bool TickAdmend { get; set; }
        public bool TickImportedServ { get; set; }
        public bool TickOthers { get; set; }
        public string Others { get; set; }
        public decimal PenaltyAmount { get; set; }
        public decimal PenaltyRate { get; set; }
        public DateTime PeriodStartDate { get; set; }
        public DateTime PeriodEndDate { get; set; }
        public DateTime  DeclarationDate { get; set; }
    }
}
