/*
 * Settable COM class behind ISubmitGstResult. ServiceProvider fills it and leaves Message null
 * when a browser is launched.
 */
using System.Runtime.InteropServices;

namespace Access.SG.GST.Submission.Models
{
    [ComVisible(true)]
    [Guid("4812247A-3795-49B6-ACF4-CC8129702D64")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.Submission.Models.SubmitGstResult")]
    public class SubmitGstResult : ISubmitGstResult
    {
        /// <summary>
        /// Holds one of the BrowserLaunch values.
        /// </summary>
        public int BrowserLaunchStatus { get; set; }
        public string Message { get; set; }
    }
}
