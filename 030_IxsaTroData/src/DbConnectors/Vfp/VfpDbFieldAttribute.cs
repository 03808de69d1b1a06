using System;

namespace IxsaTro.Data.DbConnectors.Vfp
{
    /// <summary>
    /// Overrides the column name for FoxPro only; when it is empty, the generic field name is used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class VfpDbFieldAttribute : Attribute
    {
        public string FieldName { get; set; }
    }
}
