/*
 * Pairs a client id fixed at construction with a machine id kept in a persistent key-value store.
 * Reading and writing the machine id go straight to the store, so a value saved by
 * SetMachineIdAsync appears in later snapshots.
 */
using System.Threading.Tasks;
using WELTERIA.Client;

namespace WELTERIA.ClientService
{
    /// <summary>
    /// Maintains and provides client environment info for the service.
    /// </summary>
    internal class ClientEnvironmentInfoProvider : IClientEnvironmentInfoProvider
    {
        /// <summary>
        /// Both the getter and the setter use this one key, so they read and write the same stored
        /// entry.
        /// </summary>
        private const string MachineIdStorageKey = "WELTERIA.Node.MachineId";

        private readonly string _clientId;
        private readonly IPersistentKeyValueStore _persistentKeyValueStore;

        public ClientEnvironmentInfoProvider(string clientId, IPersistentKeyValueStore persistentKeyValueStore)
        {
            _clientId = clientId;
            _persistentKeyValueStore = persistentKeyValueStore;
        }

        public Task<string> GetMachineIdAsync()
        {
            return _persistentKeyValueStore.LoadValueAsync(MachineIdStorageKey);
        }

        public Task SetMachineIdAsync(string machineId)
        {
            return _persistentKeyValueStore.StoreValueAsync(MachineIdStorageKey, machineId);
        }

        public async Task<IClientEnvironmentInfo> GetClientEnvironmentInfoAsync()
        {
            var info = new ClientEnvironmentInfo
            {
                ClientId = _clientId
            };
            // The store is queried on every call and nothing is cached here.
            info.MachineId = await GetMachineIdAsync();
            return info;
        }

        /// <summary>
        /// Callers see only the interface, not these setters.
        /// </summary>
        private class ClientEnvironmentInfo : IClientEnvironmentInfo
        {
            public string ClientId { get; set; }

            public string MachineId { get; set; }
        }
    }
}
