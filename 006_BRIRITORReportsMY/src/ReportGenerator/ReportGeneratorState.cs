/*
 * Lists the stages a report generator moves through, then adds alias names that each reuse one of
 * those stage values.
 */
namespace BRIRITOR.Reports.MY.ReportGenerator
{
    public enum ReportGeneratorState
    {
        /// <summary>
        /// None is zero, so it is also the value of any unassigned field of this type.
        /// </summary>
        None,
        Preparing,
        Processing,
        Processed,
        InView,
        Completed,
        PDFCompleted,
        PDFDraftCompleted,
        ExcelCompleted,

        // The names the COM classes (026) use, each standing for one of the states above.
        Default = None,
        ReportWriting = Processing,
        ReportGenerated = Processed,
        /// <summary>
        /// Aliases share values, so ReportGenerated and ProcessingComplete both equal Processed and
        /// cannot be told apart at runtime.
        /// </summary>
        ProcessingComplete = Processed,
        ReportViewLoaded = InView,
        ReportViewLoading = InView,
        ProcessingFinished = Completed,
        ReportViewClosed = Completed,
        PdfCompleted = PDFCompleted,
        PdfGenerated = PDFCompleted,
        DraftPdfCompleted = PDFDraftCompleted,
        PdfPreviewGenerated = PDFDraftCompleted,
        ExcelSaved = ExcelCompleted,
    }
}
