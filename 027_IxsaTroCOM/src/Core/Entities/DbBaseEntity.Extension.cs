using System.Linq;

namespace IxsaTro.COM.Core.Entities
{
	/// <summary>
	/// Debug-only helper. Null values are printed as "&lt;null&gt;" so that they differ from empty
	/// strings.
	/// </summary>
	public static class DbBaseEntityExtension
	{
		/// <summary>
		/// Stringify all values from mapped properties.
		/// </summary>
		/// <returns>String containing all values (only for debugging).</returns>
		public static string StringifyValues<TAppEntity>(this DbBaseEntity<TAppEntity> entity)
		{
			return string.Join(";", entity.PropMapper.PropAccessors.Select(p => string.Format("{0}={1}", p.PropName, p.GetValue(entity) ?? "<null>")));
		}
	}
}
