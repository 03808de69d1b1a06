/*
 * Adds processing to the Excel and PDF output: Process builds the output model from a data model,
 * Validate checks that model, and ProcesingState exposes the current stage.
 */
namespace BRIRITOR.Reports.MY.ReportGenerator
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    public interface IReportGenerator<TDataModel, TModel> : IExcelGenerator<TModel>, IPDFGenerator<TModel>
    {
        ReportGeneratorState ProcesingState { get; }

        Task<TModel> Process(TDataModel dataModel, bool continueOnCapturedContext);

        Task Validate(TModel model);
    }
}
