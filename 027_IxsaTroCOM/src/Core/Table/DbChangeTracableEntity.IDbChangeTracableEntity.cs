/*
 * Supplies the audit columns created_by, updated_by, created_on and updated_on, passing them
 * straight to CreatedBy, UpdatedBy, CreatedOn and UpdatedOn on the app entity.
 * DbChangeTracableTable's InsertTracked and UpdateTracked set these before saving.
 */
using System;
using IxsaTro.COM.Core.Entities;

namespace IxsaTro.COM.Core.Table
{
	public abstract partial class DbChangeTracableEntity<TAppEntity>
	{
		#region Methods of IDbChangeTracableEntity :

		public string created_by
		{
			get
			{
				return AppEntity.CreatedBy;
			}
			set
			{
				AppEntity.CreatedBy = value;
			}
		}

		public string updated_by
		{
			get
			{
				return AppEntity.UpdatedBy;
			}
			set
			{
				AppEntity.UpdatedBy = value;
			}
		}

		public DateTime created_on
		{
			get
			{
				return AppEntity.CreatedOn;
			}
			set
			{
				AppEntity.CreatedOn = value;
			}
		}

		public DateTime updated_on
		{
			get
			{
				return AppEntity.UpdatedOn;
			}
			set
			{
				AppEntity.UpdatedOn = value;
			}
		}
		#endregion
	}
}
