/*
 * Declares a dual COM interface for a record with two string fields, the shared audit fields, a
 * read-only key field name and the common seven field-access methods. Clients rely on its GUID,
 * member order and DispIds.
 */
using System;
using System.Runtime.InteropServices;
using IxsaTro.Data;
namespace IxsaTro.COM.App.Entities
{
    /// <summary>
    /// The GUID is the interface's COM identity. Renaming the interface leaves binding intact, but
    /// changing the GUID does not.
    /// </summary>
    [Guid("09E4BC0E-1F0B-41AE-99C1-0D43B303356D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEntityBUSINESS
    {
        #region Properties
        [DispId(1)]
        String business { get; set; }
        [DispId(2)]
        String desp { get; set; }
        [DispId(8000)]
        String created_by { get; set; }
        [DispId(8001)]
        String updated_by { get; set; }
        [DispId(8002)]
        DateTime created_on { get; set; }
        [DispId(8003)]
        DateTime updated_on { get; set; }

        [DispId(9000)]
        String KeyFieldName { get; }
        #endregion

        #region Mathods
        /// <summary>
        /// The method block keeps DispIds 9100 to 9106, the same as the other entity interfaces.
        /// </summary>
        [DispId(9100)]
        Object[,] GetDataStructureArray();
        [DispId(9101)]
        String[] GetFieldNameList();
        [DispId(9102)]
        Object[] GetFieldValues();
        [DispId(9103)]
        void SetFieldValues(Object[] values);
        [DispId(9104)]
        Object GetValueByIndex(Int32 fieldIndex);
        [DispId(9105)]
        Object GetValueByName(String fieldName);
        [DispId(9106)]
        Int32 GetFieldCount();
        #endregion
    }

}
