/*
 * Gives COM clients a connector object that delegates to an inner data connector. Factory picks
 * the backend and passes the connector to the internal constructor. TestConnection forwards to
 * that inner connector. ToString names the inner connector's type, and Factory.CreateDbContext
 * writes that text into its debug log.
 */
using System;
using System.Runtime.InteropServices;
using IxsaTro.COM.Core;

namespace IxsaTro.COM.Data
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F06E155C-3598-4ABF-9E54-94358799D38A")]
    [ProgId("IxsaTro.COM.Data.DbConnector")]
    public class DbConnector : IDbConnector
    {
        private readonly IxsaTro.Data.Interfaces.IDbConnector _actualConnector;
        internal IxsaTro.Data.Interfaces.IDbConnector ActualConnector => _actualConnector;

        public DbConnector()
        {
            // The exception is thrown inside try so it is written to the internal log before the
            // bare throw rethrows it with its stack trace intact.
            try
            {
                throw new InvalidOperationException($"{this.GetType().Name} couldn't be instantiated manually. Use Factory instead.");
            }
            catch (Exception e)
            {
                Log.Internal.Error(e.ToString());
                throw;
            }
        }

        internal DbConnector( IxsaTro.Data.Interfaces.IDbConnector actualConnector)
        {
            Log.Internal.Debug($"Instantiate wrapper {this.GetType().Name} with actual connector {actualConnector}.");
            _actualConnector = actualConnector;
        }

        public bool TestConnection() => _actualConnector.TestConnection();

        /// <summary>
        /// For example, a connector from CreateVfpDbConnector prints as
        /// DbConnector[ActualConnector=IxsaTro.Data.DbConnectors.Vfp.VfpDbConnector].
        /// </summary>
        public override string ToString() => $"{GetType().Name}[ActualConnector={_actualConnector.GetType().FullName}]";
    }
}
