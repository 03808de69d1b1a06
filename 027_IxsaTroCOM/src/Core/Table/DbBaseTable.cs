using System;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Entities;
using IxsaTro.COM.App.Entities;
using IxsaTro.Core.Interfaces;

namespace IxsaTro.COM.Core.Table
{
	/// <summary>
	/// Base class for all table classes that provide connector (and dalc) access, build by wrapping an app data table.
	/// </summary>
	/// <typeparam name="TAppTable">Wrapped app data table.</typeparam>
	/// <typeparam name="TAppEntity">Wrapped app data table entity.</typeparam>
	/// <typeparam name="TIEntity">Resulting com interface type of entities.</typeparam>
	/// <typeparam name="TEntity">Resulting com class type of entities.</typeparam>
	/// <typeparam name="TIQueryResult">Resulting com query result containing entity interfaces.</typeparam>
	/// <typeparam name="TQueryResult">Resulting com class type of query result containing entities.</typeparam>
	public abstract partial class DbBaseTable<TAppTable, TAppEntity, TIEntity, TEntity, TIQueryResult, TQueryResult>
		where TAppTable : IxsaTro.App.Data.DbBaseTable<TAppEntity>
		where TAppEntity : class, new()
		where TEntity : DbBaseEntity<TAppEntity>, TIEntity, new()
		where TQueryResult : DbQueryResult<TIEntity>, TIQueryResult, new()
	{
		#region Fields and Properties (private, internal, and protected) :

		private static IInternalLog _internalLog;
		protected readonly TAppTable _actualTable;

		private IInternalLog InternalLog
		{
			// The log is static per closed generic type but named after the first runtime type
			// that touches it.
			get
			{
				if(_internalLog == null)
					_internalLog = Core.Log.Internal.CreateSubLog(GetType().Name);
				return _internalLog;
			}
		}

		#endregion


		#region Constructors (private and internal, protected is intentionally disabled) :

		public DbBaseTable() // intentionally public to make empty constructor public, because empty constructor without base call is otherwise considered inaccessible
		{
			// The throw and immediate catch make the failure get logged before it reaches the COM
			// caller. Wrappers can only be built through the internal constructor that takes a
			// table.
			try
			{
				throw new InvalidOperationException(GetType().Name + " couldn't be instantiated manually."); // we throw an exception here for debugging purposes
			}
			catch(Exception ex)
			{
				InternalLog.Error(ex.ToString());
				throw;
			}
		}

		internal DbBaseTable(TAppTable actualTable)
		{
			#pragma warning disable 618
			// Uses a logger marked obsolete, which is why warning 618 is suppressed around the
			// call.
			Core.Log.Internal.Debug(string.Format("Instantiate wrapper {0} with actual table {1}.", GetType().Name, actualTable));
			#pragma warning restore 618
			_actualTable = actualTable;
		}
		#endregion
	}
}
