/*
 * Declares the COM-visible dual interface for turning a GST F5/F8 report into JSON text or a file,
 * reading JSON back into a report, and validating a report, a JSON string or a JSON file.
 */
using Access.SG.GST.JsonConverter.Models;
using System.Runtime.InteropServices;
using System.Collections;

namespace Access.SG.GST.JsonConverter
{
    [Guid("e1b4bafa-8300-4336-87f5-d191fc71ff47"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IGstF5F8FormJsonConverter
    {
        /// <summary>
        /// Late-bound COM callers bind by these DispIds, so each must stay unique and unchanged;
        /// they need not follow declaration order.
        /// </summary>
        [DispId(589826)]
        string GstF5F8ToJsonString(GstF5F8Report gstF5F8Report);

        [DispId(589827)]
        string GstF5F8ToJsonFormattedString(GstF5F8Report gstF5F8Report);

        [DispId(589829)]
        void GstF5F8ToJsonFormattedStringToFile(GstF5F8Report gstF5F8Report, string outputPath);

        [DispId(589828)]
        GstF5F8Report JsonToGstF5F8(string jsonF5F8);

        [DispId(589830)]
        void ValidateToFile(GstF5F8Report gstF5F8Report, string outputPath);

        [DispId(589831)]
        ArrayList Validate(GstF5F8Report gstF5F8Report);

        [DispId(589832)]
        string ValidateFile(string absolutePath);

        [DispId(589833)]
        ArrayList ValidateString(string jsonF5F8);

        [DispId(589840)]
        bool IsValid(GstF5F8Report gstF5F8Report);
    }
}
