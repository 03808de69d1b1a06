/*
 * Identifies the filing with a tax reference, a form type and the period bounds, all held as
 * strings and checked only by the required, pattern and length rules.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [ComVisible(true)]
    [Guid("CCC2A744-70A0-492B-A30C-7F8AD406F82C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.FilingInfo")]
    public class FilingInfo: IFilingInfo
    {
        /// <summary>
        /// Unlike the declaration fields, this pattern has no \s, so a space or tab fails; the
        /// limit is 30 characters.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "{0} is mandatory.")]
        [RegularExpression("^[a-zA-Z0-9'@#()\\-,./&+_%$]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(30, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string TaxRefNo { get; set; }

        /// <summary>
        /// Allows at most two characters.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "{0} is mandatory.")]
        [RegularExpression("^[a-zA-Z0-9'@#()\\-,./&+_%$]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(2, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        public string FormType { get; set; }

        /// <summary>
        /// Kept as a string: the pattern allows only digits and hyphens, and the length cap of 10
        /// fits a yyyy-MM-dd value. DataType and DisplayFormat describe display and do not parse
        /// the value.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "{0} is mandatory.")]
        [RegularExpression("^[0-9-]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(10, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public string DtPeriodStart { get; set; }

        /// <summary>
        /// Uses the same rules as the period start; nothing here compares the two bounds.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "{0} is mandatory.")]
        [RegularExpression("^[0-9-]+$", ErrorMessage = "Special character not allowed.")]
        [StringLength(10, ErrorMessage = "The {0} value cannot exceed {1} characters.")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public string DtPeriodEnd { get; set; }
    }
}
