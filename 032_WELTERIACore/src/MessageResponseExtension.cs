using System;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Core
{
    /// <summary>
    /// Builds responses to a request. A failure carries its reason and message in the headers
    /// and the message as content.
    /// </summary>
    public static class MessageResponseExtension
    {
        /// <summary>
        /// An exception given as content makes a failure with the reason "Exception".
        /// </summary>
        public static MessageResponse ResponseWith<T>(this MessageRequest request, T content)
        {
            if (content is Exception ex)
            {
                return request.ResponseWithFailure("Exception", ex.Message);
            }
            return new MessageResponse { Content = content.ToJsonValue() };
        }

        public static MessageResponse ResponseWithError(this MessageRequest request, string message)
        {
            return request.ResponseWithFailure("Error", message);
        }

        public static MessageResponse ResponseWithFailure(this MessageRequest request, string failReason, string failMessage)
        {
            var response = new MessageResponse { Content = failMessage.ToJsonValue() };
            response.Headers.SetFailure(failReason, failMessage);
            return response;
        }

        public static bool IsFailure(this MessageResponse response)
        {
            return !string.IsNullOrEmpty(response.Headers.GetFailReason());
        }
    }
}
