using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using Access.SG.GST.JsonConverter.Util;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("6C004543-24E5-447C-81BA-6A9076D79632"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IDeclaration
    {
        [DispId(1048577)]
        string ContactEmail { get; set; }

        [DispId(1048578)]
        string ContactNumber { get; set; }

        [DispId(1048579)]
        string ContactPerson { get; set; }

        [DispId(1048580)]
        string DeclarantDesgtn { get; set; }

        [DispId(1048581)]
        bool DeclareIncRtnFalseInfoChk { get; set; }

        [DispId(1048582)]
        bool DeclareTrueCompleteChk { get; set; }
    }

#if GST_SECOND_MODEL_COPY // not built: Declaration.cs holds the copy of this class that is built (see the README)
    /// <summary>
    /// ClassInterfaceType.None exposes only IDeclaration to COM, so a new public property must also
    /// be added to the interface to be visible there.
    /// </summary>
    [ComVisible(true)]
    [Guid("B266E828-6C62-4DFD-A817-F31529E6D55A"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Declaration")]
    public class Declaration : IDeclaration
    {
        /// <summary>
        /// Fields start as empty strings rather than null so serialising an untouched object writes
        /// "" instead of null.
        /// </summary>
        private string contactEmail = "";

        /// <summary>
        /// The pattern needs at least one character, but RegularExpression passes null and empty
        /// values, so an empty email is not flagged here.
        /// </summary>
        [JsonProperty("ContactEmail")]
        [RegularExpression(@"^[a-zA-Z0-9!#$%()+,\-\.\/@_]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(72, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string ContactEmail { get => contactEmail; set => contactEmail = value; }

        private string contactNumber = "";

        [JsonProperty("ContactNumber")]
        [RegularExpression(@"^[0-9+]+$", ErrorMessage = "Only number allowed")]
        [StringLength(14, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string ContactNumber { get => contactNumber; set => contactNumber = value; }

        private string contactPerson = "";

        [JsonProperty("ContactPerson")]
        [RegularExpression(@"^[a-zA-Z/@#()+\-.,\s]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(66, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string ContactPerson { get => contactPerson; set => contactPerson = value; }

        private string declarantDesgtn = "";

        [JsonProperty("DeclarantDesgtn")]
        [RegularExpression(@"^[a-zA-Z()\s]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(20, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string DeclarantDesgtn { get => declarantDesgtn; set => declarantDesgtn = value; }

        bool declareIncRtnFalseInfoChk = false;

        [JsonProperty("DeclareIncRtnFalseInfoChk")]
        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool DeclareIncRtnFalseInfoChk { get => declareIncRtnFalseInfoChk; set => declareIncRtnFalseInfoChk = value; }

        bool declareTrueCompleteChk = false;

        [JsonProperty("DeclareTrueCompleteChk")]
        [Range(typeof(Boolean), "false", "true", ErrorMessage = "Please provide boolean value.")]
        [JsonConverter(typeof(ToStringJsonConverter))]
        public bool DeclareTrueCompleteChk { get => declareTrueCompleteChk; set => declareTrueCompleteChk = value; }
    }
#endif
}
