using System;

namespace Sage.SF.Core.Attributes
{
    /// <summary>
    /// Names a service provider class: its identifier and the nickname shown to users.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ServiceProviderMetaInfoAttribute : Attribute
    {
        public string Id { get; set; }

        public string Nickname { get; set; }
    }
}
