/*
 * A chainable setter that adds context types and attaches data to one app context.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpAppContextSetter
    {
        IVfpLogger Log { get; }
        IVfpAppContextSetter AddContextType(string contextType);
        IVfpAppContextSetter SetData(object vfpData);
    }
}
