using System;

namespace IxsaTro.Data.DbConnectors.Vfp
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class VfpDbTableAttribute : Attribute
    {
        public string TableName { get; set; }
        /// <summary>
        /// True by default, so padded character fields are trimmed unless the table sets this to
        /// false.
        /// </summary>
        public bool TrimStringField { get; set; } = true;
        public bool CaseSensitiveName { get; set; }
    }
}
