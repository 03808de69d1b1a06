using System;
using System.Collections.Generic;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Core
{
    /// <summary>
    /// Header values by name; names ignore case.
    /// </summary>
    public class MessageHeaders : Dictionary<string, IJsonValue>
    {
        public MessageHeaders() : base(StringComparer.OrdinalIgnoreCase)
        {
        }
    }
}
