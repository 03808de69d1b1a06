/*
 * Adds app contexts by id, name and type, returning a setter for each added context.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpAppContextListSetter
    {
        IVfpLogger Log { get; }

        object RequestorContext { get; }

        IVfpAppContextSetter AddAppContext(string contextId, string contextName, string contextType);
    }
}
