/*
 * Headers accessed by key as strings or objects, with accessors for app id, app context id, app
 * context and user info.
 */
using System;

namespace WELTERIA.Client.VFP
{
    public interface IVfpMessageHeaders
    {
        string[] Keys { get; }

        string AppId { get; }
        string AppContextId { get; }
        object AppContext { get; }
        object UserInfo { get; }
        object GetObject(string key);
        void SetObject(string key, object value);
        string Get(string key);
        void Set(string key, string value);
    }
}
