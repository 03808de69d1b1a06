/*
 * Models the taxes section as two decimal amounts, exposed to COM through ITaxes and written with
 * Newtonsoft.Json's default decimal handling, as neither carries a JsonConverter.
 */
using Access.SG.GST.JsonConverter.Util;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("28B7B4A4-22E0-4106-8686-B7E28307AD68"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ITaxes
    {
        [DispId(1048583)]
        decimal InputTaxRefund { get; set; }

        [DispId(1048584)]
        decimal OutputTaxDue { get; set; }
    }

    [ComVisible(true)]
    [Guid("E5F1DCEE-A95E-4709-9B42-3525784682F5"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.JsonConverter.Models.Taxes")]
    public class Taxes : ITaxes
    {
        /// <summary>
        /// Matching uses the current-culture string form: 980.00 passes, while 980.005 and -15
        /// fail. The Range admits negatives, but the pattern has no minus sign, so only zero or
        /// positive values with up to two decimals pass.
        /// </summary>
        [RegularExpression(@"^\d+(\.\d{1,2})?$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999.99, 99999999999999.99, ErrorMessage = "Max 14 digit and 2 decimal place allowed")]
        public decimal InputTaxRefund { get; set; } = 0;

        [RegularExpression(@"^\d+(\.\d{1,2})?$", ErrorMessage = "Only number allowed")]
        [Range(-99999999999999.99, 99999999999999.99, ErrorMessage = "Max 14 digit and 2 decimal place allowed")]
        public decimal OutputTaxDue { get; set; } = 0;
    }
}
