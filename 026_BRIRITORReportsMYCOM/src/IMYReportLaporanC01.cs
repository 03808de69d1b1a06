using System;
using System.Runtime.InteropServices;

namespace BRIRITOR.Reports.MY.COM
{
    /// <summary>
    /// InterfaceIsDual serves both early-bound and IDispatch callers. Late-bound hosts call by
    /// DispId, so these numbers must stay fixed.
    /// </summary>
    [ComVisible(true)]
    [Guid("EC0C0B37-D047-4DEE-87A0-CB578392CF2D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMYReportLaporanC01
    { 
        ///<Summary>BusinessInfoBusinessName [ASCII text only]</Summary>
        [DispId(318767360)]
        string BusinessInfoBusinessName { get; set; }             
        ///<Summary>SetBusinessInfoAddress [Set all fields at once]</Summary>
        [DispId(318767361)]
        void SetBusinessInfoAddress(string addressLine1, string addressLine2);

        ///<Summary>OptionalData.ExemptDetail [ASCII text only]</Summary>
        [DispId(318767616)]
        string OptionalDataExemptDetail { get; set; }
        ///<Summary>OptionalData.ExemptCertificateNo [ASCII text only]</Summary>
        [DispId(318767617)]
        string OptionalDataExemptCertificateNo { get; set; }
        ///<Summary>OptionalData.ExemptCertificateDate [ASCII text only]</Summary>
        [DispId(318767618)]
        string OptionalDataExemptCertificateDate { get; set; }

        ///<Summary>CodesMappingC1LocalPurchase [ASCII text only]</Summary>
        [DispId(318767872)]
        string CodesMappingC1LocalPurchase { get; set; }
        ///<Summary>CodesMappingC1ImportPurchase [ASCII text only]</Summary>
        [DispId(318767873)]
        string CodesMappingC1ImportPurchase { get; set; }
        ///<Summary>CodesMappingC1Manufacture [ASCII text only]</Summary>
        [DispId(318767874)]
        string CodesMappingC1Manufacture { get; set; }
        ///<Summary>CodesMappingC1OtherPurpose [ASCII text only]</Summary>
        [DispId(318767875)]
        string CodesMappingC1OtherPurpose { get; set; }

        ///<Summary>Add Source Transaction Entries [ASCII text only]</Summary>
        [DispId(318768128)]
        void AddSourceEntry
            (
            string transactionId,
            string transactionLabel,
            int transactionDateYear,
            int transactionDateMonth,
            int transactionDateDay,
            string transactionType,
            decimal taxAmount,
            decimal netAmount,
            string customsDeclarationNumber,
            string salesTaxExemption,
            decimal quantity,
            string taxCode,
            decimal taxPercent,
            string accountName
            );

        /// <summary>
        /// DispId groups start 256 apart, and members within a group take consecutive numbers. New
        /// members should follow the same pattern without renumbering existing ones.
        /// </summary>
        [DispId(318768384)]
        void AddItem(string itemCode, string itemDesc, decimal openQuantity, decimal openValue);

        /// <summary>
        /// Must be called before any other member. Every other member requires it, except
        /// ProcessingState, which does not check.
        /// </summary>
        [DispId(318768640)]
        void Init(string appName, string appVersion);

        /// <summary>
        /// Returns before processing finishes. Wait for ProcessingStateChanged to report
        /// ProcessingComplete before calling SaveXlsxReport.
        /// </summary>
        [DispId(318768641)]
        void GenerateReport(int startYear, int startMonth, int startDay, int endYear, int endMonth, int endDay);

        [DispId(318768642)]
        int ProcessingState { get; }        

        // saveas filepath when provided
        // otherwise, prompt save dialog with default filename as LaporanC01_yyyyMMdd.xlsx
        [DispId(318768643)]
        void SaveXlsxReport(string filepath);

        /// <summary>
        /// Has an effect only when the BRIRITOR_REPORTS_MY_LOG environment variable is "true".
        /// </summary>
        [DispId(318768644)]
        void EnableLogFile(string logFilepath, bool verbose);
    }
}
