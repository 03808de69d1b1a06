/*
 * Holds the total taxable purchases of a return as a whole number, exposed to COM through
 * IPurchases and written to JSON through ToStringJsonConverter. The report's Validate checks it
 * against the pattern, which admits no minus sign, and against the range.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;

namespace Access.SG.GST.JsonConverter.Models
{
    [ComVisible(true)]
    [Guid("EDD94912-CC61-42F3-A1C6-7156F381B79F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Purchases")]
    public class Purchases : IPurchases
    {
        /// <summary>
        /// Total tax purchases (no deferment) for the accounting period
        /// </summary>
        [JsonConverter(typeof(ToStringJsonConverter))]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999.0, 99999999999999, ErrorMessage = "Max 14 digit allowed")]
        public int TotTaxPurchase { get; set; }
    }
}
