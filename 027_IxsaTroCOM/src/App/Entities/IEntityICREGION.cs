/*
 * Declares the dual COM interface for one ICREGION record: three data fields, four audit fields, a
 * read-only key field name, and generic accessors that read or write fields by index, by name or
 * as a whole array. Dual binding serves early-bound clients through the vtable and script clients
 * through IDispatch by the fixed DispIds.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("FE231010-E4E3-4B47-A1B0-E8097C58FBE0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEntityICREGION
    {
        // Datafields
        [DispId(1)] string region { get; set; }
        [DispId(2)] string desp { get; set; }
        [DispId(3)] decimal target { get; set; }

        // Attributes
        [DispId(8000)] string created_by { get; set; }
        [DispId(8001)] string updated_by { get; set; }
        [DispId(8002)] DateTime created_on { get; set; }
        [DispId(8003)] DateTime updated_on { get; set; }

        // Key
        [DispId(9000)] string KeyFieldName { get; }

        // Dynamic functions
        [DispId(9100)] object[,] GetDataStructureArray();
        [DispId(9101)] string[] GetFieldNameList();
        [DispId(9102)] object[] GetFieldValues();
        [DispId(9103)] void SetFieldValues(object[] values);
        [DispId(9104)] object GetValueByIndex(int fieldIndex);
        [DispId(9105)] object GetValueByName(string fieldName);
        [DispId(9106)] int GetFieldCount();
    }
}
