/*
 * Declares asynchronous writing of a model to a PDF file at a given path, either as a final
 * document or as a draft.
 */
namespace BRIRITOR.Reports.MY.ReportGenerator
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    public interface IPDFGenerator<TModel>
    {
        Task GeneratePDF(TModel model, string filePath, bool continueOnCapturedContext);

        Task GeneratePDFDraft(TModel model, string filePath, bool continueOnCapturedContext);
    }
}
