/*
 * Read-only description of a table: its name, its columns, and lookup of a column by name.
 */
using System.Collections.Generic;

namespace IxsaTro.Data.Interfaces
{
    public interface IDbTableInfo
    {
        string Name { get; }
        IEnumerable<IDbFieldInfo> Fields { get; }
        IDbFieldInfo this[string fieldName] { get; }
    }
}
