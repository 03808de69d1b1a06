namespace BRIRITOR.Reports.MY.ReportGenerator
{
    /// <summary>
    /// None is 0, the default state before any processing begins.
    /// </summary>
    public enum ReportGeneratorState
    {
        None,
        Preparing,
        Processing,
        Processed,
        InView,
        Completed,
        PDFCompleted,
        PDFDraftCompleted,
        ExcelCompleted,
    }
}
