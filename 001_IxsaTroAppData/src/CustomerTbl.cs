/*
 * Maps customer records to the ARCUST table. CustomerTbl adds nothing to DbBaseTable, so customers
 * go through the same insert, update, GetAll, Get and Delete calls as the smaller tables and are
 * keyed by custno. CustomerEntity is a flat set of properties, each tied to one column by
 * VfpDbField with a matching FieldName, and only custno is marked primary. Value-type properties
 * (decimal, bool, int, DateTime) cannot hold null, so a new entity carries their defaults unless
 * they are set.
 */
using System;
using IxsaTro.Data;
using IxsaTro.Data.Attributes;
using IxsaTro.Data.DbConnectors.Vfp;
using IxsaTro.Data.Interfaces;
using IxsaTro.Data.Extensions;

namespace IxsaTro.App.Data
{
    #region Interfaces

    #endregion

    #region Public Classes

    public class CustomerTbl : DbBaseTable<CustomerEntity>
    {
        /// <summary>
        /// Internal like the other table constructors, so it can only be called from within this
        /// assembly.
        /// </summary>
        internal CustomerTbl(IDbConnector connector) : base(connector)
        {
        }
    }

    [VfpDbTable(TableName = "ARCUST")]
    [DbTable]
    public class CustomerEntity : DbChangeTracableEntity
    {
        /// <summary>
        /// edi_id is declared first but is not the key: it has Primary = false while custno has
        /// true, so declaration order does not choose the key.
        /// </summary>
        [VfpDbField(FieldName = "edi_id")]
        [DbField(Primary = false)]

        public string edi_id { get; set; }

        /// <summary>
        /// custno is the only primary field, so it is the single string that CustomerTbl.Get and
        /// Delete take; a customer cannot be fetched or deleted through those calls by any other
        /// field.
        /// </summary>
        [VfpDbField(FieldName = "custno")]
        [DbField(Primary = true)]

        public string custno { get; set; }

        [VfpDbField(FieldName = "name")]
        [DbField(Primary = false)]

        public string name { get; set; }

        [VfpDbField(FieldName = "name2")]
        [DbField(Primary = false)]

        public string name2 { get; set; }

        /// <summary>
        /// add1 to add4 hold one address as four fixed columns, and daddr1 to daddr4 with dattn
        /// hold a second, separate one; each line is its own property, so adding a fifth line means
        /// adding a new property and column.
        /// </summary>
        [VfpDbField(FieldName = "add1")]
        [DbField(Primary = false)]

        public string add1 { get; set; }

        [VfpDbField(FieldName = "add2")]
        [DbField(Primary = false)]

        public string add2 { get; set; }

        [VfpDbField(FieldName = "add3")]
        [DbField(Primary = false)]

        public string add3 { get; set; }

        [VfpDbField(FieldName = "add4")]
        [DbField(Primary = false)]

        public string add4 { get; set; }

        [VfpDbField(FieldName = "attn")]
        [DbField(Primary = false)]

        public string attn { get; set; }

        [VfpDbField(FieldName = "daddr1")]
        [DbField(Primary = false)]

        public string daddr1 { get; set; }

        [VfpDbField(FieldName = "daddr2")]
        [DbField(Primary = false)]

        public string daddr2 { get; set; }

        [VfpDbField(FieldName = "daddr3")]
        [DbField(Primary = false)]

        public string daddr3 { get; set; }

        [VfpDbField(FieldName = "daddr4")]
        [DbField(Primary = false)]

        public string daddr4 { get; set; }

        [VfpDbField(FieldName = "dattn")]
        [DbField(Primary = false)]

        public string dattn { get; set; }

        [VfpDbField(FieldName = "contact")]
        [DbField(Primary = false)]

        public string contact { get; set; }

        /// <summary>
        /// phone and phonea are separate string columns; as strings they keep whatever formatting
        /// is given and are null on a new entity.
        /// </summary>
        [VfpDbField(FieldName = "phone")]
        [DbField(Primary = false)]

        public string phone { get; set; }

        [VfpDbField(FieldName = "phonea")]
        [DbField(Primary = false)]

        public string phonea { get; set; }

        [VfpDbField(FieldName = "fax")]
        [DbField(Primary = false)]

        public string fax { get; set; }

        [VfpDbField(FieldName = "e_mail")]
        [DbField(Primary = false)]

        public string e_mail { get; set; }

        [VfpDbField(FieldName = "web_site")]
        [DbField(Primary = false)]

        public string web_site { get; set; }

