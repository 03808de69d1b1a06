/*
 * Declares asynchronous writing of a model to an Excel file at a given path.
 */
namespace BRIRITOR.Reports.MY.ReportGenerator
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    public interface IExcelGenerator<TModel>
    {
        Task GenerateExcel(TModel model, string filePath, bool continueOnCapturedContext);
    }
}
