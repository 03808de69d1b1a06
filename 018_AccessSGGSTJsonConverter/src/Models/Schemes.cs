/*
 * Models the schemes section as three checkboxes, each beside a decimal claim amount, plus a
 * whole-number TotValueScheme. Flags and the total go through ToStringJsonConverter, while the
 * decimal amounts carry no converter and use Newtonsoft.Json's default decimal handling. Nothing
 * links a flag to its amount.
 */
using System;
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("EC9036BA-E952-4185-9513-5135453E79D3"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ISchemes
    {
        [DispId(262145)]
        bool BadDebtChk { get; set; }

        [DispId(262146)]
        decimal BadDebtReliefClaimAmt { get; set; }

        [DispId(327681)]
        bool PreRegistrationChk { get; set; }

        [DispId(327682)]
        decimal PreRegistrationClaimAmt { get; set; }

        [DispId(327683)]
        int TotValueScheme { get; set; }

        [DispId(393217)]
        decimal TouristRefundAmt { get; set; }

        [DispId(393218)]
        bool TouristRefundChk { get; set; }
    }

    [ComVisible(true)]
    [Guid("A9F60079-1EB4-4046-8CF0-222DDAE5AFBD"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Schemes")]
    public class Schemes : ISchemes
    {
        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool BadDebtChk { get; set; } = false;

        /// <summary>
        /// The value is turned into a string with the current culture before matching, so 1234.50
        /// passes, 12.505 fails on the third decimal and -1 fails on the minus; under a culture
        /// with a comma separator every fractional amount fails. The Range, compared as double,
        /// also rejects negatives.
        /// </summary>
        [RegularExpression(@"^\d+(\.\d{1,2})?$", ErrorMessage = "Only numbers with 2 decimal place allowed")]
        [Range(0.00, 99999999999999.99, ErrorMessage = "Max 14 digit and 2 decimal place allowed")]
        public decimal BadDebtReliefClaimAmt { get; set; } = 0;

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool PreRegistrationChk { get; set; } = false;

        [RegularExpression(@"^\d+(\.\d{1,2})?$", ErrorMessage = "Only numbers with 2 decimal place allowed")]
        [Range(0.00, 99999999999999.99, ErrorMessage = "Max 14 digit and 2 decimal place allowed")]
        public decimal PreRegistrationClaimAmt { get; set; } = 0;

        /// <summary>
        /// Every int lies inside this Range, so only the digits-only pattern can fail, on a
        /// negative total.
        /// </summary>
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999d, 99999999999999d, ErrorMessage = "Max 14 digit allowed")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public int TotValueScheme { get; set; } = 0;

        /// <summary>
        /// Here the Range admits negatives, but the pattern has no minus sign, so -3.20 still
        /// fails.
        /// </summary>
        [RegularExpression(@"^\d+(\.\d{1,2})?$", ErrorMessage = "Only numbers with 2 decimal place allowed")]
        [Range(-99999999999999.99, 99999999999999.99, ErrorMessage = "Max 14 digit and 2 decimal place allowed")]
        public decimal TouristRefundAmt { get; set; } = 0;

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool TouristRefundChk { get; set; } = false;
    }
}
