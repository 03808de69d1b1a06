/*
 * Declares a disposable, navigable reader of registry keys: two root keys, sub-keys by path that
 * may come back null, and value names and values.
 */
using System;
using System.Collections.Generic;

namespace WELTERIA.Client
{
    public interface IRegistryReader : IDisposable
    {
        IRegistryReader RootLocalMachine { get; }
        IRegistryReader RootCurrentUser { get; }

        IRegistryReader? GetSubKey(string registryPath);
        IEnumerable<string> GetValueNames();
        IEnumerable<string> GetValues(string name);
    }
}
