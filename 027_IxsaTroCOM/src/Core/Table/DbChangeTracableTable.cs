using System;
using System.Linq;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Entities;
using IxsaTro.COM.App.Entities;

namespace IxsaTro.COM.Core.Table
{
	/// <summary>
	/// Base class for all table classes with change tracing, that provide connector (and dalc) access, build by wrapping an app data table.
	/// </summary>
	/// <typeparam name="TAppTable">Wrapped app data table.</typeparam>
	/// <typeparam name="TAppEntity">Wrapped app data table entity.</typeparam>
	/// <typeparam name="TIEntity">Resulting com interface type of entities.</typeparam>
	/// <typeparam name="TEntity">Resulting com class type of entities.</typeparam>
	/// <typeparam name="TIQueryResult">Resulting com query result containing entity interfaces.</typeparam>
	/// <typeparam name="TQueryResult">Resulting com class type of query result containing entities.</typeparam>
	public abstract class DbChangeTracableTable<TAppTable, TAppEntity, TIEntity, TEntity, TIQueryResult, TQueryResult> : DbBaseTable<TAppTable, TAppEntity, TIEntity, TEntity, TIQueryResult, TQueryResult>
		where TAppTable : IxsaTro.App.Data.DbBaseTable<TAppEntity>
		where TAppEntity : IxsaTro.App.Data.DbChangeTracableEntity, new()
		where TEntity : DbChangeTracableEntity<TAppEntity>, TIEntity, new()
		where TQueryResult : DbQueryResult<TIEntity>, TIQueryResult, new()
	{
		#region Constructors (private and internal, protected is intentionally disabled) :

		public DbChangeTracableTable() : base()
		{
		}

		internal DbChangeTracableTable(TAppTable actualTable) : base(actualTable)
		{
		}

		#endregion

		#region Methods of IDbChangeTracableTable :

		/// <summary>
		/// Inserts an entity (with change tracing) into the underlying app table.
		/// </summary>
		/// <param name="comEntity">Com exposed entity containing data that will be inserted, that will be augmented with user name and current time values. Result will be a new com exposed entity containing the app entity resulting from insert.</param>
		/// <param name="user">Name of user that is performing the insert operation that will be used for change tracing.</param>
		/// <returns>Com exposed entity containing the app entity resulting from insert (possibly including generated fields).</returns>
		public TIEntity InsertTracked(TIEntity comEntity, string user)
		{
			// One timestamp is taken so that the created and updated times are identical on
			// insert.
			DateTime now = DateTime.Now;
			var entity = (TEntity)comEntity;
			// Overwrites any created and updated values that the caller set.
			entity.created_by = user; entity.created_on = now;
			entity.updated_by = user; entity.updated_on = now;
			return Insert(entity);
		}

		/// <summary>
		/// Updates an entity (with change tracing) in the underlying app table.
		/// </summary>
		/// <param name="comEntity">Com exposed entity containing data that will update the existing app entity, that will be augmented with user name and current time values (if not initialized as part of the comEntity).</param>
		/// <param name="user">Name of user that is performing the update operation that will be used for change tracing.</param>
		/// <returns>Com exposed entity containing updated app entity (possibly including generated fields).</returns>
		public TIEntity UpdateTracked(TIEntity comEntity, string user)
		{
			DateTime now = DateTime.Now;
			var entity = (TEntity)comEntity;
			// The created stamp is only filled when it is missing, which keeps the original
			// creator on later updates. An empty creator is replaced by a fixed name and not by
			// user, and the created time becomes the update time.
			if(string.IsNullOrEmpty(entity.created_by))
			{
				entity.created_by = "BRIRITOR";
				entity.created_on = now;
			}
			// The updated fields are always overwritten, whatever the caller set.
			entity.updated_by = user;
			entity.updated_on = now;
			return Update(entity);
		}
		#endregion
	}
}
