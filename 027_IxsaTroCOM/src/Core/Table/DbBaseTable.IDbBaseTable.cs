using System.Linq;
using IxsaTro.COM.Core.Entities;

namespace IxsaTro.COM.Core.Table
{
	public abstract partial class DbBaseTable<TAppTable, TAppEntity, TIEntity, TEntity, TIQueryResult, TQueryResult>
	{
		#region Methods of IDbBaseTable :

		public string KeyFieldName { get { return DbBaseEntity<TAppEntity>.InternalKeyFieldName; } }

		/// <summary>
		/// Creates a entity containing a new instance of the wrapped app entity type <code>TAppEntity</code>.
		/// </summary>
		/// <returns>A com exposed entity instance.</returns>
		public TIEntity CreateEntity()
		{
			InternalLog.Debug("CreateEntity()");
			// The app entity is assigned separately because the new() constraint allows no
			// arguments.
			var entity = new TEntity(); // instantiate new entity of type TEntity
			entity.AppEntity = new TAppEntity(); // instantiate new, empty app entity and assign it to entity
			return entity;
		}

		/// <summary>
		/// Inserts an entity (without any change tracing) into the underlying app table.
		/// </summary>
		/// <param name="comEntity">Com exposed entity containing data that will be inserted (no change tracing). Result will be a new com exposed entity containing the app entity resulting from insert.</param>
		/// <returns>Com exposed entity containing the app entity resulting from insert (possibly including generated fields).</returns>
		public TIEntity Insert(TIEntity comEntity)
		{
			InternalLog.Debug("Insert(" + comEntity.GetType().Name + ")");
			var entity = new TEntity();
			// The cast fails unless comEntity is this wrapper's own TEntity. The entity that is
			// returned wraps whatever the table returns, not the input.
			entity.AppEntity = _actualTable.Insert(((TEntity)comEntity).AppEntity);
			return entity;
		}

		/// <summary>
		/// Updates an entity (without any change tracing) into the underlying app table.
		/// </summary>
		/// <param name="comEntity">Com exposed entity containing data that will update the existing app entity (no change tracing).</param>
		/// <returns>Com exposed entity containing updated app entity (possibly including generated fields).</returns>
		public TIEntity Update(TIEntity comEntity)
		{
			InternalLog.Debug("Update(" + comEntity.GetType().Name + ")");
			var entity = new TEntity();
			entity.AppEntity = _actualTable.Update(((TEntity)comEntity).AppEntity);
			return entity;
		}

		/// <summary>
		/// Gets all entities in the underlying app table.
		/// </summary>
		/// <returns>A com exposed query result containing entities for each entry in the underlying app table.</returns>
		public TIQueryResult GetAll()
		{
			InternalLog.Debug("GetAll()");
			// Entities is a lazy projection, so the table query and the wrapping run each time it
			// is enumerated.
			var result = new TQueryResult
			{
				Entities = _actualTable.GetAll().Select(appEntity =>
				{
					var entity = new TEntity();
					entity.AppEntity = appEntity;
					return entity;
				}),
			};
			return result;
		}

		/// <summary>
		/// Deletes one entity (without any change tracing) from the underlying app table.
		/// </summary>
		/// <param name="key">Key value of entity to be deleted.</param>
		/// <returns>Number of deleted entities (0 or 1).</returns>
		public int Delete(string key)
		{
			InternalLog.Debug("Delete(\"" + key + "\")");
			return _actualTable.Delete(key);
		}

		/// <summary>
		/// Gets one entity with the given key value attribute from the underlying app table.
		/// </summary>
		/// <param name="key">Key value of entity that will be loaded.</param>
		/// <returns>Com exposed entity containing the app entity for the given key value.</returns>
		public TIEntity Get(string key)
		{
			InternalLog.Debug("Get(\"" + key + "\")");
			var appEntity = _actualTable.Get(key);
			// A missing key gives default(TIEntity), which is null for an interface, and not an
			// exception.
			if(appEntity != null)
			{
				var entity = new TEntity();
				entity.AppEntity = appEntity;
				return entity;
			}
			return default(TIEntity);
		}
		#endregion
	}
}
