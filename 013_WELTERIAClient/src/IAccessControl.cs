/*
 * Declares an asynchronous source of access tokens, returned as strings.
 */
using System.Threading.Tasks;

namespace WELTERIA.Client
{
    public interface IAccessControl
    {
        Task<string> GetAccessTokenAsync();
    }
}
