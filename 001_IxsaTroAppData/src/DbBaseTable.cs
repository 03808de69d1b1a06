/*
 * Gives every table class the same five calls, each passing straight to the stored connector with
 * TEntity as the entity type.
 */
using IxsaTro.Data;
using IxsaTro.Data.Attributes;
using IxsaTro.Data.Extensions;
using IxsaTro.Data.DbConnectors.Vfp;
using IxsaTro.Data.Interfaces;
using System.Collections.Generic;

namespace IxsaTro.App.Data
{
    #region Interfaces

    #endregion

    #region Public Classes

    public abstract class DbBaseTable<TEntity> where TEntity : class, new()
    {
        readonly IDbConnector _connector;

        internal DbBaseTable(IDbConnector connector)
        {
            _connector = connector;
        }

        /// <summary>
        /// Insert and Update return the same instance that was passed in, so callers can chain on
        /// it; any result from the connector call is dropped.
        /// </summary>
        public TEntity Insert(TEntity entity)
        {
            _connector.Insert(entity);
            return entity;
        }

        public TEntity Update(TEntity entity)
        {
            _connector.Update(entity);
            return entity;
        }

        public List<TEntity> GetAll()
        {
            return _connector.GetAll<TEntity>();
        }

        /// <summary>
        /// The key is a single string, so this fits only entities whose primary field is one
        /// string, as it is in every entity shown.
        /// </summary>
        public TEntity Get(string key)
        {
            return _connector.GetByPrimary<TEntity>(key);
        }

        public int Delete(string key)
        {
            return _connector.DeleteByPrimary<TEntity>(key);
        }

    }
    #endregion
}
