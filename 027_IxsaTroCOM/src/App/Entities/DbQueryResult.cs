/*
 * Holds a query's entities and serves them to COM callers either one at a time or as an object[,]
 * with one row per entity and one column per row of the subclass's GetDataStructureArray. That
 * array is built on first request and cached until Entities is reassigned. Entities must be set
 * before Count, GetEntity or GetDataTableArray is used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using IxsaTro.COM.Core;

namespace IxsaTro.COM.App.Entities
{
	public abstract class DbQueryResult<TEntity>
	{
		private object[,] _dataArr;
		private TEntity[] _entities;

        public abstract object[,] GetDataStructureArray();
		
		internal System.Collections.Generic.IEnumerable<TEntity> Entities
		{
			get { return _entities; }
			set
			{
				_entities = value.ToArray();
				_dataArr = null;
			}
		}

		public int Count { get { return _entities.Length; } }
		
		public TEntity GetEntity(int index)
		{
			return _entities[index];
		}
		
		public object[,] GetDataTableArray()
		{
			if (_dataArr == null)
			{
				var fieldCount = GetDataStructureArray().GetLength(0);
				var arr = new object[_entities.Length, fieldCount];
				for (int rIdx = 0; rIdx < _entities.Length; rIdx++)
				{
					for (int cIdx = 0; cIdx < fieldCount; cIdx++)
					{
						arr[rIdx, cIdx] = ((IDbBaseEntity)_entities[rIdx]).GetValueByIndex(cIdx);
					}
				}

				_dataArr = arr;
			}

			return _dataArr;
		}
	}
}