        [VfpDbField(FieldName = "bankaccno")]
        [DbField(Primary = false)]

        public string bankaccno { get; set; }

        /// <summary>
        /// area, agent and business hold codes in columns named like the keys of AreaEntity,
        /// AgentEntity and BusinessEntity; nothing in this class checks that a matching row exists.
        /// </summary>
        [VfpDbField(FieldName = "region")]
        [DbField(Primary = false)]

        public string region { get; set; }

        [VfpDbField(FieldName = "area")]
        [DbField(Primary = false)]

        public string area { get; set; }

        [VfpDbField(FieldName = "agent")]
        [DbField(Primary = false)]

        public string agent { get; set; }

        [VfpDbField(FieldName = "business")]
        [DbField(Primary = false)]

        public string business { get; set; }

        /// <summary>
        /// term is a string, while term_in_m further down is a decimal; they are separate columns,
        /// and neither is derived from the other here.
        /// </summary>
        [VfpDbField(FieldName = "term")]
        [DbField(Primary = false)]

        public string term { get; set; }

        /// <summary>
        /// crlimit and the other decimal amounts default to 0, so a customer inserted without a
        /// limit reaches the connector with 0 rather than an empty value.
        /// </summary>
        [VfpDbField(FieldName = "crlimit")]
        [DbField(Primary = false)]

        public decimal crlimit { get; set; }

        /// <summary>
        /// currcode, currency, currency1 and currency2 are four independent string columns; none is
        /// computed from another here.
        /// </summary>
        [VfpDbField(FieldName = "currcode")]
        [DbField(Primary = false)]

        public string currcode { get; set; }

        [VfpDbField(FieldName = "currency")]
        [DbField(Primary = false)]

        public string currency { get; set; }

        [VfpDbField(FieldName = "currency1")]
        [DbField(Primary = false)]

        public string currency1 { get; set; }

        [VfpDbField(FieldName = "currency2")]
        [DbField(Primary = false)]

        public string currency2 { get; set; }

        [VfpDbField(FieldName = "point_bf")]
        [DbField(Primary = false)]

        public decimal point_bf { get; set; }

        [VfpDbField(FieldName = "autopay")]
        [DbField(Primary = false)]

        public string autopay { get; set; }

        [VfpDbField(FieldName = "lc_ex")]
        [DbField(Primary = false)]

        public decimal lc_ex { get; set; }

        [VfpDbField(FieldName = "ct_group")]
        [DbField(Primary = false)]

        public string ct_group { get; set; }

        [VfpDbField(FieldName = "temp")]
        [DbField(Primary = false)]

        public decimal temp { get; set; }

        /// <summary>
        /// target shares its column name with AgentEntity.target and AreaEntity.target, but each
        /// sits in its own table, and nothing here sums or compares them.
        /// </summary>
        [VfpDbField(FieldName = "target")]
        [DbField(Primary = false)]

        public decimal target { get; set; }

        [VfpDbField(FieldName = "mod_del")]
        [DbField(Primary = false)]

        public string mod_del { get; set; }

        /// <summary>
        /// arrem1 to arrem4 are four fixed string columns and follow the same one-column-per-line
        /// pattern as the address fields.
        /// </summary>
        [VfpDbField(FieldName = "arrem1")]
        [DbField(Primary = false)]

        public string arrem1 { get; set; }

        [VfpDbField(FieldName = "arrem2")]
        [DbField(Primary = false)]

        public string arrem2 { get; set; }

        [VfpDbField(FieldName = "arrem3")]
        [DbField(Primary = false)]

        public string arrem3 { get; set; }

        [VfpDbField(FieldName = "arrem4")]
        [DbField(Primary = false)]

        public string arrem4 { get; set; }

        [VfpDbField(FieldName = "groupto")]
        [DbField(Primary = false)]

        public string groupto { get; set; }

        [VfpDbField(FieldName = "status")]
        [DbField(Primary = false)]

        public string status { get; set; }

        [VfpDbField(FieldName = "cust_type")]
        [DbField(Primary = false)]

        public string cust_type { get; set; }

        [VfpDbField(FieldName = "accstatus")]
        [DbField(Primary = false)]

        public string accstatus { get; set; }

        /// <summary>
        /// date is a non-nullable DateTime, so a new entity holds DateTime.MinValue until it is
        /// set; the same holds for cr_ap_date, duedate and gstdate.
        /// </summary>
        [VfpDbField(FieldName = "date")]
        [DbField(Primary = false)]

        public DateTime date { get; set; }

        [VfpDbField(FieldName = "invlimit")]
        [DbField(Primary = false)]

