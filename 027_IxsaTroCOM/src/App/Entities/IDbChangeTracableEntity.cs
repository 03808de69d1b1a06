/*
 * Declares four audit properties whose names match the CREATED_BY, UPDATED_BY, CREATED_ON and
 * UPDATED_ON layout rows.
 */
using System;
using System.Security;

namespace IxsaTro.COM.App.Entities
{
	public interface IDbChangeTracableEntity
	{
		 string created_by { get; set; }

		string updated_by { get; set; }
		
		System.DateTime created_on { get; set; }

		System.DateTime updated_on { get; set; }
	}
}
