using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("C51D1E0B-178B-4209-B909-54768940403E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IFilingInfo
    {
        [DispId(524289)]
        string DtPeriodEnd { get; set; }


        [DispId(524290)]
        string DtPeriodStart { get; set; }


        [DispId(524320)]
        string FormType { get; set; }


        [DispId(524321)]
        string TaxRefNo { get; set; }

    }

#if GST_SECOND_MODEL_COPY // not built: FilingInfo.cs holds the copy of this class that is built (see the README)
    /// <summary>
    /// No validation attributes here, so period dates, form type and tax reference are passed
    /// through unchecked.
    /// </summary>
    [ComVisible(true)]
    [Guid("A81F71D9-8CCD-4A61-9B5A-73292055BA5C"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.FilingInfo")]
    public class FilingInfo : IFilingInfo
    {
        /// <summary>
        /// Dates are kept as strings, so their format is whatever the caller supplies.
        /// </summary>
        [JsonProperty("DtPeriodEnd")]
        public string DtPeriodEnd { get; set; }

        [JsonProperty("DtPeriodStart")]
        public string DtPeriodStart { get; set; }

        [JsonProperty("FormType")]
        public string FormType { get; set; }

        [JsonProperty("TaxRefNo")]
        public string TaxRefNo { get; set; }
    }
#endif
}
