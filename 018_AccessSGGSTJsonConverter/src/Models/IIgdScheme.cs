using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("C0FE5D56-C67B-4813-B4CD-E718B7067E7E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IIgdScheme
    {
        [DispId(851970)]
        decimal DefImpPayableAmt { get; set; }

        [DispId(851971)]
        int DefTotalGoodsImp { get; set; }
    }

#if GST_SECOND_MODEL_COPY // not built: IgdScheme.cs holds the copy of this class that is built (see the README)
    [ComVisible(true)]
    [Guid("00000000-0000-0000-0000-000000000013"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.IgdScheme")]
    public class IgdScheme : IIgdScheme
    {
        [JsonProperty("DefImpPayableAmt")]
        [RegularExpression(@"^\d+(\.\d{1,2})?$", ErrorMessage = "Only number allowed")]
        [Range(typeof(decimal), "-9999999999999.99", "9999999999999.99", ErrorMessage = "Max 14 digit and 2 decimal place allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public decimal DefImpPayableAmt { get; set; } = 0;

        [JsonProperty("DefTotalGoodsImp")]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(typeof(decimal), "-9999999999999", "9999999999999", ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int DefTotalGoodsImp { get; set; } = 0;
    }
#endif
}
