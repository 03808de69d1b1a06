/*
 * Shares one custom numeric format string for grid values.
 */
using System.Windows.Forms;

namespace BRIRITOR.Reports.MY.WinView.Utils
{
    public class DataGridSetting
    {
        /// <summary>
        /// Under an invariant culture, 1234.5 formats as 1,234.50.
        /// </summary>
        public static string ThousandSeperator = "#,0.00##";
    }
}
