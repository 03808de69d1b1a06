/*
 * A chainable setter for app info: a name, added app types and a state object.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpAppInfoSetter
    {
        IVfpLogger Log { get; }

        IVfpAppInfoSetter SetAppName(string appName);
        IVfpAppInfoSetter AddAppType(string appType);
        IVfpAppInfoSetter SetState(object vfpData);
    }
}
