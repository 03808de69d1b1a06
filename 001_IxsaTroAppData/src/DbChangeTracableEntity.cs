/*
 * Base class holding four audit columns, two user strings and two DateTime stamps for creation and
 * last update, which RegionEntity and SupplierEntity inherit; each property carries DbField plus a
 * VfpDbField column name.
 */
using System;
using IxsaTro.Data.Attributes;
using IxsaTro.Data.DbConnectors.Vfp;

namespace IxsaTro.App.Data
{
    public class DbChangeTracableEntity
    {
        [DbField()]
        [VfpDbField(FieldName = "created_by")]
        public string CreatedBy { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "updated_by")]
        public string UpdatedBy { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "created_on")]
        public DateTime CreatedOn { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "updated_on")]
        public DateTime UpdatedOn { get; set; }
    }
}
