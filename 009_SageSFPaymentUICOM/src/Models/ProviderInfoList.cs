/*
 * Provider descriptions as a ConstantList, visible to COM only through ICOMProviderInfoList; the
 * empty constructor serves COM creation, the other is used from .NET with data.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// Read-only list of provider descriptions for COM hosts.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("23122101-9B70-4109-9076-BFB1FE2B6DEC")]
    [ProgId("Sage.SF.Payment.UI.COM.Models.ProviderInfoList")]
    public class ProviderInfoList : ConstantList<ICOMProviderInfo>, ICOMProviderInfoList
    {
        public ProviderInfoList() { }

        public ProviderInfoList(IEnumerable<ICOMProviderInfo> data) : base(data) { }
    }
}
