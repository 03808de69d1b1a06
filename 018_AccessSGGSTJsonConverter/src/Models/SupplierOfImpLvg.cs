/*
 * Models the SupplierOfImpLvg section as a checkbox and a whole-number amount, exposed to COM
 * through ISupplierOfImpLvg and written under the JSON keys named in JsonProperty.
 */
using System;
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("1B04E253-822E-43D7-A45D-B20596AE565C"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ISupplierOfImpLvg
    {
        [DispId(393219)]
        bool OwnImpLvgChk { get; set; }

        /// <summary>
        /// DispIds only need to be unique within one interface, so 524289 also appearing in
        /// IFilingInfo causes no clash.
        /// </summary>
        [DispId(524289)]
        int TotOwnImpLVGAmt { get; set; }
    }

    [ComVisible(true)]
    [Guid("544EDCE4-EE6F-4A45-806F-BC3CCECB5630"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.SupplierOfImpLVG")]
    public class SupplierOfImpLvg : ISupplierOfImpLvg
    {
        [JsonProperty("OwnImpLVGChk")]
        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool OwnImpLvgChk { get; set; } = false;

        /// <summary>
        /// Only non-negative values pass: the digits-only pattern rejects a minus sign, and every
        /// int lies inside the Range.
        /// </summary>
        [JsonProperty("totOwnImpLVGAmt")]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotOwnImpLVGAmt { get; set; } = 0;
    }
}
