/*
 * Bundles the settings, the chosen importer and exporter, and the root log into one object whose
 * references are fixed at construction; the exporter shown reads its settings from Configs and
 * makes its sub-log from RootLog.
 */
namespace AccessDataConverter.Core
{
    public class ConversionContext
    {
        public Configurations Configs { get; }
        public IDataImporter DataImporter { get; }
        public IDataExporter DataExporter { get; }
        public ILog RootLog { get; }

        public ConversionContext(Configurations configs, IDataImporter dataImporter, IDataExporter dataExporter, ILog log)
        {
            RootLog = log;
            Configs = configs;
            DataImporter = dataImporter;
            DataExporter = dataExporter;
        }
    }
}
