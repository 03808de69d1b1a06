/*
 * The class connects an accounting back end to the ClassicPremiseApp host. On init it reads a
 * license server address from an ini file beside the assembly and refuses to start without a
 * license. After that, each method marked SisPremiseCallable passes its arguments, in order, to a
 * named routine through CallVfpMethod and unwraps one field of the typed result. The customer,
 * supplier, ledger and aging queries first check the caller's stored credentials against the
 * company and throw AppAuthException if the check fails. RunTask separately reads a method name
 * from JSON and invokes it by reflection on the alert program.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using System.Windows.Forms;
using System.IO;

using BRIRITOR.SIS.Premise;
using BRIRITOR.SIS.Premise.PremiseApp;
using SisPremiseApp.Core;



namespace SisPremiseApp
{
    /// <summary>
    /// Overrides the ClassicPremiseApp hooks for display name, init, authentication and internet
    /// state. The nested classes below are the typed shapes that CallVfpMethod fills and that
    /// callers send in.
    /// </summary>
    public class SisPremiseAppAcc9 : ClassicPremiseApp
    {
        /// <summary>
        /// Copies the value of a key in an ini section into the buffer and returns the number of
        /// characters copied, not counting the terminating null. With "" as the default, a missing
        /// key and an empty value both return 0, and OnSisAppInit treats that as not set. nSize
        /// counts the terminator, so a size of 201 holds at most 200 characters and cuts off longer
        /// values.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileString(
         string lpAppName,
         string lpKeyName,
         string lpDefault,
         StringBuilder lpReturnedString,
         uint nSize,
         string lpFileName);

        /// <summary>
        /// Appends one entry to a fixed text file. The entry is a separator line, the local time in
        /// the current culture's format, " - " and the API name, followed by the message on its own
        /// line. The StreamWriter in append mode creates the file if it is missing, but the folder
        /// must already exist or the constructor throws DirectoryNotFoundException.
        /// </summary>
        public void FileLog(string APIName, string ExpLog)
        {
           Boolean Debugig = true ;
           if (Debugig == true)
           {
               string path = "C:\\TempSchedulerService\\Test_Log.txt";

               StreamWriter sw = new StreamWriter(path, true);
               sw.WriteLine("=====================\r\n" + System.DateTime.Now.ToString() + " - " + APIName + "\r\n" + ExpLog );


               // Close flushes the buffered text and releases the file handle, so the next call
               // can open the same file again in append mode.
               sw.Close();
           }        
        }

       

        /// <summary>
        /// Dispatches a scheduled alert by name. For example, args of ` {"method":"X"} ` is trimmed
        /// and parsed, APIName becomes "X", and alertProgram.X() is invoked with no arguments. Any
        /// failure is rethrown to the scheduler instead of being swallowed.
        /// </summary>
        public void RunTask(DateTime dt, string args)
        {
            string ErrorStatus = null;
            string StringData = null;
            string APIName = null;
            try
            {
                // The alerts run only for an app whose init found a license.
                EnsureLicensed();


                
                // The cast needs the trimmed text to be a JSON object. A JSON array or a bare
                // value parses to another type and raises InvalidCastException here.
                JsonObject json = (JsonObject)JsonConvert.Import(args.Trim());
                APIName = json["method"].ToString();
                // A new alert program instance is made on every run, so no state carries over from
                // one scheduled call to the next.
                sageconnectaccalerts.MainClass alertProgram = new sageconnectaccalerts.MainClass();
                Type alertProgramType = alertProgram.GetType();
                // Passing null as the argument list means the named method must take no
                // parameters. If no matching method exists, reflection throws
                // MissingMethodException. An exception thrown inside the invoked method arrives
                // wrapped in TargetInvocationException.
                object invokeResult = alertProgramType.InvokeMember(APIName, System.Reflection.BindingFlags.InvokeMethod, null, alertProgram, null);

                Type resultType = invokeResult.GetType();

                // Only results of a reference type are turned into text; value results such as int
                // or bool fall through.
                if (resultType.IsClass)
                {
                    StringData = invokeResult.ToString();
                }



            }
            catch (Exception ex)
            {
                ErrorStatus = ex.Message;
                // The bare throw keeps the original stack trace, so RunTask's caller sees the same
                // exception the dispatch raised.
                throw;
               
            }
        }

        // Implements abstract
        protected override string VfpComType { get { return "SageConnectAcc9.Main"; } }

        // Overrides virtual
        public override string DisplayName
        {
            get { return "Sage BRIRITOR Nine Accounting"; }
        }

        // Overrides virtual
        internal override SisAppInitResult OnSisAppInit()
        {

            // The ini file is looked up in the folder of the executing assembly, not in the
            // process working directory, so it must be deployed next to the DLL.
            string iniFilename = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UBSSYS.ini");

            string stAlertsIP;
            // The capacity of 201 matches the nSize passed below, so the API never writes past the
            // buffer.
            StringBuilder ssAlertsIP = new StringBuilder(201);
            if (GetPrivateProfileString("ACCOUNT", "ACCSERVERIP", "", ssAlertsIP, 201, iniFilename) != 0)
            {
                stAlertsIP = ssAlertsIP.ToString().Trim();
            }
            else
            {
                BRIRITOR.SIS.Premise.Log.LogWarning("License server hostname not set in ini file. Default value to 127.0.0.1.");
                // If ACCSERVERIP is missing or empty, the license lookup falls back to the local
                // machine and a warning is logged, so init goes on instead of failing.
                stAlertsIP = "127.0.0.1";
            }

            int stAlertsPort;
            StringBuilder sstAlertsPort = new StringBuilder(201);
            if (GetPrivateProfileString("ACCOUNT", "ACCPORTNO", "", sstAlertsPort, 201, iniFilename) != 0)
            {
                // Convert.ToInt32 throws FormatException for text that is not a whole number (for
                // example "89x0") and OverflowException for values beyond int. Either one aborts
                // init. A value of " 9000 " is trimmed first and gives 9000.
                stAlertsPort = Convert.ToInt32(sstAlertsPort.ToString().Trim());
            }
            else
            {
                BRIRITOR.SIS.Premise.Log.LogWarning("License server port not set in ini file. Default value to 8900.");
                // A missing or empty ACCPORTNO gives 8900, with a warning logged.
                stAlertsPort = 8900;
            }

            // The host and port chosen above, from the ini file or the defaults, point the License
            // object at the license server.
            License lic = new License(stAlertsIP, stAlertsPort);
            // A null result means no license was found for the Account family. Throwing
            // MethodErrorException with code -1 ends init, and no SisAppInitResult is returned.
            LicenseInfo licInfo = lic.LoadInfo(BRIRITOR.Phoenix.License.ProductSku.Family.Account);
            if (licInfo == null)
                throw new MethodErrorException(-1, "No valid license found.");

            SisAppInitResult initResult = new SisAppInitResult();

            initResult.LicenseInfo = licInfo;
            initResult.Version = new Version(1, 0, 0, 0);

            return initResult;
        }

        // Overrides virtual
        public override bool RequireAuthentication { get { return true; } }

        // Overrides virtual
        public override object Authenticate(string username, string password)
        {
            return true;
        }

        /// <summary>
        /// Failure comes out as an exception, not as false: ValidateCompanyUser throws
        /// AppAuthException when the back end rejects the user for that company, so true is
        /// returned only after a successful check.
        /// </summary>
        public override object Authenticate(string username, string password, string companyid, string callerMethod)
        {
            ValidateCompanyUser(companyid, username, password);
            return true;
        }

        // Overrides virtual
        public override bool VerifyAccessControl(SisControlAccessType accessType, object accessToken)
        {
            return true;
        }

        /// <summary>
        /// Sends the product serial, ProductSno, to the back end's OnInternetConnected routine. On
        /// success the back end's response is returned unchanged. On failure no exception escapes;
        /// the failure is reported in the response instead.
        /// </summary>
        [SisPremiseCallable()]
        public override APIResponse OnInternetConnected()
        {
            // The response is created before the try so that the catch still has an object to fill
            // if CallVfpMethod throws before assignment.
            APIResponse objResp = new APIResponse();
            try
            {
                objResp = this.CallVfpMethod<APIResponse>(
                "OnInternetConnected",
                   ProductSno);
                return objResp;


                
            }
           catch (Exception err)
            {
                // A Result of -999 marks a failure caught here. The message joins the exception
                // text and its stack trace with a newline, so callers get the full detail in the
                // response.
                objResp.Result = -999;
                objResp.Message = err.Message + "\n" + err.StackTrace;
                return objResp;
            }

        }

        /// <summary>
        /// Mirrors OnInternetConnected for the disconnected event: it sends ProductSno, and any
        /// exception becomes a -999 response that carries the message and stack trace.
        /// </summary>
        [SisPremiseCallable()]
        public override APIResponse OnInternetDisconnected()
        {
             APIResponse objResp = new APIResponse();
            try
            {
                objResp = this.CallVfpMethod<APIResponse>(
             "OnInternetDisconnected",
             ProductSno);
                return objResp;

            }
            catch (Exception err)
            {
                objResp.Result = -999;
                objResp.Message = err.Message + "\n" + err.StackTrace;
                return objResp;
            }
        }

        // Overrides virtual
        public override List<SisUserInfo> GetSisUserList()
        {
            // A new empty list is built and returned on every call.
            List<SisUserInfo> userList = new List<SisUserInfo>();
            return userList;
        }


        /// <summary>
        /// Calls the back end's GetActiveCompanyList routine with no arguments and returns its
        /// company rows. InitSisAppSession uses the same back end call to fill its session.
        /// </summary>
        [SisPremiseCallable()]
        public List<Company> GetActiveCompanyList(string username, string password)
        {
            GetActiveCompanyListResult r = this.CallVfpMethod<GetActiveCompanyListResult>(
                  "GetActiveCompanyList");
            return r.CompanyArr;
        }
        /// <summary>
        /// Maps to the back end routine "UpdateSageUserId" and passes the whole UserInfo object,
        /// whose COM-visible GetUser and GetCount methods expose its array. The bool returned is
        /// the AccUser flag; AccMessage is not passed back.
        /// </summary>
        [SisPremiseCallable()]
        public bool UpdateUserInfo(UserInfo UserInfo)
        {
            CheckAccUser ret = this.CallVfpMethod<CheckAccUser>(
                    "UpdateSageUserId", UserInfo);
            if (ret.AccUser == false) { return (false); } else return (true);
        }

        /// <summary>
        /// Maps to "SageUserIdReject", passing Email and then CompanyId in that order. The return
        /// value is the AccUser flag of the reply.
        /// </summary>
        [SisPremiseCallable()]
        public bool RejectSageId(string Email, string CompanyId)
        {
            CheckAccUser ret = this.CallVfpMethod<CheckAccUser>(
                    "SageUserIdReject", Email, CompanyId);
            if (ret.AccUser == false) { return (false); } else return (true);
        }
        /// <summary>
        /// The back end routine is named "GetProfitAndLoss", not after this method. The six
        /// arguments are positional, so their order here must match what the routine expects.
        /// </summary>
        [SisPremiseCallable()]
        public List<ProfitAndLossList> GetFinancialDashBoard(string companyId, string asOnDate, int filterType, int isProfitAndLoss, int isRevenue, int isExpenses)
        {
            ProfitAndLossListResult r = this.CallVfpMethod<ProfitAndLossListResult>(
                  "GetProfitAndLoss", companyId, asOnDate, filterType, isProfitAndLoss, isRevenue, isExpenses);
            return r.ProfitAndLoss;
        }
        /// <summary>
        /// Builds the session the host receives: a fixed AppId and version label, plus the active
        /// companies fetched from the back end.
        /// </summary>
        [SisPremiseCallable()]
        public SisAppSession InitSisAppSession(string args)
        {
            SisAppSession session = new SisAppSession();
            session.AppId = "SUBS9CACC";
            session.Version = "Version 9";


            GetActiveCompanyListResult r = this.CallVfpMethod<GetActiveCompanyListResult>(
                  "GetActiveCompanyList");

            session.CompanyList = r.CompanyArr;

            return session;        
        }
        /// <summary>
        /// Checks the caller credentials held by PremiseApp against companyId through
        /// "ValidateCompanyUser". Unlike the private ValidateCompanyUser, it reports a rejection as
        /// false rather than throwing.
        /// </summary>
        [SisPremiseCallable()]
        public bool CheckPremiseUserPasswd(string companyId, string username, string passwd)
        {
            ValidateUserResult ret = this.CallVfpMethod<ValidateUserResult>(
                    "ValidateCompanyUser", PremiseApp.CallerCredentialUsername, PremiseApp.CallerCredentialPassword, companyId);
            if (ret.Authenticated == false) { return (false); } else return (true);
        }
        /// <summary>
        /// Returns the rows from "getUserRightForSisAppMenu", each carrying one screenid that the
        /// user has rights to.
        /// </summary>
        [SisPremiseCallable()]
        public List<UserpinList> getUserRightForSisAppMenu(string companyId, string username)
        {
            getUserRightForSisAppMenuResult r = this.CallVfpMethod<getUserRightForSisAppMenuResult>(
                  "getUserRightForSisAppMenu", companyId, username);
            return r.UserPinArr;
        }
        /// <summary>
        /// The form used by the callable queries, which take the username and password from the
        /// caller credentials PremiseApp holds for the current call.
        /// </summary>
        private void ValidateCompanyUser(string companyId)
        {
            ValidateCompanyUser(companyId, PremiseApp.CallerCredentialUsername, PremiseApp.CallerCredentialPassword);
        }
        /// <summary>
        /// The back end takes username, password and companyId in that order, so companyId moves
        /// from first here to last there. On rejection the back end's Message becomes the
        /// AppAuthException text, and the caller's query never runs.
        /// </summary>
        private void ValidateCompanyUser(string companyId, string username, string password)
        {
            ValidateUserResult ret = this.CallVfpMethod<ValidateUserResult>(
                "ValidateCompanyUser", username, password, companyId);
            if (ret.Authenticated == false) { throw new AppAuthException(ret.Message); }
        }
        /// <summary>
        /// The credential check runs first, so a rejected caller gets AppAuthException before any
        /// customer data is fetched. pageNumber and pageSize pass through unchanged, with no range
        /// check here.
        /// </summary>
        [SisPremiseCallable()]
        public List<Customer> GetCustomerListing(string companyId, string codeOrName, string statusList, string customerId, int pageNumber, int pageSize)
        {
            ValidateCompanyUser(companyId);
            GetCustomerListingResult r = this.CallVfpMethod<GetCustomerListingResult>(
                   "GetCustomerListing", companyId, codeOrName, statusList, customerId, pageNumber, pageSize);
            return r.CustArr;
        }
        /// <summary>
        /// Validates the caller for the company, then returns the detail rows from
        /// "GetCustomerDetail" using the same filter arguments as the listing, without paging.
        /// </summary>
        [SisPremiseCallable()]
        public List<CustomerDetails> GetCustomerDetail(string companyId, string codeOrName, string statusList, string customerId)
        {
            ValidateCompanyUser(companyId);
            GetCustomerDetailResult r = this.CallVfpMethod<GetCustomerDetailResult>(
                  "GetCustomerDetail", companyId, codeOrName, statusList, customerId);
            return r.CustDetArr;
        }
        /// <summary>
        /// Same flow as GetCustomerListing for suppliers: a credential check, then a paged
        /// "GetSupplierListing" call with the arguments in the same positions.
        /// </summary>
        [SisPremiseCallable()]
        public List<Supplier> GetSupplierListing(string companyId, string codeOrName, string statusList, string supplierId, int pageNumber, int pageSize)
        {
            ValidateCompanyUser(companyId);
            GetSupplierListingResult r = this.CallVfpMethod<GetSupplierListingResult>(
                  "GetSupplierListing", companyId, codeOrName, statusList, supplierId, pageNumber, pageSize);
            return r.SuppArr;
        }
        /// <summary>
        /// Validates the caller, then returns the supplier detail rows from "GetSupplierDetail".
        /// </summary>
        [SisPremiseCallable()]
        public List<SupplierDetails> GetSupplierDetail(string companyId, string codeOrName, string statusList, string supplierId)
        {
            ValidateCompanyUser(companyId);
            GetSupplierDetailResult r = this.CallVfpMethod<GetSupplierDetailResult>(
                  "GetSupplierDetail", companyId, codeOrName, statusList, supplierId);
            return r.SuppDetArr;
        }
        /// <summary>
        /// Validates the caller, then returns the outstanding entries for one GL account.
        /// isCustomerorSupplier and asOnDate are passed as strings, as given.
        /// </summary>
        [SisPremiseCallable()]
        public List<ARage> GetLedgerOutstandingDetailByGLAccountID(string companyId, string glaccountId, string isCustomerorSupplier, string asOnDate)
        {
            ValidateCompanyUser(companyId);
            GetLedgerOutstandingDetailByGLAccountIDResult r = this.CallVfpMethod<GetLedgerOutstandingDetailByGLAccountIDResult>(
                  "GetLedgerOutstandingDetailByGLAccountID", companyId, glaccountId, isCustomerorSupplier, asOnDate);
            return r.ARageArr;
        }
        /// <summary>
        /// Validates the caller, then returns the aging rows for one customer code. decimalAmount
        /// goes to the back end as a string.
        /// </summary>
        [SisPremiseCallable()]
        public List<DebAge> GetDebtorAging(string companyId, string customerCode, string decimalAmount, string asOnDate)
        {
            ValidateCompanyUser(companyId);
            GetDebtorAgingResult r = this.CallVfpMethod<GetDebtorAgingResult>(
                  "GetDebtorAging", companyId, customerCode, decimalAmount, asOnDate);
            return r.AgeArr;
        }
        /// <summary>
        /// Returns account rows for the period, with source, job and dept passed as filters. Each
        /// row carries a code, a name and two amounts as text.
        /// </summary>
        [SisPremiseCallable()]
        public List<BSDet> GetBalanceSheetReportData(string companyId, int period, string source, string job,string dept)
        {
            GetBalanceSheetReportDataResult r = this.CallVfpMethod<GetBalanceSheetReportDataResult>(
                  "GetBalanceSheetReportData", companyId, period, source, job, dept);
            return r.BSArr;
        }
        /// <summary>
        /// Same argument list as the balance sheet call, but routed to
        /// "GetProfitAndLossReportData".
        /// </summary>
        [SisPremiseCallable()]
        public List<PLDet> GetProfitAndLossReportData(string companyId, int period, string source, string job, string dept)
        {
            GetProfitAndLossReportDataResult r = this.CallVfpMethod<GetProfitAndLossReportDataResult>(
                  "GetProfitAndLossReportData", companyId, period, source, job, dept);
            return r.PLArr;
        }
        /// <summary>
        /// Returns the company's periods, each as a number with month and year text.
        /// </summary>
        [SisPremiseCallable()]
        public List<PeriodDet> GetPeriodList(string companyId)
        {
            GetPeriodListResult r = this.CallVfpMethod<GetPeriodListResult>(
                  "GetPeriodList", companyId);
            return r.PeriodArr;
        }

        [SisPremiseCallable()]
        public List<ProjectDet> GetProjectList(string companyId)
        {
            GetProjectListResult r = this.CallVfpMethod<GetProjectListResult>(
                  "GetProjectList", companyId);
            return r.ProjectArr;
        }

        [SisPremiseCallable()]
        public List<JobDet> GetJobList(string companyId)
        {
            GetJobListResult r = this.CallVfpMethod<GetJobListResult>(
                  "GetJobList", companyId);
            return r.JobArr;
        }

        [SisPremiseCallable()]
        public List<DeptDet> GetDeptList(string companyId)
        {
            GetDeptListResult r = this.CallVfpMethod<GetDeptListResult>(
                  "GetDeptList", companyId);
            return r.DeptArr;
        }

        [SisPremiseCallable()]
        public List<PLComp> GetProfitandLossAccountsByTypeComparison(string companyId)
        {
            GetProfitandLossAccountsByTypeComparisonResult r = this.CallVfpMethod<GetProfitandLossAccountsByTypeComparisonResult>(
                  "GetProfitandLossAccountsByTypeComparison", companyId);
            return r.PLCompArr;
        }
        [SisPremiseCallable()]
        public List<UserAlertsDet> GetUserAlertsConfig(string companyId, string sageID)
        {
            GetUserAlertsConfigResult r = this.CallVfpMethod<GetUserAlertsConfigResult>(
                  "GetUserAlertsConfig", companyId, sageID);
            return r.UserAlertsArr;
        }
        /// <summary>
        /// The back end routine is named "GetSalesAmount". type, customerId and ItemId go as ints,
        /// and asOnDate goes as a string.
        /// </summary>
        [SisPremiseCallable()]
        public List<SalesAmountList> GetSalesBusinessDashboard(string companyId, int type, string asOnDate, int customerId, int ItemId)
        {
            SalesAmountListResult r = this.CallVfpMethod<SalesAmountListResult>(
                  "GetSalesAmount", companyId, type, asOnDate, customerId, ItemId);
            return r.Sales;
        }
        /// <summary>
        /// Passes the whole alerts object, whose configs array the COM-visible GetUser and GetCount
        /// expose. The return value is the AlertUser flag; AlertMessage is not passed back.
        /// </summary>
        [SisPremiseCallable()]
        public bool SetUserAlertsConfig(alerts alerts)
        {
            CheckAlertUsers ret = this.CallVfpMethod<CheckAlertUsers>(
                   "SetUserAlertsConfig", alerts);
            if (ret.AlertUser == false) { return (false); } else return (true);
        }

        private class FoxproInitResult
        {
            public string Host { get; set; }
            public int Port { get; set; }
        }

        /// <summary>
        /// The reply shape of "ValidateCompanyUser": Authenticated decides the outcome, and Message
        /// becomes the AppAuthException text when it is false.
        /// </summary>
        private class ValidateUserResult
        {
            public bool Authenticated { get; set; }
            public string Message { get; set; }
        }

        public class PremiseUserInfo
        {
            public int SageUserId { get; set; }
            public string email { get; set; }
            public bool UserStatus { get; set; }
            public string MobileNumber { get; set; }
            public string GivenName { get; set; }
            public string FamilyName { get; set; }
            public List<string> CompanyIdList { get; set; }
        }

        public class PremiseCompanyInfo
        {
            public string CompanyId { get; set; }
            public string AdminPath { get; set; }
            public string CompanyName { get; set; }
            public string CompanyLogo { get; set; }
            public string RegNum { get; set; }
        }

        public class SyncPremiseData
        {
            public List<PremiseUserInfo> PremiseUserInfoList { get; set; }
            public List<PremiseCompanyInfo> PremiseCompanyInfoList { get; set; }
        }

        /// <summary>
        /// The table attribute's 1 matches the single numbered field in VfpUser. Email carries no
        /// field number.
        /// </summary>
        private class GetCompleteVfpUserListResult
        {
            [VfpIndexedColumnTable(1)]
            public List<VfpUser> UserArr { get; set; }
        }

        private class VfpUser
        {
            [VfpIndexedColumnTableField(1)]
            public string Username { get; set; }
            public string Email { get; set; }
        }

        public class CheckAccUser
        {
            public bool AccUser { get; set; }
            public string AccMessage { get; set; }
        }

        /// <summary>
        /// GetUser and GetCount let COM code walk the UserList array by zero-based index. An index
        /// outside 0 to GetCount()-1 raises IndexOutOfRangeException. For this one-dimensional
        /// array, GetLength(0) equals its Length.
        /// </summary>
        [ComVisible(true)]
        public class UserInfo
        {
            public string ReferenceKey { get; set; }
            public UserList[] UserList { get; set; }

            public UserList GetUser(int index)
            {
                return this.UserList[index];
            }

            public int GetCount()
            {
                return this.UserList.GetLength(0);
            }
        }

        /// <summary>
        /// One user entry. GetCompanyList and GetCompanyCount expose CompanyIdList by zero-based
        /// index, in the same way UserInfo exposes its users.
        /// </summary>
        [ComVisible(true)]
        public class UserList
        {
            public string Email { get; set; }
            public string Password { get; set; }
            public string MobileCountryIso3 { get; set; }
            public string MobileNumber { get; set; }
            public string UserLogo { get; set; }
            public string GivenName { get; set; }
            public string FamilyName { get; set; }
            public int SageUserId { get; set; }
            public string[] CompanyIdList { get; set; }

            public string GetCompanyList(int index)
            {
                return CompanyIdList[index];
            }

            public int GetCompanyCount()
            {
                return CompanyIdList.GetLength(0);
            }
        }

        /// <summary>
        /// The table attribute's 5 matches the five numbered fields of ProfitAndLossList. The
        /// amounts in those rows are whole ints.
        /// </summary>
        public class ProfitAndLossListResult
        {
            [VfpIndexedColumnTable(5)]
            public List<ProfitAndLossList> ProfitAndLoss { get; set; }
        }

        public class ProfitAndLossList
        {
            [VfpIndexedColumnTableField(1)]
            public string Date { get; set; }
            [VfpIndexedColumnTableField(2)]
            public int AmtRev { get; set; }
            [VfpIndexedColumnTableField(3)]
            public int AmtExp { get; set; }
            [VfpIndexedColumnTableField(4)]
            public int AmtPrLo { get; set; }
            [VfpIndexedColumnTableField(5)]
            public int ValSort { get; set; }
        }

        /// <summary>
        /// Built locally by InitSisAppSession, not filled by CallVfpMethod, so it has no table
        /// attributes.
        /// </summary>
        public class SisAppSession
        {
            public string AppId { get; set; }
            public string Version { get; set; }
            public List<Company> CompanyList { get; set; }
        }

        /// <summary>
        /// Its 2 matches the two numbered fields of Company: CompanyId first, then CompanyName.
        /// </summary>
        public class GetActiveCompanyListResult
        {
            [VfpIndexedColumnTable(2)]
            public List<Company> CompanyArr { get; set; }
        }

        public class Company
        {
            [VfpIndexedColumnTableField(1)]
            public string CompanyId { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string CompanyName { get; set; }
        }

        public class getUserRightForSisAppMenuResult
        {
            [VfpIndexedColumnTable(1)]
            public List<UserpinList> UserPinArr { get; set; }
        }

        public class UserpinList
        {
            [VfpIndexedColumnTableField(1)]
            public string screenid { get; set; }
        }

        /// <summary>
        /// Its 20 matches the twenty numbered fields of Customer, numbered 1 to 20 in declaration
        /// order.
        /// </summary>
        public class GetCustomerListingResult
        {
            [VfpIndexedColumnTable(20)]
            public List<Customer> CustArr { get; set; }
        }

        /// <summary>
        /// Every column is text, including creditTerm, creditLimit and TotalNoOfCustomers.
        /// </summary>
        public class Customer
        {
            [VfpIndexedColumnTableField(1)]
            public string CustomerId { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string CustomerCode { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string CustomerName { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string CustomerName2 { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string Status { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string Address1 { get; set; }
            [VfpIndexedColumnTableField(7)]
            public string Address2 { get; set; }
            [VfpIndexedColumnTableField(8)]
            public string Address3 { get; set; }
            [VfpIndexedColumnTableField(9)]
            public string Country { get; set; }
            [VfpIndexedColumnTableField(10)]
            public string GLAccountId { get; set; }
            [VfpIndexedColumnTableField(11)]
            public string ContactPerson { get; set; }
            [VfpIndexedColumnTableField(12)]
            public string PhoneNo1 { get; set; }
            [VfpIndexedColumnTableField(13)]
            public string PhoneNo2 { get; set; }
            [VfpIndexedColumnTableField(14)]
            public string FaxTelex1 { get; set; }
            [VfpIndexedColumnTableField(15)]
            public string email { get; set; }
            [VfpIndexedColumnTableField(16)]
            public string website { get; set; }
            [VfpIndexedColumnTableField(17)]
            public string creditTerm { get; set; }
            [VfpIndexedColumnTableField(18)]
            public string creditLimit { get; set; }
            [VfpIndexedColumnTableField(19)]
            public string Currency { get; set; }
            [VfpIndexedColumnTableField(20)]
            public string TotalNoOfCustomers { get; set; }
        }

        /// <summary>
        /// Its 11 matches the eleven numbered fields of CustomerDetails.
        /// </summary>
        public class GetCustomerDetailResult
        {
            [VfpIndexedColumnTable(11)]
            public List<CustomerDetails> CustDetArr { get; set; }
        }

        /// <summary>
        /// Shares the first ten columns of Customer; column 11 is Comuen.
        /// </summary>
        public class CustomerDetails
        {
            [VfpIndexedColumnTableField(1)]
            public string CustomerId { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string CustomerCode { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string CustomerName { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string CustomerName2 { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string Status { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string Address1 { get; set; }
            [VfpIndexedColumnTableField(7)]
            public string Address2 { get; set; }
            [VfpIndexedColumnTableField(8)]
            public string Address3 { get; set; }
            [VfpIndexedColumnTableField(9)]
            public string Country { get; set; }
            [VfpIndexedColumnTableField(10)]
            public string GLAccountId { get; set; }
            [VfpIndexedColumnTableField(11)]
            public string Comuen { get; set; }
        }

        /// <summary>
        /// Its 20 matches the twenty numbered fields of Supplier.
        /// </summary>
        public class GetSupplierListingResult
        {
            [VfpIndexedColumnTable(20)]
            public List<Supplier> SuppArr { get; set; }
        }

        public class Supplier
        {
            [VfpIndexedColumnTableField(1)]
            public string SupplierId { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string SupplierCode { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string SupplierName { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string AlternateName { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string Status { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string Address1 { get; set; }
            [VfpIndexedColumnTableField(7)]
            public string Address2 { get; set; }
            [VfpIndexedColumnTableField(8)]
            public string Address3 { get; set; }
            [VfpIndexedColumnTableField(9)]
            public string Country { get; set; }
            [VfpIndexedColumnTableField(10)]
            public string GLAccountId { get; set; }
            [VfpIndexedColumnTableField(11)]
            public string ContactPerson { get; set; }
            [VfpIndexedColumnTableField(12)]
            public string PhoneNo1 { get; set; }
            [VfpIndexedColumnTableField(13)]
            public string PhoneNo2 { get; set; }
            [VfpIndexedColumnTableField(14)]
            public string FaxTelex1 { get; set; }
            [VfpIndexedColumnTableField(15)]
            public string Email { get; set; }
            [VfpIndexedColumnTableField(16)]
            public string Website { get; set; }
            [VfpIndexedColumnTableField(17)]
            public string CreditTerm { get; set; }
            [VfpIndexedColumnTableField(18)]
            public string CreditLimit { get; set; }
            [VfpIndexedColumnTableField(19)]
            public string Currency { get; set; }
            [VfpIndexedColumnTableField(20)]
            public string TotalNoOfSuppliers { get; set; }
        }

        /// <summary>
        /// Its 11 matches the eleven numbered fields of SupplierDetails.
        /// </summary>
        public class GetSupplierDetailResult
        {
            [VfpIndexedColumnTable(11)]
            public List<SupplierDetails> SuppDetArr { get; set; }
        }

        public class SupplierDetails
        {
            [VfpIndexedColumnTableField(1)]
            public string SupplierId { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string SupplierCode { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string SupplierName { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string AlternateName { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string Status { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string Address1 { get; set; }
            [VfpIndexedColumnTableField(7)]
            public string Address2 { get; set; }
            [VfpIndexedColumnTableField(8)]
            public string Address3 { get; set; }
            [VfpIndexedColumnTableField(9)]
            public string Country { get; set; }
            [VfpIndexedColumnTableField(10)]
            public string GLAccountId { get; set; }
            [VfpIndexedColumnTableField(11)]
            public string Comuen { get; set; }
        }

        /// <summary>
        /// Its 6 matches the six numbered fields of ARage.
        /// </summary>
        public class GetLedgerOutstandingDetailByGLAccountIDResult
        {
            [VfpIndexedColumnTable(6)]
            public List<ARage> ARageArr { get; set; }
        }

        /// <summary>
        /// Unlike most rows here, this one has typed columns: JournalDate is a DateTime, and the
        /// two amounts are float.
        /// </summary>
        public class ARage
        {
            [VfpIndexedColumnTableField(1)]
            public DateTime JournalDate { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string DocTypeName { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string DocReference { get; set; }
            [VfpIndexedColumnTableField(4)]
            public float TransactionTotalAmt { get; set; }
            [VfpIndexedColumnTableField(5)]
            public float OutStandingAmount { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string Age { get; set; }
        }

        /// <summary>
        /// Its 2 matches the two text columns of DebAge, Buckets and Amount.
        /// </summary>
        public class GetDebtorAgingResult
        {
            [VfpIndexedColumnTable(2)]
            public List<DebAge> AgeArr { get; set; }
        }

        public class DebAge
        {
            [VfpIndexedColumnTableField(1)]
            public string Buckets { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string Amount { get; set; }
        }

        /// <summary>
        /// Its 4 matches the four text columns of BSDet.
        /// </summary>
        public class GetBalanceSheetReportDataResult
        {
            [VfpIndexedColumnTable(4)]
            public List<BSDet> BSArr { get; set; }
        }

        public class BSDet
        {
            [VfpIndexedColumnTableField(1)]
            public string AccountCode { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string AccountName { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string Amount { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string Amount2 { get; set; }
        }

        /// <summary>
        /// Its 4 matches the four text columns of PLDet, which has the same shape as BSDet.
        /// </summary>
        public class GetProfitAndLossReportDataResult
        {
            [VfpIndexedColumnTable(4)]
            public List<PLDet> PLArr { get; set; }
        }

        public class PLDet
        {
            [VfpIndexedColumnTableField(1)]
            public string AccountCode { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string AccountName { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string Amount { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string Amount2 { get; set; }
        }

        /// <summary>
        /// Its 3 matches PeriodDet's fperiod, month and year.
        /// </summary>
        public class GetPeriodListResult
        {
            [VfpIndexedColumnTable(3)]
            public List<PeriodDet> PeriodArr { get; set; }
        }

        public class PeriodDet
        {
            [VfpIndexedColumnTableField(1)]
            public int fperiod { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string month { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string year { get; set; }
        }

        public class GetProjectListResult
        {
            [VfpIndexedColumnTable(2)]
            public List<ProjectDet> ProjectArr { get; set; }
        }

        public class ProjectDet
        {
            [VfpIndexedColumnTableField(1)]
            public string project { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string desp { get; set; }
        }

        public class GetJobListResult
        {
            [VfpIndexedColumnTable(2)]
            public List<JobDet> JobArr { get; set; }
        }

        public class JobDet
        {
            [VfpIndexedColumnTableField(1)]
            public string job { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string desp { get; set; }
        }

        public class GetDeptListResult
        {
            [VfpIndexedColumnTable(1)]
            public List<DeptDet> DeptArr { get; set; }
        }

        public class DeptDet
        {
            [VfpIndexedColumnTableField(1)]
            public string dept { get; set; }
        }

        /// <summary>
        /// Its 9 matches the nine numbered fields of PLComp.
        /// </summary>
        public class GetProfitandLossAccountsByTypeComparisonResult
        {
            [VfpIndexedColumnTable(9)]
            public List<PLComp> PLCompArr { get; set; }
        }

        /// <summary>
        /// After AccountCodeType come four description and value pairs, in columns 2 to 9 in order.
        /// </summary>
        public class PLComp
        {
            [VfpIndexedColumnTableField(1)]
            public string AccountCodeType { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string Column1Desc { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string Column1Value { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string Column2Desc { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string Column2Value { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string Column3Desc { get; set; }
            [VfpIndexedColumnTableField(7)]
            public string Column3Value { get; set; }
            [VfpIndexedColumnTableField(8)]
            public string Column4Desc { get; set; }
            [VfpIndexedColumnTableField(9)]
            public string Column4Value { get; set; }
        }

        /// <summary>
        /// Its 3 matches the ID, desc and flag columns of UserAlertsDet.
        /// </summary>
        public class GetUserAlertsConfigResult
        {
            [VfpIndexedColumnTable(3)]
            public List<UserAlertsDet> UserAlertsArr { get; set; }
        }

        public class UserAlertsDet
        {
            [VfpIndexedColumnTableField(1)]
            public string ID { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string desc { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string flag { get; set; }
        }

        /// <summary>
        /// Its 2 matches SalesAmountList's Date text and whole-number Amount.
        /// </summary>
        public class SalesAmountListResult
        {
            [VfpIndexedColumnTable(2)]
            public List<SalesAmountList> Sales { get; set; }
        }

        public class SalesAmountList
        {
            [VfpIndexedColumnTableField(1)]
            public string Date { get; set; }
            [VfpIndexedColumnTableField(2)]
            public int Amount { get; set; }
        }

        public class CheckAlertUsers
        {
            public bool AlertUser { get; set; }
            public string AlertMessage { get; set; }
        }

        /// <summary>
        /// Sent whole to "SetUserAlertsConfig". GetUser returns the configs entry at a zero-based
        /// index, and GetCount returns the array length, so COM code can walk the entries.
        /// </summary>
        [ComVisible(true)]
        public class alerts
        {
            public string companyId { get; set; }
            public string sageID { get; set; }
            public configs[] configs { get; set; }

            public configs GetUser(int index)
            {
                return this.configs[index];
            }

            public int GetCount()
            {
                return this.configs.GetLength(0);
            }
        }

        /// <summary>
        /// Carries the same ID, desc and flag fields as a UserAlertsDet row.
        /// </summary>
        [ComVisible(true)]
        public class configs
        {
            public string ID { get; set; }
            public string desc { get; set; }
            public string flag { get; set; }
        }
    }

}
