/*
 * Defines the COM-exposed reasons section of the return as three groups of checkboxes with
 * free-text companions. A COM client fills a Reasons object through IReasons, and the
 * DataAnnotations attributes on the class give each value its rules. None of the properties has a
 * JsonProperty attribute, so their JSON names come from the serializer's naming, which is the
 * property name unless its settings change it. Every default is false or an empty string, so a new
 * object serialises without nulls.
 */
using System;
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("4172EBCF-3264-4D64-9C46-36D26F769235"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IReasons
    {
        [DispId(851973)]
        bool Grp1BadDebtRecoveryChk { get; set; }

        [DispId(851974)]
        bool Grp1OtherReasonChk { get; set; }

        [DispId(851975)]
        string Grp1OtherReasons { get; set; }

        [DispId(851976)]
        bool Grp1PriorToRegChk { get; set; }

        [DispId(458753)]
        bool Grp2AppvBadDebtReliefChk { get; set; }

        [DispId(65537)]
        bool Grp2CreditNotesChk { get; set; }

        [DispId(131073)]
        string Grp2OtherReasons { get; set; }

        [DispId(131074)]
        bool Grp2OtherReasonsChk { get; set; }

        [DispId(131075)]
        bool Grp2TouristRefundChk { get; set; }

        [DispId(131076)]
        bool Grp3CreditNotesChk { get; set; }

        [DispId(131077)]
        string Grp3OtherReasons { get; set; }

        [DispId(131078)]
        bool Grp3OtherReasonsChk { get; set; }
    }

    [ComVisible(true)]
    [Guid("B9E9820E-CC59-4FDB-BF6E-4D9803B1FD84"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Reasons")]
    public class Reasons : IReasons
    {
        /// <summary>
        /// Both bool values fall inside false..true, so this Range cannot fail for a bool; the flag
        /// is written through ToStringJsonConverter like the other checkboxes here.
        /// </summary>
        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp1BadDebtRecoveryChk { get; set; } = false;

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp1OtherReasonChk { get; set; } = false;

        /// <summary>
        /// Letters, digits, whitespace and the listed punctuation pass, so "Refund, 3/4 units"
        /// matches but "a;b" fails on the semicolon. The default empty string passes, since
        /// RegularExpression and StringLength both accept empty; at most 200 characters. Nothing
        /// ties this text to Grp1OtherReasonChk, so text and flag are checked separately.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9'@#()\-,./&+_%$\s]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(200, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string Grp1OtherReasons { get; set; } = "";

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp1PriorToRegChk { get; set; } = false;

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp2AppvBadDebtReliefChk { get; set; } = false;

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp2CreditNotesChk { get; set; } = false;

        /// <summary>
        /// Same character set and 200-character limit as Grp1OtherReasons, checked independently of
        /// Grp2OtherReasonsChk.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9'@#()\-,./&+_%$\s]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(200, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string Grp2OtherReasons { get; set; } = "";

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp2OtherReasonsChk { get; set; } = false;

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp2TouristRefundChk { get; set; } = false;

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp3CreditNotesChk { get; set; } = false;

        /// <summary>
        /// Same rules again, with no link to Grp3OtherReasonsChk.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9'@#()\-,./&+_%$\s]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(200, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string Grp3OtherReasons { get; set; } = "";

        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool Grp3OtherReasonsChk { get; set; } = false;
    }
}
