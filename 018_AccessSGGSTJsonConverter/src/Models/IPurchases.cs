using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("FD28753F-8E37-4343-AD4D-DCE0D1AE3AEC"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IPurchases
    {
        [DispId(851972)]
        int TotTaxPurchase { get; set; }
    }

#if GST_SECOND_MODEL_COPY // not built: Purchases.cs holds the copy of this class that is built (see the README)
    [ComVisible(true)]
    [Guid("379c3b66-57ef-4e3d-9c0b-ca7731811e45"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Purchases")]
    public class Purchases : IPurchases
    {
        [JsonProperty("TotTaxPurchase")]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(typeof(decimal), "-9999999999999", "9999999999999", ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotTaxPurchase { get; set; } = 0;
    }
#endif
}
