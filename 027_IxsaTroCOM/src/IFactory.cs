/*
 * Dual COM entry interface that creates loggers, database connectors and the DbContext. Its
 * DispIds are grouped: 1 to 3 for logging, 1000 and 1001 for connectors, and 10000 for the
 * context.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

using IxsaTro.COM.Core;

namespace IxsaTro.COM
{
    [ComVisible(true)]
    [Guid("2F7DC5A8-E6B6-417D-85AC-CDD5E29E25E8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IFactory
    {
        [DispId(1)]
		Core.ILog CreateLog();

        [DispId(2)]
		Core.ILogger CreateFileLogger(string loggerId, string logFile);
		
        [DispId(3)]
		Core.ILogger CreateCustomLogger(string loggerId);

		
        #region Work load of Data

        [DispId(1000)]
        Data.IDbConnector CreateVfpDbConnector(string dataFolder);

        [DispId(1001)]
        Data.IDbConnector CreateMsSqlDbConnector(string connectionString);

        #endregion  Work load of Data



        /// <summary>
        /// DbContext's internal constructor casts the given connector to
        /// IxsaTro.COM.Data.DbConnector.
        /// </summary>
        [DispId(10000)]
        App.Entities.IDbContext CreateDbContext(IxsaTro.COM.Data.IDbConnector connector);

		
	}
}
