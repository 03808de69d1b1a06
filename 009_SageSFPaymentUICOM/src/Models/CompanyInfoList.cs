/*
 * Wraps ICOMCompanyInfo items in a ConstantList for COM clients, which see it only through
 * ICOMCompanyInfoList because ClassInterfaceType.None exposes no class interface.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// Read-only list of companies for COM hosts.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("73BDF54C-5BAA-498B-8DBF-EA24BCA3667A")]
    [ProgId("Sage.SF.Payment.UI.COM.Models.CompanyInfoList")]
    public class CompanyInfoList : ConstantList<ICOMCompanyInfo>, ICOMCompanyInfoList
    {
        /// <summary>
        /// COM activation through the ProgId needs this public parameterless constructor.
        /// </summary>
        public CompanyInfoList() { }

        public CompanyInfoList(IEnumerable<ICOMCompanyInfo> data) : base(data) { }
    }
}
