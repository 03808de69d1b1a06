/*
 * Exposes a customer record to COM clients by wrapping an app-layer CustomerEntity. Every
 * IEntityARCUST property reads or writes the member of the same name on the wrapped AppEntity, so
 * the wrapper holds no field data of its own. The table classes build the wrapper and assign
 * AppEntity in CreateEntity, Get, GetAll, Insert and Update, and only after that do property calls
 * work. The static column table describes the underlying Visual FoxPro table.
 * GetDataStructureArray hands it to the base class, which combines it with the class type to build
 * a property mapper. That mapper is kept in a static field shared by all wrappers of
 * CustomerEntity.
 */
using System;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
	/// <summary>
	/// Entity class EntityARCUST.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.Guid("0C3B4A80-418F-4D7E-83FE-841A6AA7DB8A")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ProgId("IxsaTro.COM.App.Entities.EntityARCUST")]
	public class EntityARCUST : DbChangeTracableEntity<global::IxsaTro.App.Data.CustomerEntity>, IEntityARCUST
 	{
	#region Properties of IEntityARCUST :
		/// <summary>
		/// This is the pattern for every property below. The getter returns, and the setter stores,
		/// the same-named member of AppEntity, with no conversion, trimming or validation in
		/// between. A value set here is therefore seen at once by any other code that holds the
		/// same CustomerEntity instance.
		/// </summary>
		public string edi_id
		{
			get
			{
				// Each call reads through AppEntity. If the wrapper was created with new() and
				// AppEntity was never assigned, this dereference throws NullReferenceException.
				// That is why the table methods set AppEntity right after constructing each
				// wrapper.
				return this.AppEntity.edi_id;
			}
			set
			{
				// Nothing here limits length. EDI_ID is declared as a 12-character column in the
				// structure array, but a longer string is stored at full length on the app entity.
				this.AppEntity.edi_id = value;
			}
		}

		public string custno
		{
			get
			{
				return this.AppEntity.custno;
			}
			set
			{
				this.AppEntity.custno = value;
			}
		}

		public string name
		{
			get
			{
				return this.AppEntity.name;
			}
			set
			{
				this.AppEntity.name = value;
			}
		}

		public string name2
		{
			get
			{
				return this.AppEntity.name2;
			}
			set
			{
				this.AppEntity.name2 = value;
			}
		}

		public string add1
		{
			get
			{
				return this.AppEntity.add1;
			}
			set
			{
				this.AppEntity.add1 = value;
			}
		}

		public string add2
		{
			get
			{
				return this.AppEntity.add2;
			}
			set
			{
				this.AppEntity.add2 = value;
			}
		}

		public string add3
		{
			get
			{
				return this.AppEntity.add3;
			}
			set
			{
				this.AppEntity.add3 = value;
			}
		}

		public string add4
		{
			get
			{
				return this.AppEntity.add4;
			}
			set
			{
				this.AppEntity.add4 = value;
			}
		}

		public string attn
		{
			get
			{
				return this.AppEntity.attn;
			}
			set
			{
				this.AppEntity.attn = value;
			}
		}

		public string daddr1
		{
			get
			{
				return this.AppEntity.daddr1;
			}
			set
			{
				this.AppEntity.daddr1 = value;
			}
		}

		public string daddr2
		{
			get
			{
				return this.AppEntity.daddr2;
			}
			set
			{
				this.AppEntity.daddr2 = value;
			}
		}

		public string daddr3
		{
			get
			{
				return this.AppEntity.daddr3;
			}
			set
			{
				this.AppEntity.daddr3 = value;
			}
		}

		public string daddr4
		{
			get
			{
				return this.AppEntity.daddr4;
			}
			set
			{
				this.AppEntity.daddr4 = value;
			}
		}

		public string dattn
		{
			get
			{
				return this.AppEntity.dattn;
			}
			set
			{
				this.AppEntity.dattn = value;
			}
		}

		public string contact
		{
			get
			{
				return this.AppEntity.contact;
			}
			set
			{
				this.AppEntity.contact = value;
			}
		}

		public string phone
		{
			get
			{
				return this.AppEntity.phone;
			}
			set
			{
				this.AppEntity.phone = value;
			}
		}

		public string phonea
		{
			get
			{
				return this.AppEntity.phonea;
			}
			set
			{
				this.AppEntity.phonea = value;
			}
		}

		public string fax
		{
			get
			{
				return this.AppEntity.fax;
			}
			set
			{
				this.AppEntity.fax = value;
			}
		}

		public string e_mail
		{
			get
			{
				return this.AppEntity.e_mail;
			}
			set
			{
				this.AppEntity.e_mail = value;
			}
		}

		public string web_site
		{
			get
			{
				return this.AppEntity.web_site;
			}
			set
			{
				this.AppEntity.web_site = value;
			}
		}

		public string bankaccno
		{
			get
			{
				return this.AppEntity.bankaccno;
			}
			set
			{
				this.AppEntity.bankaccno = value;
			}
		}

		public string region
		{
			get
			{
				return this.AppEntity.region;
			}
			set
			{
				this.AppEntity.region = value;
			}
		}

		public string area
		{
			get
			{
				return this.AppEntity.area;
			}
			set
			{
				this.AppEntity.area = value;
			}
		}

		public string agent
		{
			get
			{
				return this.AppEntity.agent;
			}
			set
			{
				this.AppEntity.agent = value;
			}
		}

		public string business
		{
			get
			{
				return this.AppEntity.business;
			}
			set
			{
				this.AppEntity.business = value;
			}
		}

		public string term
		{
			get
			{
				return this.AppEntity.term;
			}
			set
			{
				this.AppEntity.term = value;
			}
		}

		/// <summary>
		/// CRLIMIT is declared as numeric with width 19 and 2 decimals. The setter passes the
		/// decimal unchanged, so a value such as 1234.567 keeps its third decimal place on the app
		/// entity.
		/// </summary>
		public decimal crlimit
		{
			get
			{
				return this.AppEntity.crlimit;
			}
			set
			{
				this.AppEntity.crlimit = value;
			}
		}

		public string currcode
		{
			get
			{
				return this.AppEntity.currcode;
			}
			set
			{
				this.AppEntity.currcode = value;
			}
		}

		public string currency
		{
			get
			{
				return this.AppEntity.currency;
			}
			set
			{
				this.AppEntity.currency = value;
			}
		}

		public string currency1
		{
			get
			{
				return this.AppEntity.currency1;
			}
			set
			{
				this.AppEntity.currency1 = value;
			}
		}

		public string currency2
		{
			get
			{
				return this.AppEntity.currency2;
			}
			set
			{
				this.AppEntity.currency2 = value;
			}
		}

		public decimal point_bf
		{
			get
			{
				return this.AppEntity.point_bf;
			}
			set
			{
				this.AppEntity.point_bf = value;
			}
		}

		/// <summary>
		/// AUTOPAY, STATUS, ACCSTATUS, TERMEXCEED, DISPEC_CAT, EDITED, FILESTAT and DA_FLAG are all
		/// single-character C columns. They are exposed as plain strings, and no length check is
		/// made at this layer.
		/// </summary>
		public string autopay
		{
			get
			{
				return this.AppEntity.autopay;
			}
			set
			{
				this.AppEntity.autopay = value;
			}
		}

		/// <summary>
		/// LC_EX is a numeric column of width 1 with no decimals, yet it is exposed as decimal like
		/// the other N columns. The property type alone therefore does not show that only one digit
		/// fits the column.
		/// </summary>
		public decimal lc_ex
		{
			get
			{
				return this.AppEntity.lc_ex;
			}
			set
			{
				this.AppEntity.lc_ex = value;
			}
		}

		public string ct_group
		{
			get
			{
				return this.AppEntity.ct_group;
			}
			set
			{
				this.AppEntity.ct_group = value;
			}
		}

		public decimal temp
		{
			get
			{
				return this.AppEntity.temp;
			}
			set
			{
				this.AppEntity.temp = value;
			}
		}

		public decimal target
		{
			get
			{
				return this.AppEntity.target;
			}
			set
			{
				this.AppEntity.target = value;
			}
		}

		public string mod_del
		{
			get
			{
				return this.AppEntity.mod_del;
			}
			set
			{
				this.AppEntity.mod_del = value;
			}
		}

		public string arrem1
		{
			get
			{
				return this.AppEntity.arrem1;
			}
			set
			{
				this.AppEntity.arrem1 = value;
			}
		}

		public string arrem2
		{
			get
			{
				return this.AppEntity.arrem2;
			}
			set
			{
				this.AppEntity.arrem2 = value;
			}
		}

		public string arrem3
		{
			get
			{
				return this.AppEntity.arrem3;
			}
			set
			{
				this.AppEntity.arrem3 = value;
			}
		}

		public string arrem4
		{
			get
			{
				return this.AppEntity.arrem4;
			}
			set
			{
				this.AppEntity.arrem4 = value;
			}
		}

		public string groupto
		{
			get
			{
				return this.AppEntity.groupto;
			}
			set
			{
				this.AppEntity.groupto = value;
			}
		}

		public string status
		{
			get
			{
				return this.AppEntity.status;
			}
			set
			{
				this.AppEntity.status = value;
			}
		}

		public string cust_type
		{
			get
			{
				return this.AppEntity.cust_type;
			}
			set
			{
				this.AppEntity.cust_type = value;
			}
		}

		public string accstatus
		{
			get
			{
				return this.AppEntity.accstatus;
			}
			set
			{
				this.AppEntity.accstatus = value;
			}
		}

		/// <summary>
		/// D columns map to DateTime, a value type, so this property cannot return null. Whatever
		/// DateTime the app entity holds for an unset date is passed on unchanged.
		/// </summary>
		public DateTime date
		{
			get
			{
				return this.AppEntity.date;
			}
			set
			{
				this.AppEntity.date = value;
			}
		}

		public decimal invlimit
		{
			get
			{
				return this.AppEntity.invlimit;
			}
			set
			{
				this.AppEntity.invlimit = value;
			}
		}

		public string termexceed
		{
			get
			{
				return this.AppEntity.termexceed;
			}
			set
			{
				this.AppEntity.termexceed = value;
			}
		}

		public string channel
		{
			get
			{
				return this.AppEntity.channel;
			}
			set
			{
				this.AppEntity.channel = value;
			}
		}

		public string salec
		{
			get
			{
				return this.AppEntity.salec;
			}
			set
			{
				this.AppEntity.salec = value;
			}
		}

		public string salecnc
		{
			get
			{
				return this.AppEntity.salecnc;
			}
			set
			{
				this.AppEntity.salecnc = value;
			}
		}

		/// <summary>
		/// TERM_IN_M is N with width 2 and no decimals, so the column takes whole numbers of at
		/// most two characters. The decimal property still accepts fractions and larger values.
		/// </summary>
		public decimal term_in_m
		{
			get
			{
				return this.AppEntity.term_in_m;
			}
			set
			{
				this.AppEntity.term_in_m = value;
			}
		}

		public string cr_ap_ref
		{
			get
			{
				return this.AppEntity.cr_ap_ref;
			}
			set
			{
				this.AppEntity.cr_ap_ref = value;
			}
		}

		public DateTime cr_ap_date
		{
			get
			{
				return this.AppEntity.cr_ap_date;
			}
			set
			{
				this.AppEntity.cr_ap_date = value;
			}
		}

		public string collateral
		{
			get
			{
				return this.AppEntity.collateral;
			}
			set
			{
				this.AppEntity.collateral = value;
			}
		}

		public string guarantor
		{
			get
			{
				return this.AppEntity.guarantor;
			}
			set
			{
				this.AppEntity.guarantor = value;
			}
		}

		public string dispec_cat
		{
			get
			{
				return this.AppEntity.dispec_cat;
			}
			set
			{
				this.AppEntity.dispec_cat = value;
			}
		}

		/// <summary>
		/// DISPEC1 to DISPEC3, COMMPERC, PROV_DISC and FOOT_DISC all share the N, 5, 2 shape, which
		/// fits a value such as 12.50. That is far narrower than the N, 19, 2 amount columns like
		/// OUTSTAND and INVLIMIT.
		/// </summary>
		public decimal dispec1
		{
			get
			{
				return this.AppEntity.dispec1;
			}
			set
			{
				this.AppEntity.dispec1 = value;
			}
		}

		public decimal dispec2
		{
			get
			{
				return this.AppEntity.dispec2;
			}
			set
			{
				this.AppEntity.dispec2 = value;
			}
		}

		public decimal dispec3
		{
			get
			{
				return this.AppEntity.dispec3;
			}
			set
			{
				this.AppEntity.dispec3 = value;
			}
		}

		public decimal commperc
		{
			get
			{
				return this.AppEntity.commperc;
			}
			set
			{
				this.AppEntity.commperc = value;
			}
		}

		public decimal outstand
		{
			get
			{
				return this.AppEntity.outstand;
			}
			set
			{
				this.AppEntity.outstand = value;
			}
		}

		/// <summary>
		/// The four L columns, NGST_CUST, GSTBDRF, TAXEXEMPT and PAYLINK, are exposed as bool. COM
		/// clients therefore see true or false, not a character flag.
		/// </summary>
		public bool ngst_cust
		{
			get
			{
				return this.AppEntity.ngst_cust;
			}
			set
			{
				this.AppEntity.ngst_cust = value;
			}
		}

		public string personic1
		{
			get
			{
				return this.AppEntity.personic1;
			}
			set
			{
				this.AppEntity.personic1 = value;
			}
		}

		public string position1
		{
			get
			{
				return this.AppEntity.position1;
			}
			set
			{
				this.AppEntity.position1 = value;
			}
		}

		public string dept1
		{
			get
			{
				return this.AppEntity.dept1;
			}
			set
			{
				this.AppEntity.dept1 = value;
			}
		}

		public string contact1
		{
			get
			{
				return this.AppEntity.contact1;
			}
			set
			{
				this.AppEntity.contact1 = value;
			}
		}

		public DateTime duedate
		{
			get
			{
				return this.AppEntity.duedate;
			}
			set
			{
				this.AppEntity.duedate = value;
			}
		}

		/// <summary>
		/// OVERDUE is N with width 5 and no decimals, so the column holds whole numbers only. This
		/// sets it apart from the amount columns, which carry 2 places.
		/// </summary>
		public decimal overdue
		{
			get
			{
				return this.AppEntity.overdue;
			}
			set
			{
				this.AppEntity.overdue = value;
			}
		}

		public string sitename
		{
			get
			{
				return this.AppEntity.sitename;
			}
			set
			{
				this.AppEntity.sitename = value;
			}
		}

		public string siteadd1
		{
			get
			{
				return this.AppEntity.siteadd1;
			}
			set
			{
				this.AppEntity.siteadd1 = value;
			}
		}

		public string siteadd2
		{
			get
			{
				return this.AppEntity.siteadd2;
			}
			set
			{
				this.AppEntity.siteadd2 = value;
			}
		}

		public string edited
		{
			get
			{
				return this.AppEntity.edited;
			}
			set
			{
				this.AppEntity.edited = value;
			}
		}

		public string acc_code
		{
			get
			{
				return this.AppEntity.acc_code;
			}
			set
			{
				this.AppEntity.acc_code = value;
			}
		}

		public decimal prov_disc
		{
			get
			{
				return this.AppEntity.prov_disc;
			}
			set
			{
				this.AppEntity.prov_disc = value;
			}
		}

		public decimal foot_disc
		{
			get
			{
				return this.AppEntity.foot_disc;
			}
			set
			{
				this.AppEntity.foot_disc = value;
			}
		}

		public string classcode
		{
			get
			{
				return this.AppEntity.classcode;
			}
			set
			{
				this.AppEntity.classcode = value;
			}
		}

		public string comuen
		{
			get
			{
				return this.AppEntity.comuen;
			}
			set
			{
				this.AppEntity.comuen = value;
			}
		}

		public string bankcode
		{
			get
			{
				return this.AppEntity.bankcode;
			}
			set
			{
				this.AppEntity.bankcode = value;
			}
		}

		public string gstregno
		{
			get
			{
				return this.AppEntity.gstregno;
			}
			set
			{
				this.AppEntity.gstregno = value;
			}
		}

		public DateTime gstdate
		{
			get
			{
				return this.AppEntity.gstdate;
			}
			set
			{
				this.AppEntity.gstdate = value;
			}
		}

		public string rmcdno
		{
			get
			{
				return this.AppEntity.rmcdno;
			}
			set
			{
				this.AppEntity.rmcdno = value;
			}
		}

		public string taxcode
		{
			get
			{
				return this.AppEntity.taxcode;
			}
			set
			{
				this.AppEntity.taxcode = value;
			}
		}

		public string branchcode
		{
			get
			{
				return this.AppEntity.branchcode;
			}
			set
			{
				this.AppEntity.branchcode = value;
			}
		}

		/// <summary>
		/// In the structure array, CREATED_BY, UPDATED_BY, CREATED_ON and UPDATED_ON sit between
		/// BRANCHNAME and BRANCHDESP. This class has no property for them. DbChangeTracableEntity
		/// supplies created_by, updated_by, created_on and updated_on, which pass through to
		/// CreatedBy, UpdatedBy, CreatedOn and UpdatedOn on the app entity.
		/// </summary>
		public string branchname
		{
			get
			{
				return this.AppEntity.branchname;
			}
			set
			{
				this.AppEntity.branchname = value;
			}
		}

		public string branchdesp
		{
			get
			{
				return this.AppEntity.branchdesp;
			}
			set
			{
				this.AppEntity.branchdesp = value;
			}
		}

		public string clustcode
		{
			get
			{
				return this.AppEntity.clustcode;
			}
			set
			{
				this.AppEntity.clustcode = value;
			}
		}

		public string clustname
		{
			get
			{
				return this.AppEntity.clustname;
			}
			set
			{
				this.AppEntity.clustname = value;
			}
		}

		public string dealername
		{
			get
			{
				return this.AppEntity.dealername;
			}
			set
			{
				this.AppEntity.dealername = value;
			}
		}

		public string gender
		{
			get
			{
				return this.AppEntity.gender;
			}
			set
			{
				this.AppEntity.gender = value;
			}
		}

		public string race
		{
			get
			{
				return this.AppEntity.race;
			}
			set
			{
				this.AppEntity.race = value;
			}
		}

		public int icode
		{
			get
			{
				return this.AppEntity.icode;
			}
			set
			{
				this.AppEntity.icode = value;
			}
		}

		public string filestat
		{
			get
			{
				return this.AppEntity.filestat;
			}
			set
			{
				this.AppEntity.filestat = value;
			}
		}

		public string da_flag
		{
			get
			{
				return this.AppEntity.da_flag;
			}
			set
			{
				this.AppEntity.da_flag = value;
			}
		}

		public string bankacctn
		{
			get
			{
				return this.AppEntity.bankacctn;
			}
			set
			{
				this.AppEntity.bankacctn = value;
			}
		}

		public string partbankn
		{
			get
			{
				return this.AppEntity.partbankn;
			}
			set
			{
				this.AppEntity.partbankn = value;
			}
		}

		public string partacctn
		{
			get
			{
				return this.AppEntity.partacctn;
			}
			set
			{
				this.AppEntity.partacctn = value;
			}
		}

		public string partstat
		{
			get
			{
				return this.AppEntity.partstat;
			}
			set
			{
				this.AppEntity.partstat = value;
			}
		}

		public bool gstbdrf
		{
			get
			{
				return this.AppEntity.gstbdrf;
			}
			set
			{
				this.AppEntity.gstbdrf = value;
			}
		}

		public string slregno
		{
			get
			{
				return this.AppEntity.slregno;
			}
			set
			{
				this.AppEntity.slregno = value;
			}
		}

		public string svregno
		{
			get
			{
				return this.AppEntity.svregno;
			}
			set
			{
				this.AppEntity.svregno = value;
			}
		}

		public bool taxexempt
		{
			get
			{
				return this.AppEntity.taxexempt;
			}
			set
			{
				this.AppEntity.taxexempt = value;
			}
		}

		public string taxrefno
		{
			get
			{
				return this.AppEntity.taxrefno;
			}
			set
			{
				this.AppEntity.taxrefno = value;
			}
		}

		public bool paylink
		{
			get
			{
				return this.AppEntity.paylink;
			}
			set
			{
				this.AppEntity.paylink = value;
			}
		}

	#endregion

		internal static readonly object[,] VfpDataStructureArr =
		{
			{ "EDI_ID", "C", 12, 0 }, { "CUSTNO", "C", 12, 0 }, { "NAME", "C", 40, 0 }, { "NAME2", "C", 40, 0 }, { "ADD1", "C", 40, 0 }, { "ADD2", "C", 40, 0 }, { "ADD3", "C", 40, 0 }, { "ADD4", "C", 40, 0 }, { "ATTN", "C", 40, 0 }, { "DADDR1", "C", 40, 0 }, { "DADDR2", "C", 40, 0 }, { "DADDR3", "C", 40, 0 }, { "DADDR4", "C", 40, 0 }, { "DATTN", "C", 40, 0 }, { "CONTACT", "C", 15, 0 }, { "PHONE", "C", 25, 0 }, { "PHONEA", "C", 25, 0 }, { "FAX", "C", 25, 0 }, { "E_MAIL", "C", 50, 0 }, { "WEB_SITE", "C", 50, 0 }, { "BANKACCNO", "C", 18, 0 }, { "REGION", "C", 12, 0 }, { "AREA", "C", 12, 0 }, { "AGENT", "C", 12, 0 }, { "BUSINESS", "C", 15, 0 }, { "TERM", "C", 12, 0 }, { "CRLIMIT", "N", 19, 2 }, { "CURRCODE", "C", 04, 0 }, { "CURRENCY", "C", 10, 0 }, { "CURRENCY1", "C", 17, 0 }, { "CURRENCY2", "C", 17, 0 }, { "POINT_BF", "N", 19, 2 }, { "AUTOPAY", "C", 1, 0 }, { "LC_EX", "N", 1, 0 }, { "CT_GROUP", "C", 8, 0 }, { "TEMP", "N", 19, 2 }, { "TARGET", "N", 19, 2 }, { "MOD_DEL", "C", 2, 0 }, { "ARREM1", "C", 40, 0 }, { "ARREM2", "C", 40, 0 }, { "ARREM3", "C", 40, 0 }, { "ARREM4", "C", 40, 0 }, { "GROUPTO", "C", 12, 0 }, { "STATUS", "C", 1, 0 }, { "CUST_TYPE", "C", 3, 0 }, { "ACCSTATUS", "C", 1, 0 }, { "DATE", "D", 8, 0 }, { "INVLIMIT", "N", 19, 2 }, { "TERMEXCEED", "C", 1, 0 }, { "CHANNEL", "C", 20, 0 }, { "SALEC", "C", 12, 0 }, { "SALECNC", "C", 12, 0 }, { "TERM_IN_M", "N", 2, 0 }, { "CR_AP_REF", "C", 20, 0 }, { "CR_AP_DATE", "D", 8, 0 }, { "COLLATERAL", "C", 20, 0 }, { "GUARANTOR", "C", 20, 0 }, { "DISPEC_CAT", "C", 1, 0 }, { "DISPEC1", "N", 5, 2 }, { "DISPEC2", "N", 5, 2 }, { "DISPEC3", "N", 5, 2 }, { "COMMPERC", "N", 5, 2 }, { "OUTSTAND", "N", 19, 2 }, { "NGST_CUST", "L", 1, 0 }, { "PERSONIC1", "C", 50, 0 }, { "POSITION1", "C", 50, 0 }, { "DEPT1", "C", 50, 0 }, { "CONTACT1", "C", 25, 0 }, { "DUEDATE", "D", 8, 0 }, { "OVERDUE", "N", 5, 0 }, { "SITENAME", "C", 50, 0 }, { "SITEADD1", "C", 40, 0 }, { "SITEADD2", "C", 40, 0 }, { "EDITED", "C", 1, 0 }, { "ACC_CODE", "C", 12, 0 }, { "PROV_DISC", "N", 5, 2 }, { "FOOT_DISC", "N", 5, 2 }, { "CLASSCODE", "C", 8, 0 }, { "COMUEN", "C", 16, 0 }, { "BANKCODE", "C", 5, 0 }, { "GSTREGNO", "C", 40, 0 }, { "GSTDATE", "D", 8, 0 }, { "RMCDNO", "C", 40, 0 }, { "TAXCODE", "C", 8, 0 }, { "BRANCHCODE", "C", 20, 0 }, { "BRANCHNAME", "C", 40, 0 }, { "CREATED_BY", "C", 8, 0 }, { "UPDATED_BY", "C", 8, 0 }, { "CREATED_ON", "T", 8, 0 }, { "UPDATED_ON", "T", 8, 0 }, { "BRANCHDESP", "C", 40, 0 }, { "CLUSTCODE", "C", 15, 0 }, { "CLUSTNAME", "C", 60, 0 }, { "DEALERNAME", "C", 90, 0 }, { "GENDER", "C", 10, 0 }, { "RACE", "C", 10, 0 }, { "ICODE", "I", 4, 0 }, { "FILESTAT", "C", 1, 0 }, { "DA_FLAG", "C", 1, 0 }, { "BANKACCTN", "C", 40, 0 }, { "PARTBANKN", "C", 40, 0 }, { "PARTACCTN", "C", 40, 0 }, { "PARTSTAT", "C", 50, 0 }, { "GSTBDRF", "L", 1, 0 }, { "SLREGNO", "C", 20, 0 }, { "SVREGNO", "C", 20, 0 }, { "TAXEXEMPT", "L", 1, 0 }, { "TAXREFNO", "C", 40, 0 }, { "PAYLINK", "L", 1, 0 }
		};

		/// <summary>
		/// The PropMapper getter in DbBaseEntity calls this while its static _propMapper field is
		/// still null, passing the result into DbEntityPropMapper together with GetType(). Once the
		/// mapper exists it is reused, so this is normally consulted once for all CustomerEntity
		/// wrappers.
		/// </summary>
		public override object[,] GetDataStructureArray()
		{
			// This returns the shared static array itself, not a copy, so every caller sees the
			// same instance. The readonly modifier fixes only the reference, not the cells, so
			// callers must treat the contents as read-only.
			return VfpDataStructureArr;
		}
	}
}
