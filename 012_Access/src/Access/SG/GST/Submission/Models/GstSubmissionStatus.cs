/*
 * Wraps a deserialized gateway status reply for COM clients. Each missing part of the reply
 * becomes a fixed default instead of a null reference.
 */
using Access.SG.GST.Core.Constants;
using IRAS.APIServiceClient.Models.Gst;
using System.Runtime.InteropServices;

namespace Access.SG.GST.Submission.Models
{
    [ComVisible(true)]
    [Guid("F2C9D17D-14AA-4AF4-878D-831871E03DA1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.Submission.Models.IGstSubmissionStatus")]
    public class GstSubmissionStatus: IGstSubmissionStatus
    {
        /// <summary>
        /// The getter is private, so COM callers see only the flattened properties. ServiceProvider
        /// sets this after each status or cancel call.
        /// </summary>
        internal SubmitF5F8ReturnCorpPassResponse Response { private get; set; }

        public string AckNo => Response?.Data?.FilingInfo?.AckNo;

        /// <summary>
        /// A null reply reports the InProgress return code.
        /// </summary>
        public int ReturnCode => Response?.ReturnCode ?? (int)ReturnCodes.InProgress;

        public string Message => Response?.Info?.Message;

        /// <summary>
        /// Falls back to 9 when no info block is present.
        /// </summary>
        public int MessageCode => Response?.Info?.MessageCode ?? 9;
        public int FieldInfoCount => Response?.Info?.FieldInfoList?.Count ?? 0;

        /// <summary>
        /// Only the reply, info and list are null-checked, so fieldIndex must lie between 0 and
        /// FieldInfoCount - 1.
        /// </summary>
        public string GetFieldInfoName(int fieldIndex) => Response?.Info?.FieldInfoList?[fieldIndex]?.Field;

        public string GetFieldInfoMessage(int fieldIndex) => Response?.Info?.FieldInfoList?[fieldIndex]?.Message;
    }
}