        public decimal invlimit { get; set; }

        [VfpDbField(FieldName = "termexceed")]
        [DbField(Primary = false)]

        public string termexceed { get; set; }

        [VfpDbField(FieldName = "channel")]
        [DbField(Primary = false)]

        public string channel { get; set; }

        [VfpDbField(FieldName = "salec")]
        [DbField(Primary = false)]

        public string salec { get; set; }

        [VfpDbField(FieldName = "salecnc")]
        [DbField(Primary = false)]

        public string salecnc { get; set; }

        [VfpDbField(FieldName = "term_in_m")]
        [DbField(Primary = false)]

        public decimal term_in_m { get; set; }

        [VfpDbField(FieldName = "cr_ap_ref")]
        [DbField(Primary = false)]

        public string cr_ap_ref { get; set; }

        /// <summary>
        /// cr_ap_date pairs by column name with cr_ap_ref above, but nothing here requires one to
        /// be set when the other is.
        /// </summary>
        [VfpDbField(FieldName = "cr_ap_date")]
        [DbField(Primary = false)]

        public DateTime cr_ap_date { get; set; }

        [VfpDbField(FieldName = "collateral")]
        [DbField(Primary = false)]

        public string collateral { get; set; }

        [VfpDbField(FieldName = "guarantor")]
        [DbField(Primary = false)]

        public string guarantor { get; set; }

        [VfpDbField(FieldName = "dispec_cat")]
        [DbField(Primary = false)]

        public string dispec_cat { get; set; }

        /// <summary>
        /// dispec1 to dispec3 are three decimal columns next to the string dispec_cat, and each
        /// defaults to 0.
        /// </summary>
        [VfpDbField(FieldName = "dispec1")]
        [DbField(Primary = false)]

        public decimal dispec1 { get; set; }

        [VfpDbField(FieldName = "dispec2")]
        [DbField(Primary = false)]

        public decimal dispec2 { get; set; }

        [VfpDbField(FieldName = "dispec3")]
        [DbField(Primary = false)]

        public decimal dispec3 { get; set; }

        [VfpDbField(FieldName = "commperc")]
        [DbField(Primary = false)]

        public decimal commperc { get; set; }

        /// <summary>
        /// outstand and overdue are plain stored decimals: this class does not compute them from
        /// other fields, so they hold whatever was last read or set.
        /// </summary>
        [VfpDbField(FieldName = "outstand")]
        [DbField(Primary = false)]

        public decimal outstand { get; set; }

        /// <summary>
        /// ngst_cust is a bool, so it can only be true or false and starts false on a new entity;
        /// gstbdrf, taxexempt and paylink behave the same way.
        /// </summary>
        [VfpDbField(FieldName = "ngst_cust")]
        [DbField(Primary = false)]

        public bool ngst_cust { get; set; }

        /// <summary>
        /// personic1, position1, dept1 and contact1 form one numbered set of columns, and this
        /// class has no second set.
        /// </summary>
        [VfpDbField(FieldName = "personic1")]
        [DbField(Primary = false)]

        public string personic1 { get; set; }

        [VfpDbField(FieldName = "position1")]
        [DbField(Primary = false)]

        public string position1 { get; set; }

        [VfpDbField(FieldName = "dept1")]
        [DbField(Primary = false)]

        public string dept1 { get; set; }

        [VfpDbField(FieldName = "contact1")]
        [DbField(Primary = false)]

        public string contact1 { get; set; }

        [VfpDbField(FieldName = "duedate")]
        [DbField(Primary = false)]

        public DateTime duedate { get; set; }

        [VfpDbField(FieldName = "overdue")]
        [DbField(Primary = false)]

        public decimal overdue { get; set; }

        /// <summary>
        /// sitename, siteadd1 and siteadd2 form a third address block with two lines, fewer than
        /// the four of the add and daddr blocks.
        /// </summary>
        [VfpDbField(FieldName = "sitename")]
        [DbField(Primary = false)]

        public string sitename { get; set; }

        [VfpDbField(FieldName = "siteadd1")]
        [DbField(Primary = false)]

        public string siteadd1 { get; set; }

        [VfpDbField(FieldName = "siteadd2")]
        [DbField(Primary = false)]

        public string siteadd2 { get; set; }

        [VfpDbField(FieldName = "edited")]
        [DbField(Primary = false)]

        public string edited { get; set; }

        [VfpDbField(FieldName = "acc_code")]
        [DbField(Primary = false)]

        public string acc_code { get; set; }

