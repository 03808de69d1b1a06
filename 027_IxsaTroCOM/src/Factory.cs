/*
 * Serves as the single COM entry point for building loggers, database connectors and database
 * contexts. The wrapper classes' public constructors throw, so their instances come only from
 * these methods, which call the internal constructors. The connector methods build the backend
 * connector first and then wrap it in Data.DbConnector. CreateDbContext takes that wrapper. Each
 * connector or context call writes a debug line through a sub-log named "Factory".
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using IxsaTro.COM.App.Entities;
using IxsaTro.COM.Core;
using IxsaTro.COM.Data;
using IxsaTro.Core.Interfaces;

namespace IxsaTro.COM
{
    /// <summary>
    /// Creates the COM-visible loggers, database connectors and database contexts.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B6EF5079-64E4-4DE5-BB3D-0E34A0A81AE3")]
    [ProgId("IxsaTro.COM.Factory")]
    public class Factory : IFactory
    {
        private static readonly IInternalLog _log = Log.Internal.CreateSubLog("Factory");

        public ILog CreateLog() =>
            new Core.Log();

        public ILogger CreateCustomLogger(string loggerId) =>
            new Core.CustomLogger(loggerId);
    
        public ILogger CreateFileLogger(string loggerId, string logFile) =>
            new Core.FileLogger(loggerId, logFile);

        public IDbConnector CreateVfpDbConnector(string dataFolder)
        {
            _log.Debug($"CreateVfpDbConnector(dataFolder=\"{dataFolder}\")");
            // The VFP connector is always given UTF-8 as its text encoding here.
            var actualConnector = new IxsaTro.Data.DbConnectors.Vfp.VfpDbConnector(dataFolder, Encoding.UTF8);
            return new Data.DbConnector(actualConnector);
        }

        public IDbConnector CreateMsSqlDbConnector(string connectionString)
        {
            // Only a placeholder is logged, because the connection string can hold credentials.
            _log.Debug("CreateMsSqlDbConnector(connectionString=<hidden>)");
            var actualConnector = new IxsaTro.Data.DbConnectors.MsSql.MsSqlDbConnector(connectionString);
            return new Data.DbConnector(actualConnector);
        }

        public IDbContext CreateDbContext(IDbConnector connector)
        {
            // The connector's ToString supplies the text of this log line, so a Data.DbConnector
            // shows the type name of its inner connector.
            _log.Debug($"CreateDbContext({connector})");
            return new App.Entities.DbContext(connector);
        }
    }
}
