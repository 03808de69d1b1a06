using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// Collection wrapper that hosts walk by index. This is needed because generic lists do not
    /// cross COM.
    /// </summary>
    [ComVisible(true)]
    [Guid("38B12C31-EDA7-477F-8B31-E4FE076E6743")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentSubmissionInfoList
    {
        [DispId(2130706528)]
        int Count { get; }

        /// <summary>
        /// Index range follows Count. The bounds and the base are set by the implementing class.
        /// </summary>
        [DispId(2130706529)]
        ICOMPaymentSubmissionInfo GetElement(int index);
    }
}
