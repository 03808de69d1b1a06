/*
 * Stages a message list passes through while its feeds are read.
 */
using System;

namespace GarbeVel.Client.Enum
{
    public enum MessageStatus
    {
        Initialize,
        Retrieving,
        Success,
        Error
    }
}
