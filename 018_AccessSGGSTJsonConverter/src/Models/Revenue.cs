/*
 * Models the revenue section as one whole-number amount, exposed to COM through IRevenue.
 */
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("A1D26D35-62A2-495C-8F59-E521D15D2FE9"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IRevenue
    {
        [DispId(196610)]
        int RevenueAmt { get; set; }
    }

    [ComVisible(true)]
    [Guid("5CF558CF-5677-4E83-91A2-288864EB1B68"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Revenue")]
    public class Revenue : IRevenue
    {
        /// <summary>
        /// The JSON key is "revenue" whatever the property is called. Digits only: 0 passes and any
        /// negative fails; every int lies inside the Range, so it cannot fail.
        /// </summary>
        [JsonProperty("revenue")]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int RevenueAmt { get; set; } = 0;
    }
}
