/*
 * Declares asynchronous storing and loading of string values by string key.
 */
using System.Threading.Tasks;

namespace WELTERIA.Client
{
    public interface IPersistentKeyValueStore
    {
        Task StoreValueAsync(string key, string value);
        Task<string> LoadValueAsync(string key);
    }
}
