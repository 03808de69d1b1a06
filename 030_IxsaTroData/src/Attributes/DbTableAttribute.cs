/*
 * Attribute for an entity class, giving an optional table name and a DefaultInclusiveAllFields
 * switch.
 */
using System;

namespace IxsaTro.Data.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DbTableAttribute : Attribute
    {
        public string TableName { get; set; }
        public bool DefaultInclusiveAllFields { get; set; }
    }
}
