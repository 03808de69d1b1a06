/*
 * Holds the declaration section: the two flags serialize as upper-case strings through
 * ToStringJsonConverter, and data-annotation rules reject an unticked box, missing or over-long
 * text, or characters outside a fixed set when the object is validated.
 */
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [ComVisible(true)]
    [Guid("A59D6870-3551-4F70-82DF-476390233306")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Declaration")]
    public class Declaration : IDeclaration
    {
        /// <summary>
        /// The range from true to true admits only true, so false fails validation; the value is
        /// written as "TRUE" or "FALSE".
        /// </summary>
        [JsonConverter(typeof(ToStringJsonConverter))]
        [Range(typeof(bool), "true", "true", ErrorMessage = "Please provide boolean value.")]
        public bool DeclareTrueCompleteChk { get; set; }

        /// <summary>
        /// Same rule as the first flag: only true passes.
        /// </summary>
        [JsonConverter(typeof(ToStringJsonConverter))]
        [Range(typeof(bool), "true", "true", ErrorMessage = "Please provide boolean value.")]
        public bool DeclareIncRtnFalseInfoChk { get; set; }

        /// <summary>
        /// AllowEmptyStrings false makes an empty string fail Required; StringLength and the
        /// regular expression both skip empty values, so Required is what rejects them.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "{0} is mandatory.")]
        [RegularExpression("^[a-zA-Z0-9'@#()\\-,./&+_%$\\s]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(60, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string DeclarantDesgtn { get; set; }

        /// <summary>
        /// Allows up to 100 characters; the pattern admits letters, digits, whitespace and the
        /// listed punctuation.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "{0} is mandatory.")]
        [RegularExpression("^[a-zA-Z0-9'@#()\\-,./&+_%$\\s]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(100, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string ContactPerson { get; set; }

        /// <summary>
        /// Allows at most 8 characters, so a 9-character value fails the length check even when the
        /// pattern matches.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "{0} is mandatory.")]
        [RegularExpression("^[a-zA-Z0-9'@#()\\-,./&+_%$\\s]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(8, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string ContactNumber { get; set; }

        /// <summary>
        /// Required defaults to rejecting empty strings, so this field behaves like the other
        /// mandatory ones; EmailAddress adds a format check.
        /// </summary>
        [Required(ErrorMessage = "{0} is mandatory.")]
        [EmailAddress]
        [StringLength(50, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string ContactEmail { get; set; }
    }
}
