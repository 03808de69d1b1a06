/*
 * Static, mutable defaults shared across the process: a form size percentage and #RRGGBB color
 * strings with border widths for two button styles, panels, headers and read-only text boxes.
 * Nothing here parses or validates them, and any assignment changes what later readers see.
 */
namespace BRIRITOR.Reports.MY.WinView.Utils
{
    public class FormSize
    {
        public static int FormSizePercentage = 80;
    }

    public class ColorSetting
    {
    /// <summary>
    /// 可修改Draft按钮的颜色属性
    /// </summary>
        public static string BackColorDraft = "#FFFFFF";
        public static string BorderColorDraft = "#0D3D52";
        /// <summary>
        /// Border width is an int, unlike the color fields, which are strings.
        /// </summary>
        public static int BorderSizeDraft = 1;
        public static string ForeColorDraft = "#0D3D52";

    /// <summary>
    /// 可修改Gen按钮的颜色属性
    /// </summary>
        public static string BackColorGen = "#0D3D52";
        public static string BorderColorGen = "#0D3D52";
        public static int BorderSizeGen = 1;
        public static string ForeColorGen = "#FFFFFF";

        public static string MainPanelColor = "#F2F5F6";
        public static string SubPanelColor = "#FFFFFF";

        /// <summary>
		/// Header 颜色
		/// </summary>
		public static string HeaderBackColor = "#0D3D52";
        public static string HeaderForeColor = "#FFFFFF";

        public static string TxtReadOnlyBackColor = "#F0F0F0";
        public static string TxtReadOnlyForeColor = "#000000";
    }
}