        [VfpDbField(FieldName = "prov_disc")]
        [DbField(Primary = false)]

        public decimal prov_disc { get; set; }

        [VfpDbField(FieldName = "foot_disc")]
        [DbField(Primary = false)]

        public decimal foot_disc { get; set; }

        [VfpDbField(FieldName = "classcode")]
        [DbField(Primary = false)]

        public string classcode { get; set; }

        [VfpDbField(FieldName = "comuen")]
        [DbField(Primary = false)]

        public string comuen { get; set; }

        /// <summary>
        /// bankcode uses the column name of BankEntity's key, and as a string it can be passed
        /// straight to BankTbl.Get; no link is enforced here.
        /// </summary>
        [VfpDbField(FieldName = "bankcode")]
        [DbField(Primary = false)]

        public string bankcode { get; set; }

        [VfpDbField(FieldName = "gstregno")]
        [DbField(Primary = false)]

        public string gstregno { get; set; }

        [VfpDbField(FieldName = "gstdate")]
        [DbField(Primary = false)]

        public DateTime gstdate { get; set; }

        [VfpDbField(FieldName = "rmcdno")]
        [DbField(Primary = false)]

        public string rmcdno { get; set; }

        [VfpDbField(FieldName = "taxcode")]
        [DbField(Primary = false)]

        public string taxcode { get; set; }

        /// <summary>
        /// branchcode, branchname and branchdesp are separate strings; branchname is not looked up
        /// from branchcode here.
        /// </summary>
        [VfpDbField(FieldName = "branchcode")]
        [DbField(Primary = false)]

        public string branchcode { get; set; }

        [VfpDbField(FieldName = "branchname")]
        [DbField(Primary = false)]

        public string branchname { get; set; }

        [VfpDbField(FieldName = "branchdesp")]
        [DbField(Primary = false)]

        public string branchdesp { get; set; }

        [VfpDbField(FieldName = "clustcode")]
        [DbField(Primary = false)]

        public string clustcode { get; set; }

        [VfpDbField(FieldName = "clustname")]
        [DbField(Primary = false)]

        public string clustname { get; set; }

        [VfpDbField(FieldName = "dealername")]
        [DbField(Primary = false)]

        public string dealername { get; set; }

        [VfpDbField(FieldName = "gender")]
        [DbField(Primary = false)]

        public string gender { get; set; }

        [VfpDbField(FieldName = "race")]
        [DbField(Primary = false)]

        public string race { get; set; }

        /// <summary>
        /// icode is the only int field, so it cannot hold a fraction and starts at 0.
        /// </summary>
        [VfpDbField(FieldName = "icode")]
        [DbField(Primary = false)]

        public int icode { get; set; }

        [VfpDbField(FieldName = "filestat")]
        [DbField(Primary = false)]

        public string filestat { get; set; }

        [VfpDbField(FieldName = "da_flag")]
        [DbField(Primary = false)]

        public string da_flag { get; set; }

        /// <summary>
        /// bankacctn, partbankn, partacctn and partstat are four separate string columns; bankacctn
        /// is distinct from bankaccno above.
        /// </summary>
        [VfpDbField(FieldName = "bankacctn")]
        [DbField(Primary = false)]

        public string bankacctn { get; set; }

        [VfpDbField(FieldName = "partbankn")]
        [DbField(Primary = false)]

        public string partbankn { get; set; }

        [VfpDbField(FieldName = "partacctn")]
        [DbField(Primary = false)]

        public string partacctn { get; set; }

        [VfpDbField(FieldName = "partstat")]
        [DbField(Primary = false)]

        public string partstat { get; set; }

        [VfpDbField(FieldName = "gstbdrf")]
        [DbField(Primary = false)]

        public bool gstbdrf { get; set; }

        [VfpDbField(FieldName = "slregno")]
        [DbField(Primary = false)]

        public string slregno { get; set; }

        [VfpDbField(FieldName = "svregno")]
        [DbField(Primary = false)]

        public string svregno { get; set; }

        [VfpDbField(FieldName = "taxexempt")]
        [DbField(Primary = false)]

        public bool taxexempt { get; set; }

        [VfpDbField(FieldName = "taxrefno")]
        [DbField(Primary = false)]

        public string taxrefno { get; set; }

        /// <summary>
        /// paylink is the last mapped column; a new column needs both a property and a VfpDbField
        /// whose FieldName matches the ARCUST column.
        /// </summary>
        [VfpDbField(FieldName = "paylink")]
        [DbField(Primary = false)]

        public bool paylink { get; set; }

    }

    #endregion
}
