/*
 * Implements IDbBaseEntity by delegating the field methods to the cached PropMapper, which pairs
 * this type with its structure array. KeyFieldName instead comes from reflection over TAppEntity
 * and is an empty string when no primary field exists.
 */
namespace IxsaTro.COM.Core.Entities
{
	public abstract partial class DbBaseEntity<TAppEntity>
	{
		#region Methods of IDbBaseEntity :

		public string KeyFieldName { get { return InternalKeyFieldName; } }

		public string[] GetFieldNameList()
		{
			return PropMapper.GetFieldNameList();
		}

		public object[] GetFieldValues()
		{
			return PropMapper.GetFieldValues(this);
		}

		public void SetFieldValues(object[] values)
		{
			PropMapper.SetFieldValues(this, values);
		}

		public object GetValueByIndex(int fieldIndex)
		{
			return PropMapper.GetFieldValue(this, fieldIndex);
		}

		public object GetValueByName(string fieldName)
		{
			return PropMapper.GetFieldValue(this, fieldName);
		}

		public int GetFieldCount()
		{
			return PropMapper.FieldCount;
		}

		#endregion
	}
}
