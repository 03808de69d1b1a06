/*
 * Binds supplier rows to the APVEND table: SupplierTbl is a typed DbBaseTable whose reading and
 * writing come entirely from the base class, and SupplierEntity describes one row. Every property
 * pairs a DbField marker with a VfpDbField column name, and each column name is spelled the same
 * as its property. The four change-tracking columns are inherited from DbChangeTracableEntity, so
 * a row carries them on top of the fields declared here. Instances of the table are handed out by
 * DbContext, which supplies the connector.
 */
using System;
using IxsaTro.Data.Attributes;
using IxsaTro.Data.DbConnectors.Vfp;
using IxsaTro.Data.Interfaces;

namespace IxsaTro.App.Data
{
    /// <summary>
    /// Declares no members of its own; queries and updates for SupplierEntity rows run through
    /// DbBaseTable, with the entity type as the generic argument.
    /// </summary>
    public class SupplierTbl : DbBaseTable<SupplierEntity>
    {
        /// <summary>
        /// Internal, so code outside this assembly reaches the table through
        /// DbContext.GetSupplierTbl, which passes in the context's connector; the body is empty and
        /// all set-up is left to the base constructor.
        /// </summary>
        internal SupplierTbl(IDbConnector connector) : base(connector)
        {

        }
    }
    /// <summary>
    /// Like RegionEntity, the class carries a DbTable marker and a VfpDbTable attribute, and the
    /// table name APVEND appears only in that attribute.
    /// </summary>
    [DbTable()]
    [VfpDbTable(TableName = "APVEND")]
    public class SupplierEntity : DbChangeTracableEntity
    {
        /// <summary>
        /// edi_id is declared first but is not the key; the key is chosen by the Primary flag, not
        /// by the order of properties.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "edi_id")]
        public string edi_id { get; set; }
        /// <summary>
        /// custno is the only property in SupplierEntity with Primary = true, so it alone
        /// identifies a row; RegionEntity likewise has a single string key, region.
        /// </summary>
        [DbField(Primary = true)]
        [VfpDbField(FieldName = "custno")]
        public string custno { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "name")]
        public string name { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "name2")]
        public string name2 { get; set; }
        /// <summary>
        /// add1 to add4 are four separate columns rather than a collection; code that needs all of
        /// them, or a fifth, must touch each property and its attribute one by one.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "add1")]
        public string add1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "add2")]
        public string add2 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "add3")]
        public string add3 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "add4")]
        public string add4 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "attn")]
        public string attn { get; set; }
        /// <summary>
        /// daddr1 to daddr4 plus dattn form a second group shaped like add1 to add4 plus attn, each
        /// one again its own column.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "daddr1")]
        public string daddr1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "daddr2")]
        public string daddr2 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "daddr3")]
        public string daddr3 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "daddr4")]
        public string daddr4 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "dattn")]
        public string dattn { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "contact")]
        public string contact { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "phone")]
        public string phone { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "phonea")]
        public string phonea { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "fax")]
        public string fax { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "e_mail")]
        public string e_mail { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "web_site")]
        public string web_site { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "bankaccno")]
        public string bankaccno { get; set; }
        /// <summary>
        /// region is a plain string with no attribute linking it to RegionTbl; matching it against
        /// RegionEntity.region, whose key is also a string, is left to calling code. area, agent
        /// and business below are likewise bare strings, though DbContext offers AreaTbl, AgentTbl
        /// and BusinessTbl.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "region")]
        public string region { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "area")]
        public string area { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "agent")]
        public string agent { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "business")]
        public string business { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "term")]
        public string term { get; set; }
        /// <summary>
        /// crlimit is decimal, like most numeric properties here (icode is the only int), so sums
        /// and comparisons of these values keep base-10 digits exactly instead of drifting as
        /// double would.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "crlimit")]
        public decimal crlimit { get; set; }
        /// <summary>
        /// currcode, currency, currency1 and currency2 are four independent string columns; nothing
        /// in this class keeps them consistent with each other.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "currcode")]
        public string currcode { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "currency")]
        public string currency { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "currency1")]
        public string currency1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "currency2")]
        public string currency2 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "point_bf")]
        public decimal point_bf { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "autopay")]
        public string autopay { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "lc_ex")]
        public decimal lc_ex { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "ct_group")]
        public string ct_group { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "temp")]
        public decimal temp { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "target")]
        public decimal target { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "mod_del")]
        public string mod_del { get; set; }
        /// <summary>
        /// arrem1 to arrem4 repeat the four-column pattern; each is a separate string, and any of
        /// them may be null when unset.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "arrem1")]
        public string arrem1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "arrem2")]
        public string arrem2 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "arrem3")]
        public string arrem3 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "arrem4")]
        public string arrem4 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "groupto")]
        public string groupto { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "status")]
        public string status { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "cust_type")]
        public string cust_type { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "accstatus")]
        public string accstatus { get; set; }
        /// <summary>
        /// date, cr_ap_date, duedate and gstdate are non-nullable DateTime, so an unset value
        /// cannot be told apart from DateTime.MinValue; a check for an unset date compares against
        /// that value.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "date")]
        public DateTime date { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "invlimit")]
        public decimal invlimit { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "termexceed")]
        public string termexceed { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "channel")]
        public string channel { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "salec")]
        public string salec { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "salecnc")]
        public string salecnc { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "term_in_m")]
        public decimal term_in_m { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "cr_ap_ref")]
        public string cr_ap_ref { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "cr_ap_date")]
        public DateTime cr_ap_date { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "collateral")]
        public string collateral { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "guarantor")]
        public string guarantor { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "dispec_cat")]
        public string dispec_cat { get; set; }
        /// <summary>
        /// dispec1 to dispec3 are three decimal columns alongside the string dispec_cat; each
        /// starts at zero on a new entity.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "dispec1")]
        public decimal dispec1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "dispec2")]
        public decimal dispec2 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "dispec3")]
        public decimal dispec3 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "commperc")]
        public decimal commperc { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "outstand")]
        public decimal outstand { get; set; }
        /// <summary>
        /// ngst_cust is one of four bool columns here, with gstbdrf, taxexempt and paylink; as a
        /// value type it can't be null, so false stands both for a false column and for one never
        /// set.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "ngst_cust")]
        public bool ngst_cust { get; set; }
        /// <summary>
        /// personic1, position1, dept1 and contact1 carry a 1 suffix, yet this class declares no
        /// second set; adding one means new properties and attributes, with column names matched to
        /// the table.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "personic1")]
        public string personic1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "position1")]
        public string position1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "dept1")]
        public string dept1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "contact1")]
        public string contact1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "duedate")]
        public DateTime duedate { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "overdue")]
        public decimal overdue { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "sitename")]
        public string sitename { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "siteadd1")]
        public string siteadd1 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "siteadd2")]
        public string siteadd2 { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "edited")]
        public string edited { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "acc_code")]
        public string acc_code { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "prov_disc")]
        public decimal prov_disc { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "foot_disc")]
        public decimal foot_disc { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "classcode")]
        public string classcode { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "comuen")]
        public string comuen { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "bankcode")]
        public string bankcode { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "gstregno")]
        public string gstregno { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "gstdate")]
        public DateTime gstdate { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "rmcdno")]
        public string rmcdno { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "taxcode")]
        public string taxcode { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "branchcode")]
        public string branchcode { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "branchname")]
        public string branchname { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "branchdesp")]
        public string branchdesp { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "clustcode")]
        public string clustcode { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "clustname")]
        public string clustname { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "dealername")]
        public string dealername { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "gender")]
        public string gender { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "race")]
        public string race { get; set; }
        /// <summary>
        /// icode is the only int property in the class; every other numeric one is decimal, so
        /// values assigned to it must fit the 32-bit signed range, for example at most
        /// 2,147,483,647.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "icode")]
        public int icode { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "filestat")]
        public string filestat { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "da_flag")]
        public string da_flag { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "bankacctn")]
        public string bankacctn { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "partbankn")]
        public string partbankn { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "partacctn")]
        public string partacctn { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "partstat")]
        public string partstat { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "gstbdrf")]
        public bool gstbdrf { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "slregno")]
        public string slregno { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "svregno")]
        public string svregno { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "taxexempt")]
        public bool taxexempt { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "taxrefno")]
        public string taxrefno { get; set; }
        /// <summary>
        /// paylink is the last mapped property; further columns in this class follow the same
        /// pattern, a property tagged with DbField and a VfpDbField naming the column.
        /// </summary>
        [DbField()]
        [VfpDbField(FieldName = "paylink")]
        public bool paylink { get; set; }
    }
}
