/*
 * Declares field-level access to an entity; DbQueryResult casts each entity to this interface and
 * calls GetValueByIndex once per column.
 */
using System.Security;

namespace IxsaTro.COM.App.Entities
{
	public interface IDbBaseEntity
	{
        object[,] GetDataStructureArray();

        string[] GetFieldNameList();
        
        object[] GetFieldValues();
        
        void SetFieldValues(object[] values);
        
        object GetValueByIndex(int fieldIndex);
        
        object GetValueByName(string fieldName);
		
        int GetFieldCount();
	}
}
