/*
 * Declares invoking a URL and reporting the outcome as a boolean.
 */
namespace WELTERIA.Client
{
    public interface IUrlLinkInvoker
    {
        bool InvokeUrl(string url);
    }
}
