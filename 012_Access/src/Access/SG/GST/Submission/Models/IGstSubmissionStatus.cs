/*
 * Dual COM interface for a submission status: scalar results use DispIds 1 to 4, and the field
 * list uses a separate DispId range.
 */
using System.Runtime.InteropServices;

namespace Access.SG.GST.Submission.Models
{
    [ComVisible(true)]
    [Guid("4ED703AD-E481-4C66-861D-BDC97D84DD3F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGstSubmissionStatus
    {
        [DispId(1)]
        string AckNo { get; }

        [DispId(2)]
        int ReturnCode { get; }

        [DispId(3)]
        string Message { get; }

        [DispId(4)]
        int MessageCode { get; }

        /// <summary>
        /// 256 * 16 + 1 is 4097, and the two accessors below take 4098 and 4099. Callers pass an
        /// index below FieldInfoCount.
        /// </summary>
        [DispId(256 * 16 + 1)]
        int FieldInfoCount { get; }

        [DispId(256 * 16 + 1 + 1)]
        string GetFieldInfoName(int fieldIndex);

        [DispId(256 * 16 + 1 + 2)]
        string GetFieldInfoMessage(int fieldIndex);
    }
}
