/*
 * Holds the deferred import GST amounts of a return, exposed to COM through IIgdScheme and
 * serialized with Json.NET. The report's Validate checks both properties against the attributes
 * here and also rejects a payable amount greater than the goods total. Neither regular expression
 * admits a minus sign, so negative values fail the pattern even where Range would allow them.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Access.SG.GST.JsonConverter.Util;

namespace Access.SG.GST.JsonConverter.Models
{
    [ComVisible(true)]
    [Guid("6EB41D87-BA96-4C69-9471-D70DCCC52693")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.IgdScheme")]
    public class IgdScheme : IIgdScheme
    {
        /// <summary>
        /// Total amount of deferred import GST payable.
        /// </summary>
        [RegularExpression(@"^\d+(\.\d{1,2})?$", ErrorMessage = "Only numbers with 2 decimal place allowed")]
        [Range(-99999999999999.98, 99999999999999.98, ErrorMessage = "Max 14 digit and 2 decimal place allowed")]
        public decimal DefImpPayableAmt { get; set; }

        /// <summary>
        /// Total value of goods imported under IGDS.
        /// </summary>
        [JsonConverter(typeof(ToStringJsonConverter))]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Only number allowed")]
        [Range(-999999999999999.0, 999999999999999, ErrorMessage = "Max 15 digit allowed")]
        public int DefTotalGoodsImp { get; set; }
    }
}
