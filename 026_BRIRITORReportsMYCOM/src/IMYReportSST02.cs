/*
 * Declares the dual COM contract through which an unmanaged or late-bound client drives the SST02
 * report. The client sets business details and tax-code mapping strings as read-write properties,
 * feeds transactions, and then calls GenerateReport with the start and end dates passed as
 * separate year, month and day integers. Ledger and source transactions each use a Begin,
 * Add-line, End triple. Because the Add methods carry no transaction id, the link between a line
 * and its entry can only come from state the implementing object keeps between calls. Amounts and
 * percentages are decimal, which COM marshals as DECIMAL rather than as a floating type. Each
 * region's DispIds start a fresh block of 0x100, from 0x11000100 for BusinessInfo up to 0x11000500
 * for GenerateReport.
 */
namespace BRIRITOR.Reports.MY.COM
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface identifier that COM clients bind to. With InterfaceIsDual, the
    /// interface has both an IDispatch path keyed by the DispIds and a vtable whose slot order
    /// follows declaration order. Reordering, inserting in the middle or removing members therefore
    /// breaks early-bound clients built against this identifier, and changing a DispId breaks
    /// callers that invoke members by number.
    /// </summary>
    [Guid("4960EE6A-62E4-4B1D-8870-241AEF746BD6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]

    public interface IMYReportSST02
    {
       #region BusinessInfo

       //--------------------------------------------------------------------------
       [DispId(285212928)]
	   string BusinessInfoBusinessName
       {
          // BusinessInfoBusinessName has DispId 285212928, which is 0x11000100, and the next two
          // BusinessInfo properties take 0x11000101 and 0x11000102.
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285212929)]
	   string BusinessInfoSalesTaxRegNo
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285212930)]
	   string BusinessInfoServiceTaxRegNo
       {
          get;
          set;
       }

       #endregion BusinessInfo



       #region CodesMapping

       //--------------------------------------------------------------------------
       [DispId(285213184)]
	   string CodesMappingValGoodsWork
       {
          // CodesMapping DispIds begin at 285213184, or 0x11000200, and rise by one per property
          // except at the two gaps noted below.
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213185)]
	   string CodesMappingValGoodsServOwnUse
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213186)]
	   string CodesMappingValServ
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213187)]
	   string CodesMappingTaxGoods05
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213188)]
	   string CodesMappingTaxGoods10
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213189)]
       string CodesMappingTaxServ06
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213190)]
	   string CodesMappingAmtCreditContra
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213191)]
       string CodesMappingPerLiter
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213192)]
	   string CodesMappingPerKg
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213193)]
	   string CodesMappingAdVolerum
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213194)]
	   string CodesMappingExpSpcDesign
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213195)]
	   string CodesMappingScheduleA
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213196)]
	   string CodesMappingScheduleB
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213197)]
	   string CodesMappingScheduleC1
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213198)]
	   string CodesMappingScheduleC2
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213199)]
	   string CodesMappingScheduleC3
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213200)]
	   string CodesMappingExempt1And2
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213201)]
	   string CodesMappingExempt3And4
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213202)]
	   string CodesMappingExempt5
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213207)]
       string CodesMappingSalesTaxDeduct
       {
          // The DispId jumps here from 285213202 to 285213207, skipping 285213203 to 285213206.
          // IDispatch only needs each DispId to be unique within this interface, not consecutive,
          // so a new member must take a value not already used above or below.
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213208)]
	   string CodesMappingServiceTaxDeduct
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213209)]
	   string CodesMappingAdjSalesTaxDeduct
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213210)]
	   string CodesMappingExemptService
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213216)]
       string CodesMappingTaxServ08
       {
          // A second jump skips 285213211 to 285213215 between CodesMappingExemptService and this
          // property.
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213217)]
	   string CodesMappingTaxBadDebt
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213218)]
	   string CodesMappingExemptProvision
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(285213219)]
	   string CodesMappingExemptGroup
       {
          get;
          set;
       }

       /// <summary>
       /// The last three mapping properties continue without a gap, from 285213220 to 285213222,
       /// which is 0x11000224 to 0x11000226.
       /// </summary>
       [DispId(285213220)]
	   string CodesMappingExemptOther
       {
          get;
          set;
       }

       [DispId(285213221)]
	   string CodesMappingValNonTaxSrvc
       {
          get;
          set;
       }

       [DispId(285213222)]
	   string CodesMappingValSalesExempt
       {
          get;
          set;
       }

       #endregion CodesMapping



       #region LedgerEntry

       //------------------------------------------------------------------------------

       [DispId(285213440)]
       void BeginLedgerEntry(string transactionId,
                             string transactionType);

       //------------------------------------------------------------------------------

       [DispId(285213441)]
       void AddLedgerEntryLine(string tariffDesc,
                               string tariffCode,
                               string taxCode,
                               decimal taxPercent,
                               decimal amountLocal,
                               decimal taxAmountLocal);

       //------------------------------------------------------------------------------

       [DispId(285213442)]
       void EndLedgerEntry();

       #endregion LedgerEntry



       #region SourceEntry

       //------------------------------------------------------------------------------

       [DispId(285213696)]
       void BeginSourceEntry(string sourceType,
                             string transactionId);

       //------------------------------------------------------------------------------

       [DispId(285213697)]
       void AddSourceEntryLine(string tariffDesc,
                               string tariffCode,
                               decimal lineQty,
                               string  taxCode,
                               decimal taxPercent,
                               decimal amountLocal,
                               decimal taxAmountLocal);

       //------------------------------------------------------------------------------

       [DispId(285213698)]
       void EndSourceEntry();

       #endregion SourceEntry


       #region GenerateReport

       //------------------------------------------------------------------------------

       [DispId(285213952)]
       void Init(string appName,
                 string appVersion);

       //------------------------------------------------------------------------------

       [DispId(285213953)]
       void GenerateReport(int startYear,
                           int startMonth,
                           int startDay,
                           int endYear,
                           int endMonth,
                           int endDay);

       //------------------------------------------------------------------------------

       [DispId(285213954)]
       int ProcessingState
       {
          // ProcessingState has only a getter, so COM clients can read it but not assign it, and
          // the interface does not fix which integers it reports. Its DispId, 285213954, is
          // 0x11000502, while DisplayReportView later jumps to 285213968, or 0x11000510.
          get;
       }

       //------------------------------------------------------------------------------

       [DispId(285213955)]
       void EnableLogFile(string logFilepath, bool verbose);

       //------------------------------------------------------------------------------

       [DispId(285213968)]
       void DisplayReportView();

       #endregion GenerateReport
    }
}
