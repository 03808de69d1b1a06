/*
 * Output plug-in: Program picks it by Id, prints its parameters in help, and feeds it the imported
 * tables.
 */
using System.Collections.Generic;

namespace AccessDataConverter.Core
{
    public interface IDataExporter
    {
        string Id { get; }
        string Name { get; }
        IEnumerable<IParameter> GetRequiredParameters();
        void ExporData(ConversionContext context, IEnumerable<TabulatedData> sourceData);
    }
}
