/*
 * Defines an InvalidOperationException with a fixed message, raised when the hub connection is
 * found broken.
 */
using System;

namespace WELTERIA.Client;

public class MessageHubConnectionBrokenException : InvalidOperationException
{
    public MessageHubConnectionBrokenException() : base("Message hub connection is broken.")
    {
    }
}
