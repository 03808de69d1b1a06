/*
 * Declares the dual COM contract for the SST02A report, shaped like the SST02 one but with its own
 * members and DispIds in a 0x12000000 range, so 301990144 is 0x12000100. Business details come
 * from three registration-number properties plus SetBusinessInfoAddress, which takes the address
 * lines, postcode, city, state code, phone, fax and email in one call. Each source transaction
 * goes whole to AddSourceEntry, with its date as three integers and its amounts as decimals, so
 * unlike SST02 no Begin or End call brackets it. Init, GenerateReport, ProcessingState,
 * EnableLogFile and DisplayReportView keep the same signatures as in SST02.
 */
namespace BRIRITOR.Reports.MY.COM
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This Guid differs from the one on IMYReportSST02, so COM treats the two as separate
    /// interfaces even where member names and signatures match.
    /// </summary>
    [Guid("44358EC4-E1E4-4FCF-899F-52D651837934")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]

    public interface IMYReportSST02A
    {
       #region BusinessInfo

       //--------------------------------------------------------------------------
       [DispId(301990144)]
	   string BusinessInfoBusinessName
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(301990145)]
	   string BusinessInfoRegistrationNumSST02A
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(301990146)]
	   string BusinessInfoRegistrationNumNRIC
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(301990147)]
	   string BusinessInfoRegistrationNumBRN
       {
          get;
          set;
       }

       //--------------------------------------------------------------------------
       [DispId(301990148)]
       void SetBusinessInfoAddress(
          string addressLine1,
          string addressLine2,
          string postcode,
          string city,
          string stateCode,
          string phoneNumber,
          string faxNumber,
          string email);

       #endregion BusinessInfo



       #region CodesMapping

       //--------------------------------------------------------------------------
       [DispId(301990400)]
	   string CodesMappingValImportedService
       {
          // Its DispId, 301990400 or 0x12000200, opens the CodesMapping block, and this is the
          // only mapping property the interface declares.
          get;
          set;
       }

       #endregion CodesMapping



       #region SourceEntry

       //------------------------------------------------------------------------------

       [DispId(301990912)]
       void AddSourceEntry(string transactionLabel,
                           int transactionDateYear,
                           int transactionDateMonth,
                           int transactionDateDay,
                           string transactionType,
                           decimal taxAmount,
                           decimal netAmount,
                           decimal quantity,
                           string taxCode,
                           decimal taxPercent);

       #endregion SourceEntry


       #region GenerateReport

       //------------------------------------------------------------------------------

       [DispId(301991168)]
       void Init(string appName,
                 string appVersion);

       //------------------------------------------------------------------------------

       [DispId(301991169)]
       void GenerateReport(int startYear,
                           int startMonth,
                           int startDay,
                           int endYear,
                           int endMonth,
                           int endDay);

       //------------------------------------------------------------------------------

       [DispId(301991170)]
       int ProcessingState
       {
          // ProcessingState is 0x12000502 here, mirroring 0x11000502 in SST02, and again exposes
          // only a getter.
          get;
       }

       //------------------------------------------------------------------------------

       [DispId(301991171)]
       void EnableLogFile(string logFilepath, bool verbose);

       //------------------------------------------------------------------------------

       [DispId(301991184)]
       void DisplayReportView();

       #endregion GenerateReport
    }
}
