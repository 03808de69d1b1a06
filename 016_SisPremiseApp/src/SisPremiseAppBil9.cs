/*
 * Exposes a Visual FoxPro billing and inventory back end to the premise host. Each
 * [SisPremiseCallable] method passes its arguments by name to CallVfpMethod, and the reply is
 * mapped into one of the nested result classes. Most of these methods hand back the list inside
 * that class, or turn its flag into a bool. Many data queries first call ValidateCompanyUser,
 * which asks VFP to check the caller credentials for the company and throws AppAuthException on
 * failure. OnSisAppInit reads the license server host and port from an ini file beside the
 * assembly and fails init when no license loads. RunTask reads a method name from a JSON argument
 * and invokes that routine on sageconnectbilalerts.MainClass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using SisPremiseApp.Core;
using BRIRITOR.SIS.Premise;
using BRIRITOR.SIS.Premise.PremiseApp;
using System.Reflection;
using System.Text;
using System.Diagnostics;

using Jayrock.Json.Conversion;
using Jayrock.Json;

using BRIRITOR.Phoenix.Infrastructure.Common;


namespace SisPremiseApp
{
    /// <summary>
    /// Premise app built on ClassicPremiseApp. The nested classes are the shapes VFP replies and
    /// request payloads take, and the callable methods below translate between them and the host.
    /// </summary>
    public class SisPremiseAppBil9 : ClassicPremiseApp
    {
        private class FoxproInitResult
        {
            public string Host { get; set; }
            public int Port { get; set; }
        }

        /// <summary>
        /// Reply of the VFP ValidateCompanyUser call. Authenticated decides pass or fail, and
        /// Message becomes the AppAuthException text when the check fails.
        /// </summary>
        private class ValidateUserResult
        {
            public bool Authenticated { get; set; }
            public string Message { get; set; }
        }
        private class ValidateUserAlerts
        {
            public bool Authenticated { get; set; }
            public string Message { get; set; }
        }



        /// <summary>
        /// One user as a plain record. CompanyIdList lets one user be linked to several companies
        /// by id.
        /// </summary>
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
        /// <summary>
        /// Pairs a list of users with a list of companies in one object.
        /// </summary>
        public class SyncPremiseData
        {
            public List<PremiseUserInfo> PremiseUserInfoList { get; set; }
            public List<PremiseCompanyInfo> PremiseCompanyInfoList { get; set; }
        }

        /// <summary>
        /// VFP user table reply; the 1 given here equals the only field index used in VfpUser.
        /// </summary>
        private class GetCompleteVfpUserListResult
        {
            [VfpIndexedColumnTable(1)]
            public List<VfpUser> UserArr { get; set; }
        }
        /// <summary>
        /// Only Username carries a column field index; Email has no index attribute.
        /// </summary>
        private class VfpUser
        {
            [VfpIndexedColumnTableField(1)]
            public string Username { get; set; }
            public string Email { get; set; }
        }

        /// <summary>
        /// Reply of the UpdateSageUserId and SageUserIdReject calls. InvUser is the success flag
        /// that UpdateUserInfo and RejectSageId return, and InvMessage is not read in this class.
        /// </summary>
        public class CheckInvUser
        {
            public bool InvUser { get; set; }
            public string InvMessage { get; set; }
        }

        /// <summary>
        /// COM-visible payload that UpdateUserInfo sends whole to VFP. GetUser and GetCount give
        /// COM callers indexed access to the UserList array.
        /// </summary>
        [ComVisible(true)]
        public class UserInfo
        {
            public string ReferenceKey { get; set; }
            public UserList[] UserList { get; set; }

            public UserList GetUser(int index)
            {
                // Throws IndexOutOfRangeException for an index outside 0 to GetCount() - 1, and
                // NullReferenceException when UserList was never set.
                return this.UserList[index];
            }
            public int GetCount()
            {
                // For this one-dimensional array GetLength(0) equals Length, so three users give
                // 3.
                return this.UserList.GetLength(0);
            }
        }

        /// <summary>
        /// One user inside UserInfo. CompanyIdList holds the company ids for that user, and COM
        /// callers read it by index through the two methods below.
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
                // Same bounds rule as UserInfo.GetUser: a valid index runs from 0 to
                // GetCompanyCount() - 1.
                return CompanyIdList[index];
            }

            public int GetCompanyCount()
            {
                // Throws NullReferenceException when CompanyIdList was never set, instead of
                // returning 0.
                return CompanyIdList.GetLength(0);
            }
        }


        /// <summary>
        /// Returned by InitSisAppSession: AppId and Version are fixed strings, and CompanyList is
        /// filled from VFP.
        /// </summary>
        public class SisAppSession
        {
            public string AppId { get; set; }
            public string Version { get; set; }
            public List<Company> CompanyList { get; set; }
        }

        /// <summary>
        /// VFP reply shared by GetActiveCompanyList and InitSisAppSession. The 2 here equals the
        /// highest field index in Company.
        /// </summary>
        public class GetActiveCompanyListResult
        {
            [VfpIndexedColumnTable(2)]
            public List<Company> CompanyArr { get; set; }
        }

        /// <summary>
        /// Company id at field index 1 and name at index 2, both as strings.
        /// </summary>
        public class Company
        {
            [VfpIndexedColumnTableField(1)]
            public string CompanyId { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string CompanyName { get; set; }
        }

        /// <summary>
        /// Reply of getUserRightForSisAppMenu: one screen id string per row.
        /// </summary>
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
        /// Page of customers from GetCustomerListing. The 20 here equals the highest field index in
        /// Customer.
        /// </summary>
        public class GetCustomerListingResult
        {
            [VfpIndexedColumnTable(20)]
            public List<Customer> CustArr { get; set; }
        }

        /// <summary>
        /// One customer row. Every value is a string, including creditLimit and TotalNoOfCustomers,
        /// so callers parse numbers themselves.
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
        /// Page of suppliers from GetSupplierListing. The 20 here equals the highest field index in
        /// Supplier.
        /// </summary>
        public class GetSupplierListingResult
        {
            [VfpIndexedColumnTable(20)]
            public List<Supplier> SuppArr { get; set; }
        }

        /// <summary>
        /// One supplier row with the same layout as Customer, field for field. Every value is a
        /// string, including CreditLimit and TotalNoOfSuppliers.
        /// </summary>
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
        /// Reply of GetItemStockLevelMovement. The 9 here equals the highest field index in
        /// ItemLocStock.
        /// </summary>
        public class GetItemStockLevelMovementResult
        {
            [VfpIndexedColumnTable(9)]
            public List<ItemLocStock> ItemArr { get; set; }
        }

        /// <summary>
        /// Stock of one item at one location. QTY is the only float field; every other value,
        /// including TotalNoOfItems, is a string.
        /// </summary>
        public class ItemLocStock
        {
            [VfpIndexedColumnTableField(1)]
            public string ItemCode { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string Description { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string LocationName { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string GroupName { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string CategoryName { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string BrandName { get; set; }
            [VfpIndexedColumnTableField(7)]
            public float QTY { get; set; }
            [VfpIndexedColumnTableField(8)]
            public string UomCode { get; set; }
            [VfpIndexedColumnTableField(9)]
            public string TotalNoOfItems { get; set; }
        }

        /// <summary>
        /// Reply of GetTopItemMovement, with rows mapped into TopQty.
        /// </summary>
        public class GetTopItemMovementResult
        {
            [VfpIndexedColumnTable(6)]
            public List<TopQty> TopQtyArr { get; set; }
        }

        /// <summary>
        /// Item ranked by quantity. The photo path read at field index 1 is kept privately and is
        /// exposed only as file bytes through Thumbnail.
        /// </summary>
        public class TopQty
        {
            public byte[] Thumbnail
            {
                // Reads the file again on every access. A null or empty path, or a file that no
                // longer exists, gives null instead of an exception.
                get
                {
                    if (string.IsNullOrEmpty(_photoFilepath))
                    {
                        return null;
                    }
                    if (!File.Exists(_photoFilepath))
                    {
                        return null;
                    }

                    return File.ReadAllBytes(_photoFilepath);
                }
            }

            [VfpIndexedColumnTableField(1)]
            public string PhotoFilepath
            {
                // Always returns null, so readers of this property never see the stored path; only
                // Thumbnail uses it.
                get
                {
                    return null;
                }

                // Trims padding before storing, so "a.jpg   " is kept as "a.jpg" and File.Exists
                // can match it. A null value makes Trim throw NullReferenceException.
                set
                {
                    _photoFilepath = value.Trim();
                }
            }

            /// <summary>
            /// Backing field for the photo path; it stays null until the setter runs, and Thumbnail
            /// then returns null.
            /// </summary>
            private string _photoFilepath = null;

            [VfpIndexedColumnTableField(2)]
            public string ItemCode { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string Description { get; set; }
            [VfpIndexedColumnTableField(4)]
            public float QTY { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string UomName { get; set; }
        }

        /// <summary>
        /// Reply of GetStockCardSummary. The 6 here equals the highest field index in Stock.
        /// </summary>
        public class GetStockCardSummaryResult
        {
            [VfpIndexedColumnTable(6)]
            public List<Stock> StockArr { get; set; }
        }

        /// <summary>
        /// Stock card row that uses the same photo pattern as TopQty: the path goes in through
        /// PhotoFilepath and the image comes out through Thumbnail.
        /// </summary>
        public class Stock
        {
            public byte[] Thumbnail
            {
                // Null when no path is set or the file is missing; otherwise the whole file, read
                // on each access.
                get
                {
                    if (string.IsNullOrEmpty(_photoFilepath))
                    {
                        return null;
                    }
                    if (!File.Exists(_photoFilepath))
                    {
                        return null;
                    }

                    return File.ReadAllBytes(_photoFilepath);
                }
            }

            [VfpIndexedColumnTableField(1)]
            public string PhotoFilepath
            {
                // Always returns null; the trimmed path is held in _photoFilepath.
                get
                {
                    return null;
                }

                // Trims before storing; a null value throws NullReferenceException.
                set
                {
                    _photoFilepath = value.Trim();
                }
            }

            private string _photoFilepath = null;

            [VfpIndexedColumnTableField(2)]
            public string Item { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string Description { get; set; }
            /// <summary>
            /// On-hand quantity is a float, while TotalNoOfStocks at index 6 is a string.
            /// </summary>
            [VfpIndexedColumnTableField(4)]
            public float OnHandQuantity { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string UOM { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string TotalNoOfStocks { get; set; }
        }

        /// <summary>
        /// Reply of GetSalesListingTop10Items. The 6 here equals the highest field index in TopAmt.
        /// </summary>
        public class GetSalesListingTop10ItemsResult
        {
            [VfpIndexedColumnTable(6)]
            public List<TopAmt> TopAmtArr { get; set; }
        }

        /// <summary>
        /// Top seller by amount. Photo handling matches TopQty, and Quantity and Sales are floats.
        /// </summary>
        public class TopAmt
        {
            public byte[] Thumbnail
            {
                // Null when no path is set or the file is missing; otherwise the whole file, read
                // on each access.
                get
                {
                    if (string.IsNullOrEmpty(_photoFilepath))
                    {
                        return null;
                    }
                    if (!File.Exists(_photoFilepath))
                    {
                        return null;
                    }

                    return File.ReadAllBytes(_photoFilepath);
                }
            }

            [VfpIndexedColumnTableField(1)]
            public string PhotoFilepath
            {
                // Always returns null; the trimmed path is held in _photoFilepath.
                get
                {
                    return null;
                }

                // Trims before storing; a null value throws NullReferenceException.
                set
                {
                    _photoFilepath = value.Trim();
                }
            }

            private string _photoFilepath = null;

            [VfpIndexedColumnTableField(2)]
            public string ItemCode { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string ItemDescription { get; set; }
            [VfpIndexedColumnTableField(4)]
            public float Quantity { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string UOMName { get; set; }
            [VfpIndexedColumnTableField(6)]
            public float Sales { get; set; }
        }

        /// <summary>
        /// Reply of GetSalesOrderToBeDelivered. The 5 here equals the highest field index in SO.
        /// </summary>
        public class GetSalesOrderToBeDeliveredResult
        {
            [VfpIndexedColumnTable(5)]
            public List<SO> SOArr { get; set; }
        }

        /// <summary>
        /// Open sales order. DocDate is typed as DateTime, while the total and the exchange rate
        /// stay strings.
        /// </summary>
        public class SO
        {
            [VfpIndexedColumnTableField(1)]
            public DateTime DocDate { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string SONO { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string CurrencyCode { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string SOTotal { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string ExchangeRate { get; set; }
        }

        /// <summary>
        /// Reply of GetSalesInvoiceHistory. The 4 here equals the highest field index in InvDet.
        /// </summary>
        public class GetSalesInvoiceHistoryResult
        {
            [VfpIndexedColumnTable(4)]
            public List<InvDet> InvArr { get; set; }
        }

        /// <summary>
        /// One sales invoice with its date, number, currency and grand total. Only SiDate is typed
        /// as DateTime.
        /// </summary>
        public class InvDet
        {
            [VfpIndexedColumnTableField(1)]
            public DateTime SiDate { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string SiNumber { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string CurrencyCode { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string SiGrandTotal { get; set; }
        }

        /// <summary>
        /// Reply of GetPurchaseOrderHistory. The 4 here equals the highest field index in PODet.
        /// </summary>
        public class GetPurchaseOrderHistoryResult
        {
            [VfpIndexedColumnTable(4)]
            public List<PODet> POArr { get; set; }
        }

        /// <summary>
        /// One purchase order with its date, number, currency and total. Only the date is typed as
        /// DateTime.
        /// </summary>
        public class PODet
        {
            [VfpIndexedColumnTableField(1)]
            public DateTime PurchaseOrderDate { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string PurchaseOrderNumber { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string CurrencyCode { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string Total { get; set; }
        }

        /// <summary>
        /// Reply of GetPurchaseOrderToBeReceived. The 5 here equals the highest field index in
        /// OutPO.
        /// </summary>
        public class GetPurchaseOrderToBeReceivedResult
        {
            [VfpIndexedColumnTable(5)]
            public List<OutPO> OutPOArr { get; set; }
        }

        /// <summary>
        /// Outstanding purchase order with the same layout as SO: a DateTime date, then number,
        /// currency, amount and exchange rate as strings.
        /// </summary>
        public class OutPO
        {
            [VfpIndexedColumnTableField(1)]
            public DateTime DocDate { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string DocNumber { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string CurrencyCode { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string Amount { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string ExchangeRate { get; set; }
        }

        /// <summary>
        /// Reply of GetSalesComparison. The 9 here equals the highest field index in SalesComp.
        /// </summary>
        public class GetSalesComparisonResult
        {
            [VfpIndexedColumnTable(9)]
            public List<SalesComp> SalesCompArr { get; set; }
        }

        /// <summary>
        /// One sales row: SalesType followed by four pairs of a column label and its sales value,
        /// all held as strings.
        /// </summary>
        public class SalesComp
        {
            [VfpIndexedColumnTableField(1)]
            public string SalesType { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string Column1Desc { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string Column1Sales { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string Column2Desc { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string Column2Sales { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string Column3Desc { get; set; }
            [VfpIndexedColumnTableField(7)]
            public string Column3Sales { get; set; }
            [VfpIndexedColumnTableField(8)]
            public string Column4Desc { get; set; }
            [VfpIndexedColumnTableField(9)]
            public string Column4Sales { get; set; }
        }

        /// <summary>
        /// Reply of GetSalesDailyComparisonBoGraph: one day label and one value per row.
        /// </summary>
        public class GetSalesDailyComparisonBoGraphResult
        {
            [VfpIndexedColumnTable(2)]
            public List<SalesCompBoGraph> SalesSparkArr { get; set; }
        }

        public class SalesCompBoGraph
        {
            [VfpIndexedColumnTableField(1)]
            public string SalesDays { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string SalesValues { get; set; }
        }

        /// <summary>
        /// Reply of GetSalesMonthlyComparisonBoGraph: one month label and one value per row.
        /// </summary>
        public class GetSalesMonthlyComparisonBoGraphResult
        {
            [VfpIndexedColumnTable(2)]
            public List<MonthlyCompBoGraph> MonthlySparkArr { get; set; }
        }

        public class MonthlyCompBoGraph
        {
            [VfpIndexedColumnTableField(1)]
            public string SalesMonth { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string SalesValues { get; set; }
        }

        /// <summary>
        /// Reply of GetStockTurnOverComparison. The 9 here equals the highest field index in
        /// StkTOver.
        /// </summary>
        public class GetStockTurnOverComparisonResult
        {
            [VfpIndexedColumnTable(9)]
            public List<StkTOver> StkTOverArr { get; set; }
        }

        /// <summary>
        /// In and out quantities for four spans: today, 7, 30 and 90 days. Each span has one in and
        /// one out field, all strings.
        /// </summary>
        public class StkTOver
        {
            [VfpIndexedColumnTableField(1)]
            public string Description { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string InQtyToday { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string OutQtyToday { get; set; }
            [VfpIndexedColumnTableField(4)]
            public string InQty7days { get; set; }
            [VfpIndexedColumnTableField(5)]
            public string OutQty7days { get; set; }
            [VfpIndexedColumnTableField(6)]
            public string InQty30days { get; set; }
            [VfpIndexedColumnTableField(7)]
            public string OutQty30days { get; set; }
            [VfpIndexedColumnTableField(8)]
            public string InQty90days { get; set; }
            [VfpIndexedColumnTableField(9)]
            public string OutQty90days { get; set; }
        }

        /// <summary>
        /// Reply of GetUserAlertsConfig. The 3 here equals the highest field index in
        /// UserAlertsDet.
        /// </summary>
        public class GetUserAlertsConfigResult
        {
            [VfpIndexedColumnTable(3)]
            public List<UserAlertsDet> UserAlertsArr { get; set; }
        }

        /// <summary>
        /// One alert setting: ID, desc and flag as strings. The configs class below has the same
        /// three fields for the write path.
        /// </summary>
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
        /// Reply of the VFP SetUserAlertsConfig call. AlertUser is the flag that
        /// SetUserAlertsConfig returns.
        /// </summary>
        public class CheckAlertUsers
        {
            public bool AlertUser { get; set; }
            public string AlertMessage { get; set; }
        }

        /// <summary>
        /// COM-visible payload for SetUserAlertsConfig. companyId drives the company check, and the
        /// whole object, including configs, goes to VFP.
        /// </summary>
        [ComVisible(true)]
        public class alerts
        {
            public string companyId { get; set; }
            public string sageID { get; set; }
            public configs[] configs { get; set; }

            /// <summary>
            /// Returns one config entry by index. An index outside 0 to GetCount() - 1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public configs GetUser(int index)
            {
                return this.configs[index];
            }
            public int GetCount()
            {
                // Throws NullReferenceException when configs was never set.
                return this.configs.GetLength(0);
            }
        }

        [ComVisible(true)]
        public class configs
        {
            public string ID { get; set; }
            public string desc { get; set; }
            public string flag { get; set; }
        }

        /// <summary>
        /// Reply of the VFP GetSalesAmount call, which GetSalesBusinessDashboard uses.
        /// </summary>
        public class SalesAmountListResult
        {
            [VfpIndexedColumnTable(3)]
            public List<SalesAmountList> Sales { get; set; }
        }

        /// <summary>
        /// Date stays a string, while Amount and ValSort are whole numbers.
        /// </summary>
        public class SalesAmountList
        {
            [VfpIndexedColumnTableField(1)]
            public string Date { get; set; }
            [VfpIndexedColumnTableField(2)]
            public int Amount { get; set; }
            [VfpIndexedColumnTableField(3)]
            public int ValSort { get; set; }

        }

        /// <summary>
        /// Reply of the VFP GetTopProducts call. The 5 here equals the highest field index in
        /// TopProductsList.
        /// </summary>
        public class TopProductsListResult
        {
            [VfpIndexedColumnTable(5)]
            public List<TopProductsList> TopProducts { get; set; }
        }

        /// <summary>
        /// Top product row with qty and amt typed as int.
        /// </summary>
        public class TopProductsList
        {
            [VfpIndexedColumnTableField(1)]
            public string itemno { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string desp { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string unit { get; set; }
            [VfpIndexedColumnTableField(4)]
            public int qty { get; set; }
            [VfpIndexedColumnTableField(5)]
            public int amt { get; set; }
        }

        public class GetTotalSalesOrderResult
        {
            [VfpIndexedColumnTable(3)]
            public List<SODet> SOArr { get; set; }
        }

        /// <summary>
        /// Row of GetTotalSalesOrder holding email, content and subject strings.
        /// </summary>
        public class SODet
        {
            [VfpIndexedColumnTableField(1)]
            public string email { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string content { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string subject { get; set; }
        }

        public class GetTotalInvoiceAmountResult
        {
            [VfpIndexedColumnTable(3)]
            public List<InvAmtDet> InvArr { get; set; }
        }

        /// <summary>
        /// Row of GetTotalInvoiceAmount with the same email, content and subject layout as SODet.
        /// </summary>
        public class InvAmtDet
        {
            [VfpIndexedColumnTableField(1)]
            public string email { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string content { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string subject { get; set; }
        }

        public class GetTopItemsSoldResult
        {
            [VfpIndexedColumnTable(5)]
            public List<TopAmtDet> TopAmtArr { get; set; }
        }

        /// <summary>
        /// Row of GetTopItemsSold with the same email, content and subject layout as SODet.
        /// </summary>
        public class TopAmtDet
        {
            [VfpIndexedColumnTableField(1)]
            public string email { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string content { get; set; }
            [VfpIndexedColumnTableField(3)]
            public string subject { get; set; }
        }

        public class GetCategoryListResult
        {
            [VfpIndexedColumnTable(2)]
            public List<CategoryDet> CategoryArr { get; set; }
        }

        /// <summary>
        /// Category code and description pair for the category lookup.
        /// </summary>
        public class CategoryDet
        {
            [VfpIndexedColumnTableField(1)]
            public string category { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string desp { get; set; }
        }

        public class GetGroupListResult
        {
            [VfpIndexedColumnTable(2)]
            public List<GroupDet> GroupArr { get; set; }
        }

        /// <summary>
        /// Group code and description pair for the group lookup.
        /// </summary>
        public class GroupDet
        {
            [VfpIndexedColumnTableField(1)]
            public string group { get; set; }
            [VfpIndexedColumnTableField(2)]
            public string desp { get; set; }
        }

        public class GetBrandListResult
        {
            [VfpIndexedColumnTable(1)]
            public List<BrandDet> BrandArr { get; set; }
        }

        /// <summary>
        /// Brand name only, at field index 1.
        /// </summary>
        public class BrandDet
        {
            [VfpIndexedColumnTableField(1)]
            public string brand { get; set; }
        }

        /// <summary>
        /// Win32 ini reader. It copies the value of lpKeyName in section lpAppName into
        /// lpReturnedString, up to nSize - 1 characters. It returns the count copied, which is 0
        /// for a missing key and also for a key with a blank value.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetPrivateProfileString")]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// Appends one entry to a fixed log file. Each entry has a separator line, the local time
        /// in the current culture's format, a dash and APIName, then ExpLog on the next line.
        /// </summary>
        public void FileLog(string APIName, string ExpLog)
        {
            bool LogMode = true;
            if (LogMode == true)
            {
                string filePath = @"C:\TempSchedulerService\Test_Log.txt";
                // The true argument opens the file for appending and creates it if it is absent. A
                // missing directory makes this constructor throw DirectoryNotFoundException.
                StreamWriter sw = new StreamWriter(filePath, true);
                sw.WriteLine("=====================\r\n" + DateTime.Now.ToString() + " - " + APIName + "\r\n" + ExpLog);
                // Close flushes the buffered text; without it the entry may never reach the file.
                sw.Close();
            }
        }

        /// <summary>
        /// Runs one routine chosen by name. For args such as {"method":"X"}, X is invoked with no
        /// arguments on a new sageconnectbilalerts.MainClass.
        /// </summary>
        public void RunTask(DateTime dt, string args)
        {
            string exc_msg = null;

            string ret_msg = null;

            string methodname = null;
            try
            {
                // The alerts run only for an app whose init found a license.
                EnsureLicensed();

                //get BRIRITOR input json parameter
                JsonObject jb = (JsonObject)JsonConvert.Import(args.Trim());

                // The name is used exactly as given, so it must match a method on MainClass, case
                // included.
                methodname = jb["method"].ToString();

                sageconnectbilalerts.MainClass alertProgram = new sageconnectbilalerts.MainClass();
                Type alertProgramType = alertProgram.GetType();
                // A null argument array calls the target with no parameters. An exception inside
                // the target surfaces as TargetInvocationException, and an unknown name surfaces
                // as MissingMethodException.
                object invokeResult = alertProgramType.InvokeMember(methodname, System.Reflection.BindingFlags.InvokeMethod, null, alertProgram, null);
                // A void method leaves invokeResult null, so GetType then throws
                // NullReferenceException.
                Type resulttype = invokeResult.GetType();
                // A reference-type result such as a string is turned into text; a value-type
                // result such as an int or a bool is skipped.
                if (resulttype.IsClass)
                {
                    ret_msg = invokeResult.ToString();
                }
            }
            catch (Exception exc)
            {
                exc_msg = exc.Message;
                // throw; rethrows the same exception with its stack trace intact, so the host
                // still sees the failure.
                throw;
            }
        }

        protected override string VfpComType
        {
            get
            {
                // Fixed string that this override hands to the base class as the VFP COM type.
                return "SageConnectBil9.Main";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Sage BRIRITOR Nine Inventory and Billing";
            }
        }

        /// <summary>
        /// Resolves the license server from UBSSYS.ini next to the running assembly. It then loads
        /// the license for the PR product family, and init fails when none comes back.
        /// </summary>
        internal override SisAppInitResult OnSisAppInit()
        {
            // The path follows the assembly's location, not the working directory, so the ini file
            // is found however the host starts.
            string inifilepath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UBSSYS.ini");
            // 201 characters leaves room for 200 value characters plus the terminating null, which
            // matches the nSize passed below.
            StringBuilder temps = new StringBuilder(201);
            string hostname;
            // A return of zero covers both a missing key and a blank value; both fall back to the
            // loopback host with a warning.
            if (GetPrivateProfileString("STOCK", "ZSERVERIP", "", temps, 201, inifilepath) != 0)
            {
                hostname = temps.ToString().Trim();
            }
            else
            {
                Log.LogWarning("License server hostname not set in ini file. Default value to 127.0.0.1.");
                hostname = "127.0.0.1";
            }
            temps = new StringBuilder(201);
            int port;
            if (GetPrivateProfileString("STOCK", "ZPORTNO", "", temps, 201, inifilepath) != 0)
            {
                // Trim lets " 8900 " parse, but a non-numeric value such as "89x" makes
                // Convert.ToInt32 throw FormatException and stops init.
                port = Convert.ToInt32(temps.ToString().Trim());
            }
            else
            {
                Log.LogWarning("License server port not set in ini file. Default value to 8900.");
                port = 8900;
            }

            License license = new License(hostname, port);
            // A null result means no usable license for this product family.
            var licInfo = license.LoadInfo(BRIRITOR.Phoenix.License.ProductSku.Family.PR);

            if (licInfo == null)
            {
                // Fails init with error code -1, so no SisAppInitResult exists without a license.
                throw new MethodErrorException(-1, "No valid license found.");
            }

            var result = new SisAppInitResult();

            result.LicenseInfo = licInfo;

            // The version reported to the host stays fixed at 1.0.0.0.
            result.Version = new Version(1, 0, 0, 0);

            return result;
        }

        public override bool RequireAuthentication
        {
            get { return true; }
        }

        /// <summary>
        /// Returns true for any username and password. Company-level checks happen in the
        /// four-argument overload and in ValidateCompanyUser.
        /// </summary>
        public override object Authenticate(string username, string password)
        {
            return true;
        }

        /// <summary>
        /// Throws AppAuthException with VFP's message when the company check fails, and returns
        /// true otherwise.
        /// </summary>
        public override object Authenticate(string username, string password, string companyid, string callerMethod)
        {
            ValidateCompanyUser(companyid, username, password);
            return true;
        }

        /// <summary>
        /// Grants every access type for any token; restrictions come from the company checks inside
        /// individual methods.
        /// </summary>
        public override bool VerifyAccessControl(SisControlAccessType accessType, object accessToken)
        {
            return true;
        }

        /// <summary>
        /// Passes ProductSno to VFP's OnInternetConnected and returns its reply. Any exception
        /// becomes a response with Result -999 and the message plus stack trace, so callers receive
        /// errors instead of exceptions.
        /// </summary>
        [SisPremiseCallable]
        public override APIResponse OnInternetConnected()
        {
            var apiResponse = new APIResponse();

            try
            {
                var result = this.CallVfpMethod<APIResponse>("OnInternetConnected", ProductSno);

                return result;
            }
            catch (Exception ex)
            {
                apiResponse.Result = -999;
                apiResponse.Message = ex.Message + "\n" + ex.StackTrace;
                return apiResponse;
            }

        }

        /// <summary>
        /// Same pattern as OnInternetConnected for the disconnect event: VFP's reply on success,
        /// and Result -999 with message and stack trace on any exception.
        /// </summary>
        [SisPremiseCallable]
        public override APIResponse OnInternetDisconnected()
        {
            var apiResponse = new APIResponse();

            try
            {
                var result = this.CallVfpMethod<APIResponse>("OnInternetDisconnected", ProductSno);

                return result;
            }
            catch (Exception ex)
            {
                apiResponse.Result = -999;
                apiResponse.Message = ex.Message + "\n" + ex.StackTrace;
                return apiResponse;
            }
        }

        /// <summary>
        /// Returns a new empty list on each call, without calling VFP.
        /// </summary>
        public override List<SisUserInfo> GetSisUserList()
        {
            List<SisUserInfo> resultArr = new List<SisUserInfo>();


            return resultArr;
        }

        ////Get Company List Start
        [SisPremiseCallable]
        public List<Company> GetActiveCompanyList(string username, string password)
        {
            // Unwraps CompanyArr from the VFP reply; InitSisAppSession makes the same call.
            return this.CallVfpMethod<GetActiveCompanyListResult>("GetActiveCompanyList").CompanyArr;
        }

        /// <summary>
        /// Sends the whole UserInfo to VFP's UpdateSageUserId and returns its InvUser flag: false
        /// when VFP reports failure, true otherwise.
        /// </summary>
        [SisPremiseCallable]
        public bool UpdateUserInfo(UserInfo UserInfo)
        {
            bool Result = false;
            CheckInvUser result = this.CallVfpMethod<CheckInvUser>("UpdateSageUserId", UserInfo);
            if (!result.InvUser)
            {
                return Result;
            }
            return true;
        }


        /// <summary>
        /// Asks VFP's SageUserIdReject to reject the id for Email in CompanyId, and returns its
        /// InvUser flag as a bool.
        /// </summary>
        [SisPremiseCallable]
        public bool RejectSageId(string Email, string CompanyId)
        {
            bool Result = false;
            CheckInvUser result = this.CallVfpMethod<CheckInvUser>("SageUserIdReject", Email, CompanyId);
            if (!result.InvUser)
            {
                return Result;
            }
            return true;
        }

        //init session and get company list
        [SisPremiseCallable]
        public SisAppSession InitSisAppSession(string args)
        {
            // AppId and Version are fixed strings, and only CompanyList comes from VFP. A failing
            // VFP call throws out of this method, so no partial session is returned.
            var result = new SisAppSession();
            result.AppId = "SUBS9CBIL";
            result.Version = "Version 9";

            result.CompanyList = this.CallVfpMethod<GetActiveCompanyListResult>("GetActiveCompanyList").CompanyArr;
            return result;
        }

        /// <summary>
        /// Checks the caller credentials against companyId through VFP and reports the outcome as a
        /// bool. ValidateCompanyUser throws AppAuthException for the same failure instead.
        /// </summary>
        [SisPremiseCallable]
        public bool CheckPremiseUserPasswd(string companyId, string username, string passwd)
        {
            ValidateUserResult result = this.CallVfpMethod<ValidateUserResult>("ValidateCompanyUser", CallerCredentialUsername, CallerCredentialPassword, companyId);

            if (!result.Authenticated)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shortcut used by the data queries: it checks the current caller's credentials for
        /// companyId.
        /// </summary>
        private void ValidateCompanyUser(string companyId)
        {
            ValidateCompanyUser(companyId, CallerCredentialUsername, CallerCredentialPassword);
        }

        /// <summary>
        /// VFP takes the arguments as username, password, companyId, which is a different order
        /// from this method's parameters. A failed check throws AppAuthException with VFP's
        /// Message, so the calling query stops before its own VFP call.
        /// </summary>
        private void ValidateCompanyUser(string companyId, string username, string password)
        {
            ValidateUserResult result = this.CallVfpMethod<ValidateUserResult>("ValidateCompanyUser", username, password, companyId);
            if (!result.Authenticated)
            {
                throw new AppAuthException(result.Message);
            }
        }


        ////Get Specific UserRight for Briritor Menu Screen Start
        [SisPremiseCallable]
        public List<UserpinList> getUserRightForSisAppMenu(string companyId, string username)
        {
            // Screen ids that username holds rights to in companyId, unwrapped from the VFP reply.
            return this.CallVfpMethod<getUserRightForSisAppMenuResult>("getUserRightForSisAppMenu", companyId, username).UserPinArr;
        }
        ////Get Specific UserRight for Briritor Menu Screen End

        [SisPremiseCallable]
        public List<Customer> GetCustomerListing(string companyId, string codeOrName, string statusList, string customerId, int pageNumber, int pageSize)
        {
            // Checks the company first, so a caller without access gets AppAuthException and no
            // listing is read. pageNumber and pageSize go to VFP unchanged; this method does no
            // paging of its own.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetCustomerListingResult>("GetCustomerListing", companyId, codeOrName, statusList, customerId, pageNumber, pageSize).CustArr;
        }


        [SisPremiseCallable]
        public List<Supplier> GetSupplierListing(string companyId, string codeOrName, string statusList, string supplierId, int pageNumber, int pageSize)
        {
            // Same flow as GetCustomerListing: company check, then supplier filters and paging
            // values passed to VFP as given.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetSupplierListingResult>("GetSupplierListing", companyId, codeOrName, statusList, supplierId, pageNumber, pageSize).SuppArr;
        }


        [SisPremiseCallable]
        public List<ItemLocStock> GetItemStockLevelMovement(string companyId, string category, string group, string brand, int PageNumber, int PageSize)
        {
            // Checks the company, then passes the category, group and brand filters and the paging
            // values to VFP as given.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetItemStockLevelMovementResult>("GetItemStockLevelMovement", companyId, category, group, brand, PageNumber, PageSize).ItemArr;
        }

        [SisPremiseCallable]
        public List<TopQty> GetTopItemMovement(string companyId)
        {
            // Checks the company before the query. The TopQty rows load each photo file whenever
            // Thumbnail is read.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetTopItemMovementResult>("GetTopItemMovement", companyId).TopQtyArr;
        }

        [SisPremiseCallable]
        public List<Stock> GetStockCardSummary(string companyId, string category, string group, string brand, int pageNumber, int pageSize)
        {
            // Checks the company, then forwards filters and paging unchanged. Stock rows load each
            // photo file whenever Thumbnail is read.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetStockCardSummaryResult>("GetStockCardSummary", companyId, category, group, brand, pageNumber, pageSize).StockArr;
        }

        [SisPremiseCallable]
        public List<TopAmt> GetSalesListingTop10Items(string companyId)
        {
            // Checks the company, then returns the TopAmt rows, which carry Thumbnail bytes and
            // float sales values.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetSalesListingTop10ItemsResult>("GetSalesListingTop10Items", companyId).TopAmtArr;
        }

        [SisPremiseCallable]
        public List<SO> GetSalesOrderToBeDelivered(string companyId, string customerId)
        {
            // Checks the company, then lists open sales orders for customerId.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetSalesOrderToBeDeliveredResult>("GetSalesOrderToBeDelivered", companyId, customerId).SOArr;
        }

        [SisPremiseCallable]
        public List<InvDet> GetSalesInvoiceHistory(string companyId, string customerId)
        {
            // Checks the company, then lists invoice history for customerId.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetSalesInvoiceHistoryResult>("GetSalesInvoiceHistory", companyId, customerId).InvArr;
        }

        [SisPremiseCallable]
        public List<PODet> GetPurchaseOrderHistory(string companyId, string supplierId)
        {
            // Checks the company, then lists purchase order history for supplierId.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetPurchaseOrderHistoryResult>("GetPurchaseOrderHistory", companyId, supplierId).POArr;
        }

        [SisPremiseCallable]
        public List<OutPO> GetPurchaseOrderToBeReceived(string companyId, string supplierId)
        {
            // Checks the company, then lists purchase orders still to be received from supplierId.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetPurchaseOrderToBeReceivedResult>("GetPurchaseOrderToBeReceived", companyId, supplierId).OutPOArr;
        }

        [SisPremiseCallable]
        public List<SalesComp> GetSalesComparison(string companyId)
        {
            // Checks the company, then returns the SalesComp rows with their four label and value
            // pairs.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetSalesComparisonResult>("GetSalesComparison", companyId).SalesCompArr;
        }

        [SisPremiseCallable]
        public List<SalesCompBoGraph> GetSalesDailyComparisonBoGraph(string companyId)
        {
            // Checks the company, then returns the daily label and value pairs for the graph.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetSalesDailyComparisonBoGraphResult>("GetSalesDailyComparisonBoGraph", companyId).SalesSparkArr;
        }

        [SisPremiseCallable]
        public List<MonthlyCompBoGraph> GetSalesMonthlyComparisonBoGraph(string companyId)
        {
            // Checks the company, then returns the monthly label and value pairs for the graph.
            ValidateCompanyUser(companyId);

            return this.CallVfpMethod<GetSalesMonthlyComparisonBoGraphResult>("GetSalesMonthlyComparisonBoGraph", companyId).MonthlySparkArr;
        }

        [SisPremiseCallable]
        public List<StkTOver> GetStockTurnOverComparison(string companyId, string category, string group, string brand)
        {
            // Checks the company, then passes the category, group and brand filters on for the
            // turnover figures.
            ValidateCompanyUser(companyId);
            return this.CallVfpMethod<GetStockTurnOverComparisonResult>("GetStockTurnOverComparison", companyId, category, group, brand).StkTOverArr;
        }

        ////Get User Alert Start
        [SisPremiseCallable]
        public List<UserAlertsDet> GetUserAlertsConfig(string companyId, string sageID)
        {
            // Alert settings for sageID in companyId, as ID, desc and flag strings.
            return this.CallVfpMethod<GetUserAlertsConfigResult>("GetUserAlertsConfig", companyId, sageID).UserAlertsArr;
        }

        ////Set User Alert Start
        [SisPremiseCallable]
        public bool SetUserAlertsConfig(alerts alerts)
        {
            bool Result = false;

            // alerts must be non-null, and its companyId drives the check before the whole object
            // goes to VFP.
            ValidateCompanyUser(alerts.companyId);

            CheckAlertUsers result = this.CallVfpMethod<CheckAlertUsers>("SetUserAlertsConfig", alerts);
            // An AlertUser of false from VFP becomes false here; every other reply returns true.
            if (!result.AlertUser)
            {
                return Result;
            }
            return true;
        }

        [SisPremiseCallable]
        public List<SalesAmountList> GetSalesBusinessDashboard(string companyId, int type, string asOnDate, string customerId, string ItemId)
        {
            // The VFP method called is named GetSalesAmount, not this method's name. type,
            // asOnDate, customerId and ItemId pass through unchanged, with asOnDate as a string.
            ValidateCompanyUser(companyId);
            return this.CallVfpMethod<SalesAmountListResult>("GetSalesAmount", companyId, type, asOnDate, customerId, ItemId).Sales;
        }

        [SisPremiseCallable]
        public List<TopProductsList> GetDashboardSalesListingTop10Items(string companyId, string fromDate, string toDate, int type)
        {
            // Calls VFP's GetTopProducts with the date range as strings and returns rows with int
            // qty and amt.
            return this.CallVfpMethod<TopProductsListResult>("GetTopProducts", companyId, fromDate, toDate, type).TopProducts;
        }

        [SisPremiseCallable]
        public List<SODet> GetTotalSalesOrder(string companyId)
        {
            // Returns the SODet rows from VFP's GetTotalSalesOrder for companyId.
            return this.CallVfpMethod<GetTotalSalesOrderResult>("GetTotalSalesOrder", companyId).SOArr;
        }

        [SisPremiseCallable]
        public List<InvAmtDet> GetTotalInvoiceAmount(string companyId)
        {
            // Returns the InvAmtDet rows from VFP's GetTotalInvoiceAmount for companyId.
            return this.CallVfpMethod<GetTotalInvoiceAmountResult>("GetTotalInvoiceAmount", companyId).InvArr;
        }

        [SisPremiseCallable]
        public List<TopAmtDet> GetTopItemsSold(string companyId)
        {
            // Returns the TopAmtDet rows from VFP's GetTopItemsSold for companyId.
            return this.CallVfpMethod<GetTopItemsSoldResult>("GetTopItemsSold", companyId).TopAmtArr;
        }

        [SisPremiseCallable]
        public List<CategoryDet> GetCategoryList(string companyId)
        {
            // Category lookup for companyId, returned as code and description pairs.
            return this.CallVfpMethod<GetCategoryListResult>("GetCategoryList", companyId).CategoryArr;
        }

        [SisPremiseCallable]
        public List<GroupDet> GetGroupList(string companyId)
        {
            // Group lookup for companyId, returned as code and description pairs.
            return this.CallVfpMethod<GetGroupListResult>("GetGroupList", companyId).GroupArr;
        }

        [SisPremiseCallable]
        public List<BrandDet> GetBrandList(string companyId)
        {
            // Brand lookup for companyId, returned as one brand name per row.
            return this.CallVfpMethod<GetBrandListResult>("GetBrandList", companyId).BrandArr;
        }





    }
}
