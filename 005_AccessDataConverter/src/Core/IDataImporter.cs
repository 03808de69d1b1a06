using System.Collections.Generic;

namespace AccessDataConverter.Core
{
    public interface IDataImporter
    {
        string Id { get; }
        string Name { get; }
        /// <summary>
        /// Ids of the exporters this importer's data is meant for.
        /// </summary>
        IEnumerable<string> TargetIds { get; }
        IEnumerable<IParameter> GetRequiredParameters();
        IEnumerable<TabulatedData> ImportData(ConversionContext context);
    }
}
