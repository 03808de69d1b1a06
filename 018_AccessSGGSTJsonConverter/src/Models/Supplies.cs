/*
 * Models the supplies section as three whole-number totals, exposed to COM through ISupplies. With
 * no JsonProperty, each JSON name comes from the serializer's naming, which is the property name
 * unless its settings change it.
 */
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("9566A50B-5C3F-4DD9-9BEA-E8E8AA242C48"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ISupplies
    {
        [DispId(524290)]
        int TotExemptSupply { get; set; }

        [DispId(524291)]
        int TotStdSupply { get; set; }

        [DispId(589825)]
        int TotZeroSupply { get; set; }
    }

    [ComVisible(true)]
    [Guid("55C712CE-2518-4556-B2B4-4A5A301EE05B"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Supplies")]
    public class Supplies : ISupplies
    {
        /// <summary>
        /// Each total is turned into a string and must be digits only, so 0 and 250000 pass and -1
        /// fails; every int lies inside the Range, so it never fails. The three totals are checked
        /// separately, with no sum or cross check.
        /// </summary>
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotExemptSupply { get; set; } = 0;

        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotStdSupply { get; set; } = 0;

        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotZeroSupply { get; set; } = 0;
    }
}
