/*
 * Declares an asynchronous provider that reads and sets a machine id and returns the client and
 * machine ids together as one read-only view.
 */
using System.Threading.Tasks;

namespace WELTERIA.Client
{
    public interface IClientEnvironmentInfo
    {
        string ClientId { get; }
        string MachineId { get; }
    }

    public interface IClientEnvironmentInfoProvider
    {
        Task<string> GetMachineIdAsync();
        Task SetMachineIdAsync(string machineId);
        Task<IClientEnvironmentInfo> GetClientEnvironmentInfoAsync();
    }
}
