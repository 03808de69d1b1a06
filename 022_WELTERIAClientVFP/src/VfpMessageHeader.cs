/*
 * Exposes message headers to VFP callers and converts them on every access. Reads go through
 * VfpDataMapper.MapFrom, so each call builds new containers and edits to them are not written
 * back. SetObject converts VFP data to JSON with MapToJson.
 */
using System;
using System.Linq;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.VFP
{
    internal class VfpMessageHeader : IVfpMessageHeaders
    {
        private readonly MessageHeaders _headers;

        public string[] Keys => _headers.Keys.ToArray();
        public string AppId => _headers.GetAppId();
        /// <summary>
        /// Null when the app context has no ContextId string.
        /// </summary>
        public string AppContextId => _headers.GetAppContext().TryGetString("ContextId", out var appContextId) ? appContextId : null;
        public object AppContext => VfpDataMapper.MapFrom(_headers.GetAppContext());
        public object UserInfo => VfpDataMapper.MapFrom(_headers.GetUserInfo());

        public VfpMessageHeader(MessageHeaders headers)
        {
            _headers = headers;
        }

        public object GetObject(string key) => VfpDataMapper.MapFrom(_headers[key]);
        public void SetObject(string key, object vfpData) => _headers[key] = VfpDataMapper.MapToJson(vfpData);

        public string Get(string key) => _headers.GetString(key);
        public void Set(string key, string value) => _headers.SetString(key, value);
    }
}
