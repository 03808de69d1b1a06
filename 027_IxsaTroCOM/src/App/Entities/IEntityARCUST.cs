/*
 * Declares a dual COM interface whose properties match IEntityAPVEND one for one in name, type and
 * DispId, with the same key name property and the same seven field-access methods. Because its
 * GUID differs, COM treats the two as unrelated interfaces: a client holding one cannot
 * QueryInterface for the other unless an implementing class exposes both. Early-bound clients
 * depend on member order and late-bound clients on DispIds, so both must stay fixed once the
 * interface is published.
 */
using System;
using System.Runtime.InteropServices;
using IxsaTro.Data;
namespace IxsaTro.COM.App.Entities
{
    /// <summary>
    /// This GUID is what separates this interface from the identically shaped IEntityAPVEND at the
    /// COM level. Reusing the other GUID would make two differing registrations claim one interface
    /// identity.
    /// </summary>
    [Guid("256AD729-7A02-4EF4-AC07-B43271B2BE9D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEntityARCUST
    {
        #region Properties
        /// <summary>
        /// DispIds 1 to 105 are contiguous and fixed. Renumbering one silently points cached
        /// late-bound calls at a different property.
        /// </summary>
        [DispId(1)]
        String edi_id { get; set; }
        [DispId(2)]
        String custno { get; set; }
        [DispId(3)]
        String name { get; set; }
        [DispId(4)]
        String name2 { get; set; }
        [DispId(5)]
        String add1 { get; set; }
        [DispId(6)]
        String add2 { get; set; }
        [DispId(7)]
        String add3 { get; set; }
        [DispId(8)]
        String add4 { get; set; }
        [DispId(9)]
        String attn { get; set; }
        [DispId(10)]
        String daddr1 { get; set; }
        [DispId(11)]
        String daddr2 { get; set; }
        [DispId(12)]
        String daddr3 { get; set; }
        [DispId(13)]
        String daddr4 { get; set; }
        [DispId(14)]
        String dattn { get; set; }
        [DispId(15)]
        String contact { get; set; }
        [DispId(16)]
        String phone { get; set; }
        [DispId(17)]
        String phonea { get; set; }
        [DispId(18)]
        String fax { get; set; }
        [DispId(19)]
        String e_mail { get; set; }
        [DispId(20)]
        String web_site { get; set; }
        [DispId(21)]
        String bankaccno { get; set; }
        [DispId(22)]
        String region { get; set; }
        [DispId(23)]
        String area { get; set; }
        [DispId(24)]
        String agent { get; set; }
        [DispId(25)]
        String business { get; set; }
        [DispId(26)]
        String term { get; set; }
        /// <summary>
        /// decimal fields such as this one marshal as DECIMAL, keeping exact base-10 precision
        /// across the COM boundary.
        /// </summary>
        [DispId(27)]
        decimal crlimit { get; set; }
        [DispId(28)]
        String currcode { get; set; }
        [DispId(29)]
        String currency { get; set; }
        [DispId(30)]
        String currency1 { get; set; }
        [DispId(31)]
        String currency2 { get; set; }
        [DispId(32)]
        decimal point_bf { get; set; }
        [DispId(33)]
        String autopay { get; set; }
        [DispId(34)]
        decimal lc_ex { get; set; }
        [DispId(35)]
        String ct_group { get; set; }
        [DispId(36)]
        decimal temp { get; set; }
        [DispId(37)]
        decimal target { get; set; }
        [DispId(38)]
        String mod_del { get; set; }
        [DispId(39)]
        String arrem1 { get; set; }
        [DispId(40)]
        String arrem2 { get; set; }
        [DispId(41)]
        String arrem3 { get; set; }
        [DispId(42)]
        String arrem4 { get; set; }
        [DispId(43)]
        String groupto { get; set; }
        [DispId(44)]
        String status { get; set; }
        [DispId(45)]
        String cust_type { get; set; }
        [DispId(46)]
        String accstatus { get; set; }
        /// <summary>
        /// DateTime marshals as an OLE Automation DATE, a double-based day count, when crossing
        /// into COM.
        /// </summary>
        [DispId(47)]
        DateTime date { get; set; }
        [DispId(48)]
        decimal invlimit { get; set; }
        [DispId(49)]
        String termexceed { get; set; }
        [DispId(50)]
        String channel { get; set; }
        [DispId(51)]
        String salec { get; set; }
        [DispId(52)]
        String salecnc { get; set; }
        [DispId(53)]
        decimal term_in_m { get; set; }
        [DispId(54)]
        String cr_ap_ref { get; set; }
        [DispId(55)]
        DateTime cr_ap_date { get; set; }
        [DispId(56)]
        String collateral { get; set; }
        [DispId(57)]
        String guarantor { get; set; }
        [DispId(58)]
        String dispec_cat { get; set; }
        [DispId(59)]
        decimal dispec1 { get; set; }
        [DispId(60)]
        decimal dispec2 { get; set; }
        [DispId(61)]
        decimal dispec3 { get; set; }
        [DispId(62)]
        decimal commperc { get; set; }
        [DispId(63)]
        decimal outstand { get; set; }
        /// <summary>
        /// bool in a dual interface marshals as VARIANT_BOOL, so true arrives as -1.
        /// </summary>
        [DispId(64)]
        bool ngst_cust { get; set; }
        [DispId(65)]
        String personic1 { get; set; }
        [DispId(66)]
        String position1 { get; set; }
        [DispId(67)]
        String dept1 { get; set; }
        [DispId(68)]
        String contact1 { get; set; }
        [DispId(69)]
        DateTime duedate { get; set; }
        [DispId(70)]
        decimal overdue { get; set; }
        [DispId(71)]
        String sitename { get; set; }
        [DispId(72)]
        String siteadd1 { get; set; }
        [DispId(73)]
        String siteadd2 { get; set; }
        [DispId(74)]
        String edited { get; set; }
        [DispId(75)]
        String acc_code { get; set; }
        [DispId(76)]
        decimal prov_disc { get; set; }
        [DispId(77)]
        decimal foot_disc { get; set; }
        [DispId(78)]
        String classcode { get; set; }
        [DispId(79)]
        String comuen { get; set; }
        [DispId(80)]
        String bankcode { get; set; }
        [DispId(81)]
        String gstregno { get; set; }
        [DispId(82)]
        DateTime gstdate { get; set; }
        [DispId(83)]
        String rmcdno { get; set; }
        [DispId(84)]
        String taxcode { get; set; }
        [DispId(85)]
        String branchcode { get; set; }
        [DispId(86)]
        String branchname { get; set; }
        [DispId(87)]
        String branchdesp { get; set; }
        [DispId(88)]
        String clustcode { get; set; }
        [DispId(89)]
        String clustname { get; set; }
        [DispId(90)]
        String dealername { get; set; }
        [DispId(91)]
        String gender { get; set; }
        [DispId(92)]
        String race { get; set; }
        /// <summary>
        /// The only int property. It marshals as a signed 32-bit long.
        /// </summary>
        [DispId(93)]
        int icode { get; set; }
        [DispId(94)]
        String filestat { get; set; }
        [DispId(95)]
        String da_flag { get; set; }
        [DispId(96)]
        String bankacctn { get; set; }
        [DispId(97)]
        String partbankn { get; set; }
        [DispId(98)]
        String partacctn { get; set; }
        [DispId(99)]
        String partstat { get; set; }
        [DispId(100)]
        bool gstbdrf { get; set; }
        [DispId(101)]
        String slregno { get; set; }
        [DispId(102)]
        String svregno { get; set; }
        [DispId(103)]
        bool taxexempt { get; set; }
        [DispId(104)]
        String taxrefno { get; set; }
        [DispId(105)]
        bool paylink { get; set; }
        /// <summary>
        /// Audit fields sit in a separate DispId block from 8000 so they stay stable however many
        /// data fields precede them.
        /// </summary>
        [DispId(8000)]
        String created_by { get; set; }
        [DispId(8001)]
        String updated_by { get; set; }
        [DispId(8002)]
        DateTime created_on { get; set; }
        [DispId(8003)]
        DateTime updated_on { get; set; }

        /// <summary>
        /// Get-only: COM clients cannot assign the key field name through this interface.
        /// </summary>
        [DispId(9000)]
        String KeyFieldName { get; }
        #endregion

        #region Mathods
        /// <summary>
        /// Returns a two-dimensional SAFEARRAY of VARIANT. Its layout is set by the implementing
        /// class.
        /// </summary>
        [DispId(9100)]
        Object[,] GetDataStructureArray();
        [DispId(9101)]
        String[] GetFieldNameList();
        /// <summary>
        /// A single SAFEARRAY of VARIANT lets fields of mixed types travel together.
        /// </summary>
        [DispId(9102)]
        Object[] GetFieldValues();
        /// <summary>
        /// Accepts the same Object array type GetFieldValues returns, so a read array can be
        /// written back directly.
        /// </summary>
        [DispId(9103)]
        void SetFieldValues(Object[] values);
        [DispId(9104)]
        Object GetValueByIndex(Int32 fieldIndex);
        [DispId(9105)]
        Object GetValueByName(String fieldName);
        /// <summary>
        /// The count returns as a 32-bit long. Method DispIds stay in the 9100 block.
        /// </summary>
        [DispId(9106)]
        Int32 GetFieldCount();
        #endregion
    }

}
