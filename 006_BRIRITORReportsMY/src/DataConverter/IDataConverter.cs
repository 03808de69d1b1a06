/*
 * Declares an asynchronous conversion from one reference-type model to a reference-type result.
 */
namespace BRIRITOR.Reports.MY.DataConverter
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    public interface IDataConverter<TModel, TResult>
        where TModel : class
        where TResult : class
    {
        Task<TResult> Convert(TModel model);
    }
}
