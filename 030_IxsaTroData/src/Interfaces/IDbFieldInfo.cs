/*
 * Read-only description of one column: name, CLR type, size, numeric precision and scale.
 */
using System;

namespace IxsaTro.Data.Interfaces
{
    public interface IDbFieldInfo
    {
        string Name { get; }
        Type Type { get; }
        int Size { get; }
        short NummericPrecision { get; }
        short NummericScale { get; }
    }
}
