/*
 * Negative core error codes and a callback returning a table's field names.
 */
namespace SisPremiseApp.Core
{
    public enum CoreErrorCode
    {
        FailedCreateCOM = -1000,
        UninitializedCOM = -1001,
    }

    public delegate string[] GetTableFieldNamesCallback(string tableName);
}
