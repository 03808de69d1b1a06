/*
 * Holds two flags and two whole-number amounts, each serialized as an upper-case string by
 * ToStringJsonConverter, and JsonProperty pins the JSON keys that the camelCase resolver would
 * otherwise rewrite.
 */
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [ComVisible(true)]
    [Guid("12177B83-B9E0-4F6F-97ED-BE73DB939258")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.ElectronicMktplaceOprRedlvr")]
    public class ElectronicMktplaceOprRedlvr : IElectronicMktplaceOprRedlvr
    {
        /// <summary>
        /// The range from false to true admits both bool values, so this check never fails.
        /// </summary>
        [JsonProperty("OVRRSChk")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        [System.ComponentModel.DataAnnotations.Range(typeof(bool), "false", "true", ErrorMessage = "Please provide boolean value.")]
        public bool OVRRSChk { get; set; }

        /// <summary>
        /// Any int lies inside ±99999999999999, so the digit-only pattern is the check that rejects
        /// values: -5 becomes "-5" and fails, while 1500 passes. With no JsonProperty, the resolver
        /// writes the key as totRemServAmt.
        /// </summary>
        [JsonConverter(typeof(ToStringJsonConverter))]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[0-9]+$", ErrorMessage = "Only number allowed")]
        [System.ComponentModel.DataAnnotations.Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        public int TotRemServAmt { get; set; }

        [JsonProperty("RedlvrMktOprLVGChk")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        [System.ComponentModel.DataAnnotations.Range(typeof(bool), "false", "true", ErrorMessage = "Please provide boolean value.")]
        public bool RedlvrMktOprLVGChk { get; set; }

        /// <summary>
        /// The key is pinned with a lower-case first letter, which is what the camelCase resolver
        /// would produce anyway.
        /// </summary>
        [JsonProperty("totRedlvrMktOprLVGAmt")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[0-9]+$", ErrorMessage = "Only number allowed")]
        [System.ComponentModel.DataAnnotations.Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        public int TotRedlvrMktOprLVGAmt { get; set; }
    }
}
