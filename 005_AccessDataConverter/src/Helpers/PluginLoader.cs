/*
 * Reflection helpers for finding and instantiating plugin classes. EnumerateImplementedTypes
 * filters an assembly's public types down to classes assignable to a target type.
 * LoadImplementedTypes builds each such class through its parameterless constructor.
 * ContainsImplementedType asks the same question of an assembly file inside a temporary AppDomain
 * that is unloaded afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AccessDataConverter.Helpers
{
    public static class PluginLoader
    {

        public static IEnumerable<Type> EnumerateImplementedTypes<T>(this Assembly asm) => asm.EnumerateImplementedTypes(typeof(T));

        public static IEnumerable<Type> EnumerateImplementedTypes(this Assembly asm, Type targetType)
        {
            foreach (Type type in asm.ExportedTypes)
            {
                // IsClass drops interfaces and structs but keeps abstract classes, and it keeps
                // the target type itself when that type is a class. These types then fail in
                // Activator.CreateInstance.
                if (type.IsClass && targetType.IsAssignableFrom(type))
                {
                    yield return type;
                }
            }
        }

        /// <summary>
        /// Types are built lazily, one per MoveNext. With ignoreError true, a type whose
        /// construction throws is skipped; with false, the exception is rethrown and ends the
        /// enumeration.
        /// </summary>
        public static IEnumerable<T> LoadImplementedTypes<T>(this Assembly asm, bool ignoreError)
        {
            foreach (Type type in asm.EnumerateImplementedTypes<T>())
            {
                T instance;
                try
                {
                    instance = (T)Activator.CreateInstance(type);
                }
                catch
                {
                    if (ignoreError)
                    {
                        continue;
                    }
                    else
                    {
                        throw;
                    }
                }
                yield return instance;
            }
        }

        public static bool ContainsImplementedType<T>(string assemblyFilepath)
        {
            AppDomain tempDomain = AppDomain.CreateDomain("TempAssemblyPropDomain");
            try
            {
                Type proxyType = typeof(AssemblyProxy);
                // Because AssemblyProxy derives from MarshalByRefObject, the instance lives in the
                // temporary domain and the caller holds only a proxy to it.
                AssemblyProxy proxy = (AssemblyProxy)tempDomain.CreateInstanceAndUnwrap(proxyType.Assembly.FullName, proxyType.FullName);
                // The check runs inside the temporary domain, so the assembly never enters the
                // caller's domain and is released when the finally unloads it.
                return proxy.ContainsImplementedType(assemblyFilepath, typeof(T));
            }
            finally
            {
                // The unload runs even if the check throws, so the temporary domain is never left
                // behind.
                AppDomain.Unload(tempDomain);
            }
        }

        private class AssemblyProxy : MarshalByRefObject
        {
            public Assembly LoadFile(string assemblyFilepath)
            {
                return Assembly.LoadFile(assemblyFilepath);
            }

            public bool ContainsImplementedType(string assemblyFilepath, Type targetType)
            {
                // Only a bool comes back across the domain boundary.
                return Assembly.LoadFile(assemblyFilepath).EnumerateImplementedTypes(targetType).Any();
            }
        }
    }
}
