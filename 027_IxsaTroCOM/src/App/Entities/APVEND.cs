/*
 * Exposes IxsaTro.App.Data.SupplierTbl and its SupplierEntity rows to COM clients through three
 * wrapper classes. TblAPVEND ties the data-layer table and entity types to the COM interfaces and
 * wrapper types through its generic base. EntityAPVEND forwards every property straight to the
 * wrapped row, and QueryResultAPVEND holds a set of such wrappers. The entity and the query result
 * both report the same static layout, VfpDataStructureArr, and DbQueryResult sizes its flat
 * object[,] output from it. DbContext.GetAPVEND builds a TblAPVEND around the table that the
 * data-layer context returns.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security;
using IxsaTro.COM.Core;
using ActualSupplierTbl = IxsaTro.App.Data.SupplierTbl;
using ActualEntitySUPPLIER = IxsaTro.App.Data.SupplierEntity;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("EC23CE02-6B49-4031-8B5C-C9FBBAFD6E7B")]
	[ProgId("IxsaTro.COM.App.Entities.TblAPVEND")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TblAPVEND : DbChangeTracableTable<ActualSupplierTbl, ActualEntitySUPPLIER, IEntityAPVEND, EntityAPVEND, IQueryResultAPVEND, QueryResultAPVEND>, ITblAPVEND
	{
	    /// <summary>
	    /// Public parameterless constructor, which COM needs in order to create the class itself;
	    /// it passes no data-layer table to the base.
	    /// </summary>
	    public TblAPVEND() : base() { }
		/// <summary>
		/// Used by DbContext.GetAPVEND to wrap the SupplierTbl obtained from the data-layer
		/// context.
		/// </summary>
		internal TblAPVEND(ActualSupplierTbl actualTable) : base(actualTable) { }
	}
        
    /// <summary>
    /// Result-set type named in the last two type arguments of TblAPVEND; its entity list, Count
    /// and flat array behaviour come from DbQueryResult.
    /// </summary>
    [ComVisible(true)]
    [Guid("AF188786-6EF7-405A-862D-4C7CFD9F244F")]
	[ProgId("IxsaTro.COM.App.Entities.QueryResultAPVEND")]
	[ClassInterface(ClassInterfaceType.None)]
	public class QueryResultAPVEND : DbQueryResult<IEntityAPVEND>, IQueryResultAPVEND
	{
    	/// <summary>
    	/// Returns the entity's static layout rather than a separate one, so the column count of
    	/// GetDataTableArray always equals the row count of EntityAPVEND.VfpDataStructureArr, which
    	/// is 109.
    	/// </summary>
    	public override object[,] GetDataStructureArray()
    	{
    		return EntityAPVEND.VfpDataStructureArr;
    	}
    }
        
    /// <summary>
    /// Wrapper for one IxsaTro.App.Data.SupplierEntity. AppEntity, supplied by the base, is the
    /// wrapped row, and every property below reads or writes it directly. A change made here is
    /// therefore a change to the data-layer object, with no copy or conversion in between.
    /// </summary>
    [ComVisible(true)]
    [Guid("70EC7D9C-2269-4569-9385-E4A3DE057557")]
	[ProgId("IxsaTro.COM.App.Entities.EntityAPVEND")]
	[ClassInterface(ClassInterfaceType.None)]
	public class EntityAPVEND : DbChangeTracableEntity<ActualEntitySUPPLIER>, IEntityAPVEND
	{
        public string edi_id { get { return AppEntity.edi_id; } set { AppEntity.edi_id = value; } }
        public string custno { get { return AppEntity.custno; } set { AppEntity.custno = value; } }
        public string name { get { return AppEntity.name; } set { AppEntity.name = value; } }
        public string name2 { get { return AppEntity.name2; } set { AppEntity.name2 = value; } }
        public string add1 { get { return AppEntity.add1; } set { AppEntity.add1 = value; } }
        public string add2 { get { return AppEntity.add2; } set { AppEntity.add2 = value; } }
        public string add3 { get { return AppEntity.add3; } set { AppEntity.add3 = value; } }
        public string add4 { get { return AppEntity.add4; } set { AppEntity.add4 = value; } }
        public string attn { get { return AppEntity.attn; } set { AppEntity.attn = value; } }
        public string daddr1 { get { return AppEntity.daddr1; } set { AppEntity.daddr1 = value; } }
        public string daddr2 { get { return AppEntity.daddr2; } set { AppEntity.daddr2 = value; } }
        public string daddr3 { get { return AppEntity.daddr3; } set { AppEntity.daddr3 = value; } }
        public string daddr4 { get { return AppEntity.daddr4; } set { AppEntity.daddr4 = value; } }
        public string dattn { get { return AppEntity.dattn; } set { AppEntity.dattn = value; } }
        public string contact { get { return AppEntity.contact; } set { AppEntity.contact = value; } }
        public string phone { get { return AppEntity.phone; } set { AppEntity.phone = value; } }
        public string phonea { get { return AppEntity.phonea; } set { AppEntity.phonea = value; } }
        public string fax { get { return AppEntity.fax; } set { AppEntity.fax = value; } }
        public string e_mail { get { return AppEntity.e_mail; } set { AppEntity.e_mail = value; } }
        public string web_site { get { return AppEntity.web_site; } set { AppEntity.web_site = value; } }
        public string bankaccno { get { return AppEntity.bankaccno; } set { AppEntity.bankaccno = value; } }
        public string region { get { return AppEntity.region; } set { AppEntity.region = value; } }
        public string area { get { return AppEntity.area; } set { AppEntity.area = value; } }
        public string agent { get { return AppEntity.agent; } set { AppEntity.agent = value; } }
        public string business { get { return AppEntity.business; } set { AppEntity.business = value; } }
        public string term { get { return AppEntity.term; } set { AppEntity.term = value; } }
        /// <summary>
        /// CRLIMIT is declared N with width 19 and 2 decimals. This setter checks neither width nor
        /// scale, so any decimal assigned here reaches AppEntity unchanged.
        /// </summary>
        public decimal crlimit { get { return AppEntity.crlimit; } set { AppEntity.crlimit = value; } }
        public string currcode { get { return AppEntity.currcode; } set { AppEntity.currcode = value; } }
        public string currency { get { return AppEntity.currency; } set { AppEntity.currency = value; } }
        public string currency1 { get { return AppEntity.currency1; } set { AppEntity.currency1 = value; } }
        public string currency2 { get { return AppEntity.currency2; } set { AppEntity.currency2 = value; } }
        public decimal point_bf { get { return AppEntity.point_bf; } set { AppEntity.point_bf = value; } }
        public string autopay { get { return AppEntity.autopay; } set { AppEntity.autopay = value; } }
        /// <summary>
        /// LC_EX is N with width 1 and no decimals, so only a single digit fits the declared width,
        /// yet the property is decimal like every other N column.
        /// </summary>
        public decimal lc_ex { get { return AppEntity.lc_ex; } set { AppEntity.lc_ex = value; } }
        public string ct_group { get { return AppEntity.ct_group; } set { AppEntity.ct_group = value; } }
        public decimal temp { get { return AppEntity.temp; } set { AppEntity.temp = value; } }
        public decimal target { get { return AppEntity.target; } set { AppEntity.target = value; } }
        public string mod_del { get { return AppEntity.mod_del; } set { AppEntity.mod_del = value; } }
        public string arrem1 { get { return AppEntity.arrem1; } set { AppEntity.arrem1 = value; } }
        public string arrem2 { get { return AppEntity.arrem2; } set { AppEntity.arrem2 = value; } }
        public string arrem3 { get { return AppEntity.arrem3; } set { AppEntity.arrem3 = value; } }
        public string arrem4 { get { return AppEntity.arrem4; } set { AppEntity.arrem4 = value; } }
        public string groupto { get { return AppEntity.groupto; } set { AppEntity.groupto = value; } }
        public string status { get { return AppEntity.status; } set { AppEntity.status = value; } }
        public string cust_type { get { return AppEntity.cust_type; } set { AppEntity.cust_type = value; } }
        public string accstatus { get { return AppEntity.accstatus; } set { AppEntity.accstatus = value; } }
        /// <summary>
        /// DATE is a D row of width 8, while the property is a full DateTime; any time-of-day part
        /// set here is carried to AppEntity as given.
        /// </summary>
        public DateTime date { get { return AppEntity.date; } set { AppEntity.date = value; } }
        public decimal invlimit { get { return AppEntity.invlimit; } set { AppEntity.invlimit = value; } }
        public string termexceed { get { return AppEntity.termexceed; } set { AppEntity.termexceed = value; } }
        public string channel { get { return AppEntity.channel; } set { AppEntity.channel = value; } }
        public string salec { get { return AppEntity.salec; } set { AppEntity.salec = value; } }
        public string salecnc { get { return AppEntity.salecnc; } set { AppEntity.salecnc = value; } }
        /// <summary>
        /// TERM_IN_M is N 2,0, so whole values from 0 to 99 fit its width; the property itself
        /// accepts any decimal.
        /// </summary>
        public decimal term_in_m { get { return AppEntity.term_in_m; } set { AppEntity.term_in_m = value; } }
        public string cr_ap_ref { get { return AppEntity.cr_ap_ref; } set { AppEntity.cr_ap_ref = value; } }
        public DateTime cr_ap_date { get { return AppEntity.cr_ap_date; } set { AppEntity.cr_ap_date = value; } }
        public string collateral { get { return AppEntity.collateral; } set { AppEntity.collateral = value; } }
        public string guarantor { get { return AppEntity.guarantor; } set { AppEntity.guarantor = value; } }
        public string dispec_cat { get { return AppEntity.dispec_cat; } set { AppEntity.dispec_cat = value; } }
        public decimal dispec1 { get { return AppEntity.dispec1; } set { AppEntity.dispec1 = value; } }
        public decimal dispec2 { get { return AppEntity.dispec2; } set { AppEntity.dispec2 = value; } }
        public decimal dispec3 { get { return AppEntity.dispec3; } set { AppEntity.dispec3 = value; } }
        public decimal commperc { get { return AppEntity.commperc; } set { AppEntity.commperc = value; } }
        public decimal outstand { get { return AppEntity.outstand; } set { AppEntity.outstand = value; } }
        /// <summary>
        /// NGST_CUST is the first of the four L rows. Each of them has width 1 and is exposed as
        /// bool.
        /// </summary>
        public bool ngst_cust { get { return AppEntity.ngst_cust; } set { AppEntity.ngst_cust = value; } }
        public string personic1 { get { return AppEntity.personic1; } set { AppEntity.personic1 = value; } }
        public string position1 { get { return AppEntity.position1; } set { AppEntity.position1 = value; } }
        public string dept1 { get { return AppEntity.dept1; } set { AppEntity.dept1 = value; } }
        public string contact1 { get { return AppEntity.contact1; } set { AppEntity.contact1 = value; } }
        public DateTime duedate { get { return AppEntity.duedate; } set { AppEntity.duedate = value; } }
        /// <summary>
        /// OVERDUE is N 5,0, while the neighbouring amount columns are N 19,2; the property type is
        /// decimal in both cases.
        /// </summary>
        public decimal overdue { get { return AppEntity.overdue; } set { AppEntity.overdue = value; } }
        public string sitename { get { return AppEntity.sitename; } set { AppEntity.sitename = value; } }
        public string siteadd1 { get { return AppEntity.siteadd1; } set { AppEntity.siteadd1 = value; } }
        public string siteadd2 { get { return AppEntity.siteadd2; } set { AppEntity.siteadd2 = value; } }
        public string edited { get { return AppEntity.edited; } set { AppEntity.edited = value; } }
        public string acc_code { get { return AppEntity.acc_code; } set { AppEntity.acc_code = value; } }
        public decimal prov_disc { get { return AppEntity.prov_disc; } set { AppEntity.prov_disc = value; } }
        public decimal foot_disc { get { return AppEntity.foot_disc; } set { AppEntity.foot_disc = value; } }
        public string classcode { get { return AppEntity.classcode; } set { AppEntity.classcode = value; } }
        public string comuen { get { return AppEntity.comuen; } set { AppEntity.comuen = value; } }
        public string bankcode { get { return AppEntity.bankcode; } set { AppEntity.bankcode = value; } }
        public string gstregno { get { return AppEntity.gstregno; } set { AppEntity.gstregno = value; } }
        public DateTime gstdate { get { return AppEntity.gstdate; } set { AppEntity.gstdate = value; } }
        public string rmcdno { get { return AppEntity.rmcdno; } set { AppEntity.rmcdno = value; } }
        public string taxcode { get { return AppEntity.taxcode; } set { AppEntity.taxcode = value; } }
        public string branchcode { get { return AppEntity.branchcode; } set { AppEntity.branchcode = value; } }
        public string branchname { get { return AppEntity.branchname; } set { AppEntity.branchname = value; } }
        /// <summary>
        /// In the structure array, BRANCHNAME is followed by the four CREATED_/UPDATED_ rows before
        /// BRANCHDESP comes, whereas the properties go straight on to branchdesp. From here on, a
        /// property's place in this list is four less than its row index: branchdesp is the 87th
        /// property, position 86, but row index 90.
        /// </summary>
        public string branchdesp { get { return AppEntity.branchdesp; } set { AppEntity.branchdesp = value; } }
        public string clustcode { get { return AppEntity.clustcode; } set { AppEntity.clustcode = value; } }
        public string clustname { get { return AppEntity.clustname; } set { AppEntity.clustname = value; } }
        public string dealername { get { return AppEntity.dealername; } set { AppEntity.dealername = value; } }
        public string gender { get { return AppEntity.gender; } set { AppEntity.gender = value; } }
        public string race { get { return AppEntity.race; } set { AppEntity.race = value; } }
        public int icode { get { return AppEntity.icode; } set { AppEntity.icode = value; } }
        public string filestat { get { return AppEntity.filestat; } set { AppEntity.filestat = value; } }
        public string da_flag { get { return AppEntity.da_flag; } set { AppEntity.da_flag = value; } }
        public string bankacctn { get { return AppEntity.bankacctn; } set { AppEntity.bankacctn = value; } }
        public string partbankn { get { return AppEntity.partbankn; } set { AppEntity.partbankn = value; } }
        public string partacctn { get { return AppEntity.partacctn; } set { AppEntity.partacctn = value; } }
        public string partstat { get { return AppEntity.partstat; } set { AppEntity.partstat = value; } }
        public bool gstbdrf { get { return AppEntity.gstbdrf; } set { AppEntity.gstbdrf = value; } }
        public string slregno { get { return AppEntity.slregno; } set { AppEntity.slregno = value; } }
        public string svregno { get { return AppEntity.svregno; } set { AppEntity.svregno = value; } }
        public bool taxexempt { get { return AppEntity.taxexempt; } set { AppEntity.taxexempt = value; } }
        public string taxrefno { get { return AppEntity.taxrefno; } set { AppEntity.taxrefno = value; } }
        /// <summary>
        /// PAYLINK ends both lists. Its row index is 108, while it is property number 105, position
        /// 104; the four audit rows inserted after BRANCHNAME account for the gap.
        /// </summary>
        public bool paylink { get { return AppEntity.paylink; } set { AppEntity.paylink = value; } }

        /// <summary>
        /// Field layout with one row per column, holding name, type letter, width and decimal
        /// count. Its 109 rows are the 105 properties above plus CREATED_BY, UPDATED_BY, CREATED_ON
        /// and UPDATED_ON, which have no property in this class and whose names match the members
        /// of IDbChangeTracableEntity. DbQueryResult.GetDataTableArray takes its column count from
        /// this row count and calls GetValueByIndex for indexes 0 to 108, so 3 entities become
        /// object[3, 109]. The declared [109, 4] must equal the initializer's shape or the code
        /// does not compile, and adding or removing a row shifts every later index.
        /// </summary>
        internal static readonly object[,] VfpDataStructureArr = new object[109, 4]
        {
          {  "EDI_ID", "C", 12, 0},
          {  "CUSTNO", "C", 12, 0},
          {  "NAME", "C", 40, 0},
          {  "NAME2", "C", 40, 0},
          {  "ADD1", "C", 40, 0},
          {  "ADD2", "C", 40, 0},
          {  "ADD3", "C", 40, 0},
          {  "ADD4", "C", 40, 0},
          {  "ATTN", "C", 40, 0},
          {  "DADDR1", "C", 40, 0},
          {  "DADDR2", "C", 40, 0},
          {  "DADDR3", "C", 40, 0},
          {  "DADDR4", "C", 40, 0},
          {  "DATTN", "C", 40, 0},
          {  "CONTACT", "C", 15, 0},
          {  "PHONE", "C", 25, 0},
          {  "PHONEA", "C", 25, 0},
          {  "FAX", "C", 25, 0},
          {  "E_MAIL", "C", 50, 0},
          {  "WEB_SITE", "C", 50, 0},
          {  "BANKACCNO", "C", 18, 0},
          {  "REGION", "C", 12, 0},
          {  "AREA", "C", 12, 0},
          {  "AGENT", "C", 12, 0},
          {  "BUSINESS", "C", 15, 0},
          {  "TERM", "C", 12, 0},
          {  "CRLIMIT", "N", 19, 2},
          {  "CURRCODE", "C", 4, 0},
          {  "CURRENCY", "C", 10, 0},
          {  "CURRENCY1", "C", 17, 0},
          {  "CURRENCY2", "C", 17, 0},
          {  "POINT_BF", "N", 19, 2},
          {  "AUTOPAY", "C", 1, 0},
          {  "LC_EX", "N", 1, 0},
          {  "CT_GROUP", "C", 8, 0},
          {  "TEMP", "N", 19, 2},
          {  "TARGET", "N", 19, 2},
          {  "MOD_DEL", "C", 2, 0},
          {  "ARREM1", "C", 40, 0},
          {  "ARREM2", "C", 40, 0},
          {  "ARREM3", "C", 40, 0},
          {  "ARREM4", "C", 40, 0},
          {  "GROUPTO", "C", 12, 0},
          {  "STATUS", "C", 1, 0},
          {  "CUST_TYPE", "C", 3, 0},
          {  "ACCSTATUS", "C", 1, 0},
          {  "DATE", "D", 8, 0},
          {  "INVLIMIT", "N", 19, 2},
          {  "TERMEXCEED", "C", 1, 0},
          {  "CHANNEL", "C", 20, 0},
          {  "SALEC", "C", 12, 0},
          {  "SALECNC", "C", 12, 0},
          {  "TERM_IN_M", "N", 2, 0},
          {  "CR_AP_REF", "C", 20, 0},
          {  "CR_AP_DATE", "D", 8, 0},
          {  "COLLATERAL", "C", 20, 0},
          {  "GUARANTOR", "C", 20, 0},
          {  "DISPEC_CAT", "C", 1, 0},
          {  "DISPEC1", "N", 5, 2},
          {  "DISPEC2", "N", 5, 2},
          {  "DISPEC3", "N", 5, 2},
          {  "COMMPERC", "N", 5, 2},
          {  "OUTSTAND", "N", 19, 2},
          {  "NGST_CUST", "L", 1, 0},
          {  "PERSONIC1", "C", 50, 0},
          {  "POSITION1", "C", 50, 0},
          {  "DEPT1", "C", 50, 0},
          {  "CONTACT1", "C", 25, 0},
          {  "DUEDATE", "D", 8, 0},
          {  "OVERDUE", "N", 5, 0},
          {  "SITENAME", "C", 50, 0},
          {  "SITEADD1", "C", 40, 0},
          {  "SITEADD2", "C", 40, 0},
          {  "EDITED", "C", 1, 0},
          {  "ACC_CODE", "C", 12, 0},
          {  "PROV_DISC", "N", 5, 2},
          {  "FOOT_DISC", "N", 5, 2},
          {  "CLASSCODE", "C", 8, 0},
          {  "COMUEN", "C", 16, 0},
          {  "BANKCODE", "C", 5, 0},
          {  "GSTREGNO", "C", 40, 0},
          {  "GSTDATE", "D", 8, 0},
          {  "RMCDNO", "C", 40, 0},
          {  "TAXCODE", "C", 8, 0},
          {  "BRANCHCODE", "C", 20, 0},
          {  "BRANCHNAME", "C", 40, 0},
          {  "CREATED_BY", "C", 8, 0},
          {  "UPDATED_BY", "C", 8, 0},
          {  "CREATED_ON", "T", 8, 0},
          {  "UPDATED_ON", "T", 8, 0},
          {  "BRANCHDESP", "C", 40, 0},
          {  "CLUSTCODE", "C", 15, 0},
          {  "CLUSTNAME", "C", 60, 0},
          {  "DEALERNAME", "C", 90, 0},
          {  "GENDER", "C", 10, 0},
          {  "RACE", "C", 10, 0},
          {  "ICODE", "I", 4, 0},
          {  "FILESTAT", "C", 1, 0},
          {  "DA_FLAG", "C", 1, 0},
          {  "BANKACCTN", "C", 40, 0},
          {  "PARTBANKN", "C", 40, 0},
          {  "PARTACCTN", "C", 40, 0},
          {  "PARTSTAT", "C", 50, 0},
          {  "GSTBDRF", "L", 1, 0},
          {  "SLREGNO", "C", 20, 0},
          {  "SVREGNO", "C", 20, 0},
          {  "TAXEXEMPT", "L", 1, 0},
          {  "TAXREFNO", "C", 40, 0},
          {  "PAYLINK", "L", 1, 0}
        };
    
        /// <summary>
        /// Overrides the base member so that the entity reports the same array that
        /// QueryResultAPVEND returns.
        /// </summary>
        public override object[,] GetDataStructureArray() { return VfpDataStructureArr; }
    }
}
