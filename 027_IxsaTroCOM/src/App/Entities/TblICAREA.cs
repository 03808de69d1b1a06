/*
 * Publishes the area table to COM by closing the generic change-tracking table over the area data,
 * entity, wrapper and query-result types.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C766FF4B-CA99-4D4A-8556-A564FB8845EA")]
    [ProgId("IxsaTro.COM.App.Entities.TblICAREA")]
    public class TblICAREA : DbChangeTracableTable<AreaTbl, AreaEntity, IEntityICAREA, EntityICAREA, IQueryResultICAREA, QueryResultICAREA>, ITblICAREA
    {
        public TblICAREA() : base()
        { }

        /// <summary>
        /// The public constructor is for COM creation, while this internal one wraps a table built
        /// inside this assembly.
        /// </summary>
        internal TblICAREA(AreaTbl actualTable) : base(actualTable)
        {  }
    }
}
