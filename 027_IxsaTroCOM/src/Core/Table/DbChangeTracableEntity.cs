using IxsaTro.COM.App.Entities;
using IxsaTro.COM.Core.Entities;
using IxsaTro.COM.Data;
using IxsaTro.Data;

namespace IxsaTro.COM.Core.Table
{
	/// <summary>
	/// Base class for all database entity classes, that provide change tracing, and are build by wrapping an app layer entity.
	/// </summary>
	/// <typeparam name="TAppEntity">App layer entity (that must not be implemented in the common <code>IxsaTro.COM</code> namespace) that must be derived from <code>DbChangeTracableEntity</code> (in <code>IxsaTro.App.Data</code> namespace).</typeparam>
	public abstract partial class DbChangeTracableEntity<TAppEntity> : DbBaseEntity<TAppEntity>, IDbChangeTracableEntity
		where TAppEntity : IxsaTro.App.Data.DbChangeTracableEntity
	{
	}
}
