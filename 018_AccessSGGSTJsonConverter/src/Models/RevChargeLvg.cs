/*
 * Models the RevChargeLvg section as a checkbox and a whole-number amount, exposed to COM only
 * through IRevChargeLvg.
 */
using System;
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("9530A774-F799-48E8-B4F1-88F0667137E0"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IRevChargeLvg
    {
        [DispId(131079)]
        bool RclvgChk { get; set; }

        [DispId(196609)]
        int TotImpServLvgAmt { get; set; }
    }

    [ComVisible(true)]
    [Guid("1A0A8C9F-C879-40AC-A2FE-B2527084FA38"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.RevChargeLVG")]
    public class RevChargeLvg : IRevChargeLvg
    {
        /// <summary>
        /// Output JSON uses "RCLVGChk" and "totImpServLVGAmt", not the property names, so changing
        /// these strings changes the file format.
        /// </summary>
        [JsonProperty("RCLVGChk")]
        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool RclvgChk { get; set; } = false;

        [JsonProperty("totImpServLVGAmt")]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotImpServLvgAmt { get; set; } = 0;
    }
}
