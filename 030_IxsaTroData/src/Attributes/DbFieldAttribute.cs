/*
 * Attribute for an entity property, giving an optional column name and whether the property
 * belongs to the primary key.
 */
using System;

namespace IxsaTro.Data.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DbFieldAttribute : Attribute
    {
        public string FieldName { get; set; }
        public bool Primary { get; set; }
    }
}
