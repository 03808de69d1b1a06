/*
 * Classifies requests by their message-type header, compared ignoring case. 'SYS' marks a system
 * call and 'RPC' a remote call, and a SYS call whose method name is GetAppContext, also ignoring
 * case, counts as a context query.
 */
using System;
using WELTERIA.Core;

namespace WELTERIA.Client
{
    public static class MessageRequestExtension
    {
        public static bool IsSystemCall(this MessageRequest request)
        {
            return "SYS".Equals(request.Headers.GetMessageType(), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsRemoteCall(this MessageRequest request)
        {
            return "RPC".Equals(request.Headers.GetMessageType(), StringComparison.OrdinalIgnoreCase);
        }
        
        public static bool IsSystemGetAppContext(this MessageRequest request)
        {
            return 
                IsSystemCall(request) &&
                "GetAppContext".Equals(request.Headers.GetMethodName(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
