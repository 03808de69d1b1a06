/*
 * Declares sending a typed message over a pipe, with an optional payload that defaults to null.
 */
using System.Threading.Tasks;

namespace WELTERIA.Client.IO.Pipes
{
    public interface IPipeChannel
    {
        Task SendMessageAsync(string messageType, object messagePayload = null);
    }
}
