/*
 * Exposes IxsaTro.App.Data.RegionTbl and its RegionEntity rows to COM, following the same
 * three-class pattern as the APVEND wrappers. The table is tied to its types through the generic
 * base, the entity's three properties forward to the wrapped row, and the query result shares the
 * entity's static layout. DbContext.GetICREGION supplies the data-layer table.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security;
using IxsaTro.COM.Core;
using ActualRegionTbl = IxsaTro.App.Data.RegionTbl;
using ActualEntityREGION = IxsaTro.App.Data.RegionEntity;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("3ED79583-C4DC-4F10-8437-AD6926C4C42C")]
	[ProgId("IxsaTro.COM.App.Entities.TblICREGION")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TblICREGION : DbChangeTracableTable<ActualRegionTbl, ActualEntityREGION, IEntityICREGION, EntityICREGION, IQueryResultICREGION, QueryResultICREGION>, ITblICREGION
	{
	    public TblICREGION() : base() { }
		/// <summary>
		/// Called by DbContext.GetICREGION with the table obtained from the data-layer context.
		/// </summary>
		internal TblICREGION(ActualRegionTbl actualTable) : base(actualTable) { }
	}
        
    [ComVisible(true)]
    [Guid("0EE1B9E4-15AF-457E-8D36-E993D07AC8AC")]
	[ProgId("IxsaTro.COM.App.Entities.QueryResultICREGION")]
	[ClassInterface(ClassInterfaceType.None)]
	public class QueryResultICREGION : DbQueryResult<IEntityICREGION>, IQueryResultICREGION
	{
    	public override object[,] GetDataStructureArray()
    	{
    		return EntityICREGION.VfpDataStructureArr;
    	}
    }
        
    [ComVisible(true)]
    [Guid("5D1C590F-C849-417D-B5EA-49AA74D1D185")]
	[ProgId("IxsaTro.COM.App.Entities.EntityICREGION")]
	[ClassInterface(ClassInterfaceType.None)]
	public class EntityICREGION : DbChangeTracableEntity<ActualEntityREGION>, IEntityICREGION
	{
        public string region { get { return AppEntity.region; } set { AppEntity.region = value; } }
        public string desp { get { return AppEntity.desp; } set { AppEntity.desp = value; } }
        public decimal target { get { return AppEntity.target; } set { AppEntity.target = value; } }

        /// <summary>
        /// Seven rows: REGION, DESP and TARGET, which match the properties above, then the four
        /// CREATED_/UPDATED_ rows, which have no property here. A query result of 2 entities is
        /// therefore flattened to object[2, 7]. TARGET is N 17,2 in this layout but N 19,2 in the
        /// APVEND one.
        /// </summary>
        internal static readonly object[,] VfpDataStructureArr = new object[7, 4]
        {
          {  "REGION", "C", 12, 0},
          {  "DESP", "C", 40, 0},
          {  "TARGET", "N", 17, 2},
          {  "CREATED_BY", "C", 8, 0},
          {  "UPDATED_BY", "C", 8, 0},
          {  "CREATED_ON", "T", 8, 0},
          {  "UPDATED_ON", "T", 8, 0}
        };
    
        public override object[,] GetDataStructureArray() { return VfpDataStructureArr; }
    }
}
