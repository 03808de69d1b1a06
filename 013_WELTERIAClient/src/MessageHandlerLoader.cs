/*
 * Builds message handlers from a configured source string. The string is split on '|' into
 * entries, each either a registry reference ([HKLM:...] or [HKCU:...]) whose values are source
 * strings, an .imadef file whose lines are source strings, or an assembly path with optional
 * '>'-separated type name and factory arguments. Registry and file entries recurse back into
 * LoadMessageHandlerFromSource, so sources can nest. Handlers are produced lazily with yield, so
 * nothing is loaded until the result is enumerated, and load errors surface then.
 */
using WELTERIA.Core;
using WELTERIA.Core.Configuration;
using WELTERIA.Core.Text;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace WELTERIA.Client
{
    public class MessageHandlerLoader
    {
        /// <summary>
        /// Base directory for relative assembly and definition file paths, applied after
        /// environment variable expansion.
        /// </summary>
        private readonly string _defaultBasePath;

        public MessageHandlerLoader(string defaultBasePath)
        {
            _defaultBasePath = defaultBasePath;
        }

        /// <summary>
        /// Returns an empty sequence when the config yields no source; registry entries are read
        /// only when a registryReader is supplied.
        /// </summary>
        public IEnumerable<IMessageHandler> LoadHandlers(ILog log, AppConfig config, IRegistryReader registryReader = null)
        {
            var source = config.GetMessageHandlerSourceOrDefault();
            if (source != null)
            {
                return LoadMessageHandlerFromSource(log.CreateSubLog<MessageHandlerLoader>(), config, source, registryReader);
            }
            return Array.Empty<IMessageHandler>();
        }

        private IEnumerable<IMessageHandler> LoadMessageHandlerFromSource(ILog log, AppConfig config, string sourceDef, IRegistryReader registryReader)
        {
            // For example "a.dll | b.imadef||" gives ["a.dll", "b.imadef"]: empty entries are
            // dropped and each entry is trimmed.
            var sources = sourceDef.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
            foreach (var source in sources)
            {
                log.Debug($"Processing message handler source: {source}");
                if (registryReader != null && source.StartsWith("[HKLM:", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var handler in LoadMessageHandlerFromRegistry(log.CreateSubLog("HKLM"), config, registryReader.RootLocalMachine, source))
                    {
                        yield return handler;
                    }
                    continue;
                }
                if (registryReader != null && source.StartsWith("[HKCU:", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var handler in LoadMessageHandlerFromRegistry(log.CreateSubLog("HKCU"), config, registryReader.RootCurrentUser, source))
                    {
                        yield return handler;
                    }
                    continue;
                }
                // For example "x.dll>My.Type>arg1>arg2" splits into the path, a type name and two
                // factory arguments.
                var parts = source.Split(new[] { '>' });
                var ext = Path.GetExtension(parts[0]);
                // Entries whose extension is none of .dll, .exe or .imadef produce no handlers and
                // no error.
                if (ext.Equals(".dll", StringComparison.OrdinalIgnoreCase) || ext.Equals(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var handler in LoadMessageHandlerFromAssembly(log, config, parts))
                    {
                        yield return handler;
                    }
                    continue;
                }
                if (ext.Equals(".imadef", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var handler in LoadMessageHandlerFromImadef(log, config, registryReader, parts))
                    {
                        yield return handler;
                    }
                    continue;
                }
            }
        }

        private IEnumerable<IMessageHandler> LoadMessageHandlerFromRegistry(ILog log, AppConfig config, IRegistryReader registryReader, string source)
        {
            // Drops everything through the first ':', e.g. "[HKLM:Software\App]" becomes
            // "Software\App]".
            source = source.Substring(source.IndexOf(':') + 1);
            // A reference ending in ']' reads every value under the key whose name starts with
            // "IMA".
            if (source.EndsWith("]", StringComparison.OrdinalIgnoreCase))
            {
                // Read all values
                var name = source.TrimEnd(']').Trim();
                log.Debug($"Opening sub-registry: {name}");
                var subRegistry = registryReader.GetSubKey(name);
                if (subRegistry != null)
                {
                    var subLog = log.CreateSubLog(name);
                    // A value may hold several strings, and each one is processed as a complete
                    // source string.
                    foreach (var valueName in subRegistry.GetValueNames().Where(n => n.StartsWith("IMA", StringComparison.OrdinalIgnoreCase)))
                    {
                        foreach (var subSource in subRegistry.GetValues(valueName))
                        {
                            foreach (var handler in LoadMessageHandlerFromSource(subLog, config, subSource, registryReader))
                            {
                                yield return handler;
                            }
                        }
                    }
                }
            }
            else if (source.TryGetIndexOf(']', out var index))
            {
                // Read just one value
                var valueName = source.Substring(index + 1).Trim();
                var name = source.Substring(0, index).Trim();
                log.Debug($"Opening sub-registry: {name}");
                // A missing key yields no handlers rather than an error.
                var subRegistry = registryReader.GetSubKey(name);
                if (subRegistry != null)
                {
                    var subLog = log.CreateSubLog(name);
                    foreach (var subSource in subRegistry.GetValues(valueName))
                    {
                        foreach (var handler in LoadMessageHandlerFromSource(subLog, config, subSource, registryReader))
                        {
                            yield return handler;
                        }
                    }
                }
            }
        }

        private IEnumerable<IMessageHandler> LoadMessageHandlerFromImadef(ILog log, AppConfig config, IRegistryReader registryReader, string[] parts)
        {
            var path = ExpandFullPath(parts[0]);
            log.Debug($"Loading definition file: {path}");
            var subLog = log.CreateSubLog(path);
            // Every line of the file is a source string; blank lines split into no entries, and a
            // missing file throws during enumeration.
            var subSources = File.ReadAllLines(path);
            foreach (var subSource in subSources)
            {
                foreach (var handler in LoadMessageHandlerFromSource(subLog, config, subSource, registryReader))
                {
                    yield return handler;
                }
            }
        }

        /// <summary>
        /// For example "%ProgramFiles%\x.dll" has its variable expanded, while a relative "x.dll"
        /// becomes Path.Combine(base, "x.dll").
        /// </summary>
        private string ExpandFullPath(string path)
        {
            path = Environment.ExpandEnvironmentVariables(path);
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(_defaultBasePath, path);
            }
            return path;
        }

        private IEnumerable<IMessageHandler> LoadMessageHandlerFromAssembly(ILog log, AppConfig config, string[] parts)
        {
            var path = ExpandFullPath(parts[0]);
            log.Debug($"Loading assembly: {path}");
            var asm = Assembly.LoadFile(path);
            // With a type name, only that type (matched case-insensitively) is tried, and the
            // parts after it become factory arguments.
            if (parts.Length >= 2)
            {
                var type = asm.GetType(parts[1], throwOnError: false, ignoreCase: true);
                if (type != null && TryCreateMessageHandler(log, config, type, out var handler, parts.Skip(2).ToArray()))
                {
                    yield return handler;
                }
            }
            else
            {
                // Without a type name, every IMessageHandlerFactory type in the assembly is used;
                // parts.Skip(2) is then empty, so those factories get no arguments.
                var types = asm.GetTypes().Where(t => typeof(IMessageHandlerFactory).IsAssignableFrom(t));
                foreach (var type in types)
                {
                    if (TryCreateMessageHandler(log, config, type, out var handler, parts.Skip(2).ToArray()))
                    {
                        yield return handler;
                    }
                }
            }
        }

        /// <summary>
        /// Looks for a factory in three places: the type itself, a nested type named "Factory", or
        /// the first type whose full name ends with the type's name plus "Factory";
        /// Activator.CreateInstance needs a parameterless constructor.
        /// </summary>
        private static bool TryCreateMessageHandler(ILog log, AppConfig config, Type type, out IMessageHandler messageHandler, params string[] args)
        {
            if (typeof(IMessageHandlerFactory).IsAssignableFrom(type))
            {
                // Use the type directly
                log = log.CreateSubLog(type.FullName);
                log.Debug($"Activating factory...");
                var factory = (IMessageHandlerFactory)Activator.CreateInstance(type);
                // The factory receives the root log, not the per-type sub-log.
                messageHandler = factory.Create(log.Root, config, args);
                log.Info($"Created {messageHandler.GetType().FullName}");
                return true;
            }

            // Try to find inner type
            var innerType = type.Assembly.GetType(type.FullName + "+Factory", throwOnError: false, ignoreCase: true) ?? SearchForType(type.Assembly, type.Name + "Factory");
            if (innerType != null && typeof(IMessageHandlerFactory).IsAssignableFrom(innerType))
            {
                // Use the inner factory type.
                log = log.CreateSubLog(innerType.FullName);
                log.Debug($"Activating factory...");
                var factory = (IMessageHandlerFactory)Activator.CreateInstance(innerType);
                messageHandler = factory.Create(log.Root, config, args);
                log.Info($"Created {messageHandler.GetType().FullName}");
                return true;
            }

            messageHandler = null;
            return false;
        }

        private static Type SearchForType(Assembly asm, string typeName)
        {
            // Matching is a case-insensitive suffix test that returns the first hit, so
            // "MyFooFactory" also matches "FooFactory".
            foreach (var type in asm.GetTypes())
            {
                if (type.FullName.EndsWith(typeName, StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }
            return null;
        }
    }
}
