/*
 * Wraps IxsaTro.App.Data.DbContext for COM, and each Get method hands out a new table wrapper
 * built around the table the inner context returns. The public constructor always throws. A usable
 * instance therefore comes only from the internal constructor that takes a connector, the path
 * that IFactory.CreateDbContext declares.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security;
using IxsaTro.COM.Core;
using ActualDbContext = IxsaTro.App.Data.DbContext;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("97526AB9-6DBF-4FF1-82C9-BA96390DCC5C")]
	[ProgId("IxsaTro.COM.App.Entities.DbContext")]
	[ClassInterface(ClassInterfaceType.None)]
	public class DbContext : IDbContext
	{
		private readonly ActualDbContext _actualContext;

		public DbContext()
		{
			try
			{
				// Thrown inside the try so that it is written to the internal log before the bare
				// throw passes it on with its stack trace intact.
				throw new InvalidOperationException(GetType().Name + " couldn't be instantiated manually. Use Factory instead.");
			}
			catch (Exception ex)
			{
				Log.Internal.Error(ex.ToString());
				throw;
			}
		}
		
		internal DbContext(IxsaTro.COM.Data.IDbConnector connector)
		{
			Log.Internal.Debug($"Instantiate wrapper {GetType().Name} with connector {connector}.");
			// The connector must be the concrete IxsaTro.COM.Data.DbConnector; any other
			// IDbConnector implementation makes this cast throw InvalidCastException.
			_actualContext = new ActualDbContext(((IxsaTro.COM.Data.DbConnector)connector).ActualConnector);
		}

        public ITblBUSINESS GetBUSINESS()
        {
            return new TblBUSINESS(_actualContext.GetBusinessTbl());
        }

        public ITblICREGION GetICREGION()
        {
            return new TblICREGION(_actualContext.GetRegionTbl());
        }

        public ITblICAREA GetICAREA()
        {
            return new TblICAREA(_actualContext.GetAreaTbl());
        }

        public ITblICAGENT GetICAGENT()
        {
            return new TblICAGENT(_actualContext.GetAgentTbl());
        }

        public ITblBANK GetBANK()
        {
            return new TblBANK(_actualContext.GetBankTbl());
        }

        public ITblARCUST GetARCUST()
        {
            return new TblARCUST(_actualContext.GetCustomerTbl());
        }

        public ITblAPVEND GetAPVEND()
        {
            return new TblAPVEND(_actualContext.GetSupplierTbl());
        }
    }
}
