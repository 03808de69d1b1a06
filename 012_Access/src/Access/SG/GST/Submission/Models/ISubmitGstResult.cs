/*
 * Dual COM interface for the outcome of starting a submission: how the browser was launched, and a
 * message when it was not.
 */
using System.Runtime.InteropServices;

namespace Access.SG.GST.Submission.Models
{
    [ComVisible(true)]
    [Guid("3A4F97FB-D5D7-4BE2-A0E7-F924862C78E4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISubmitGstResult
    {
        [DispId(1)]
        int BrowserLaunchStatus { get; }

        [DispId(2)]
        string Message { get; }
    }
}
