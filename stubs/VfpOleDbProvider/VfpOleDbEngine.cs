// Stand-in for the Visual FoxPro OLE DB provider ("vfpoledb"), a Windows driver that Mono's
// OleDbConnection can't open. The host's .config picks a database engine on this machine with one
// connection string named "vfpoledb": its providerName is the engine's invariant name (Mono ships
// "Mono.Data.Sqlite"), and "{0}" in its connectionString is replaced by the data folder, e.g.
//   <add name="vfpoledb" providerName="Mono.Data.Sqlite"
//        connectionString="Data Source={0}/vfpdata.sqlite;FailIfMissing=True" />
// The folder's tables are made in that engine from 001_IxsaTroAppData/vfp-tables.sql. With no such
// setting the connector opens its own OleDbConnection as before.
using System.Configuration;
using System.Data.Common;

namespace VfpOleDbProvider
{
    public static class VfpOleDbEngine
    {
        /// <summary>
        /// A closed connection to the data folder's tables in the configured engine, or null when
        /// the .config names none.
        /// </summary>
        public static DbConnection CreateConnection(string dataFolderPath)
        {
            var engine = ConfigurationManager.ConnectionStrings["vfpoledb"];
            if (engine == null)
                return null;

            var connection = DbProviderFactories.GetFactory(engine.ProviderName).CreateConnection();
            connection.ConnectionString = string.Format(engine.ConnectionString, dataFolderPath);
            return connection;
        }
    }
}
