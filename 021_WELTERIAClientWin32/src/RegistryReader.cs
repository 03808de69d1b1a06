/*
 * Wraps a Windows registry key for read-only access behind IRegistryReader, starting from shared
 * readers over the local-machine and current-user roots. GetSubKey opens child keys read-only and
 * wraps each in a new reader, and GetValues turns a value of any registry type into a sequence of
 * strings, yielding nothing when the value cannot be read.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace WELTERIA.Client.Win32
{
    public class RegistryReader : IRegistryReader, IDisposable
    {
        public static readonly IRegistryReader LocalMachineRegistry = new RegistryReader(Registry.LocalMachine);
        public static readonly IRegistryReader CurrentUserRegistry = new RegistryReader(Registry.CurrentUser);

        public IRegistryReader RootLocalMachine => LocalMachineRegistry;
        public IRegistryReader RootCurrentUser => CurrentUserRegistry;

        private RegistryKey _regKey;
        private RegistryReader(RegistryKey regKey)
        {
            _regKey = regKey;
        }

        public void Dispose()
        {
            _regKey?.Dispose();
            _regKey = null;
        }

        /// <summary>
        /// Opens with writable false and returns null when the path does not exist; the returned
        /// reader holds its own key handle, which its Dispose releases.
        /// </summary>
        public IRegistryReader GetSubKey(string registryPath)
        {
            var openSubKey = _regKey.OpenSubKey(registryPath, false);
            if (openSubKey != null)
            {
                return new RegistryReader(openSubKey);
            }
            return null;
        }

        public IEnumerable<string> GetValueNames()
        {
            return _regKey.GetValueNames();
        }

        /// <summary>
        /// An iterator, so the value kind is read only when enumeration starts. String and
        /// ExpandString yield one string, MultiString one per entry, Binary one Base64 string
        /// (bytes 1, 2, 3 give "AQID"), and any other kind its ToString form, such as a DWord of 10
        /// giving "10".
        /// </summary>
        public IEnumerable<string> GetValues(string name)
        {
            if (TryGetRegistryValueKind(name, out RegistryValueKind valueKind))
            {
                if (valueKind == RegistryValueKind.String || valueKind == RegistryValueKind.ExpandString)
                {
                    if (_regKey.GetValue(name) is string value)
                    {
                        yield return value;
                    }
                }
                else if (valueKind == RegistryValueKind.MultiString)
                {
                    if (_regKey.GetValue(name) is string[] values)
                    {
                        foreach (var value in values)
                        {
                            yield return value;
                        }
                    }
                }
                else if (valueKind == RegistryValueKind.Binary)
                {
                    if (_regKey.GetValue(name) is byte[] binaryData)
                    {
                        yield return Convert.ToBase64String(binaryData);
                    }
                }
                else
                {
                    yield return _regKey.GetValue(name).ToString();
                }
            }
        }

        /// <summary>
        /// GetValueKind throws when the name is missing or the key cannot be read; any such
        /// exception is swallowed and reported as false with Unknown, which GetValues turns into an
        /// empty sequence.
        /// </summary>
        private bool TryGetRegistryValueKind(string name, out RegistryValueKind valueKind)
        {
            try
            {
                valueKind = _regKey.GetValueKind(name);
                return true;
            }
            catch
            {
            }
            valueKind = RegistryValueKind.Unknown;
            return false;
        }
    }
}
