using System;
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("D5E07600-2086-4601-A259-512AF40483BE"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IElectronicMktplaceOprRedlvr
    {
        [DispId(1048585)]
        bool OVRRSChk { get; set; }

        [DispId(1048586)]
        bool RedlvrMktOprLVGChk { get; set; }

        [DispId(1048587)]
        int TotRedlvrMktOprLVGAmt { get; set; }

        [DispId(851969)]
        int TotRemServAmt { get; set; }
    }

#if GST_SECOND_MODEL_COPY // not built: ElectronicMktplaceOprRedlvr.cs holds the copy of this class that is built (see the README)
    /// <summary>
    /// Serialised as the EMO/redeliverer section of the return.
    /// </summary>
    [ComVisible(true)]
    [Guid("D6696F94-0383-47B8-A0B7-F015633CE223"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.ElectronicMktplaceOprRedlvr")]
    public class ElectronicMktplaceOprRedlvr : IElectronicMktplaceOprRedlvr
    {
        [JsonProperty("OVRRSChk")]
        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool OVRRSChk { get; set; } = false;

        [JsonProperty("RedlvrMktOprLVGChk")]
        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool RedlvrMktOprLVGChk { get; set; } = false;

        [JsonProperty("TotRedlvrMktOprLVGAmt")]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(typeof(decimal), "-9999999999999", "9999999999999", ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotRedlvrMktOprLVGAmt { get; set; } = 0;

        [JsonProperty("TotRemServAmt")]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(typeof(decimal), "-9999999999999", "9999999999999", ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotRemServAmt { get; set; } = 0;
    }
#endif
}
