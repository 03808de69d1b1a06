/*
 * Carries a business name and registration numbers. Only the three [DataMember] properties take
 * part in data-contract serialization; the RegistrationNum properties are skipped.
 */
using System.Runtime.Serialization;

namespace BRIRITOR.Reports.MY.DataModels.SST02
{
    [DataContract]
    public class BusinessInfo
    {
        [DataMember]
        public string BusinessName { get; set; }

        [DataMember]
        public string SalesTaxRegNo { get; set; }

        [DataMember]
        public string ServiceTaxRegNo { get; set; }

        public string RegistrationNumSST02 { get; set; }

        public string RegistrationNumNRIC { get; set; }

        public string RegistrationNumBRN { get; set; }
    }
}
