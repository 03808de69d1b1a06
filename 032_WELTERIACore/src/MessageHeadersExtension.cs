using System.Collections.Generic;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Core
{
    /// <summary>
    /// The headers that requests and responses carry, under these names: MessageType ("RPC" or
    /// "SYS"), AppId, MethodName, FailReason, FailMessage, Attachments, AppContext and UserInfo.
    /// </summary>
    public static class MessageHeadersExtension
    {
        private const string MessageTypeKey = "MessageType";
        private const string AppIdKey = "AppId";
        private const string MethodNameKey = "MethodName";
        private const string FailReasonKey = "FailReason";
        private const string FailMessageKey = "FailMessage";
        private const string AttachmentsKey = "Attachments";
        private const string AppContextKey = "AppContext";
        private const string UserInfoKey = "UserInfo";

        /// <summary>
        /// Null when absent; a number or boolean value gives its JSON text.
        /// </summary>
        public static string GetString(this MessageHeaders headers, string key)
        {
            return headers.TryGetValue(key, out var value) ? value?.ToString() : null;
        }

        public static void SetString(this MessageHeaders headers, string key, string value)
        {
            headers[key] = value == null ? null : new JsonString(value);
        }

        public static string GetMessageType(this MessageHeaders headers) => headers.GetString(MessageTypeKey);

        public static string GetAppId(this MessageHeaders headers) => headers.GetString(AppIdKey);

        public static void SetAppId(this MessageHeaders headers, string appId) => headers.SetString(AppIdKey, appId);

        public static string GetMethodName(this MessageHeaders headers) => headers.GetString(MethodNameKey);

        public static void SetMethodName(this MessageHeaders headers, string methodName) => headers.SetString(MethodNameKey, methodName);

        public static string GetFailReason(this MessageHeaders headers) => headers.GetString(FailReasonKey);

        public static string GetFailMessage(this MessageHeaders headers) => headers.GetString(FailMessageKey);

        internal static void SetFailure(this MessageHeaders headers, string failReason, string failMessage)
        {
            headers.SetString(FailReasonKey, failReason);
            headers.SetString(FailMessageKey, failMessage);
        }

        /// <summary>
        /// Empty when the header is absent.
        /// </summary>
        public static List<AttachmentInfo> GetAttachments(this MessageHeaders headers)
        {
            return (headers.TryGetValue(AttachmentsKey, out var value) ? value.MapTo<List<AttachmentInfo>>() : null) ?? new List<AttachmentInfo>();
        }

        public static void SetAttachments(this MessageHeaders headers, List<AttachmentInfo> attachments)
        {
            headers[AttachmentsKey] = attachments.ToJsonValue();
        }

        /// <summary>
        /// Null when absent or not an object.
        /// </summary>
        public static JsonObject GetAppContext(this MessageHeaders headers)
        {
            return headers.TryGetValue(AppContextKey, out var value) ? value as JsonObject : null;
        }

        public static IJsonValue GetUserInfo(this MessageHeaders headers)
        {
            return headers.TryGetValue(UserInfoKey, out var value) ? value : null;
        }
    }
}
