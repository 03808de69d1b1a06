using System.Linq;
using IxsaTro.COM.App.Entities;
using IxsaTro.COM.Data;
using IxsaTro.Data;
using IxsaTro.Data.Attributes;
using IxsaTro.Data.DbConnectors.Vfp;

namespace IxsaTro.COM.Core.Entities
{
	/// <summary>
	/// Base class for all database entities. Wraps an app <code>TAppEntity</code> instance and implements <code>IDbBaseEntity</code>.
	/// </summary>
	/// <typeparam name="TAppEntity">The app layer entity that must not be implemented in the common <code>IxsaTro.COM</code> namespace.</typeparam>
	public abstract partial class DbBaseEntity<TAppEntity> : IDbBaseEntity
	{
		#region Fields :

		/// <summary>
		/// The mapper is static per closed generic type, so all entity classes that share the same
		/// TAppEntity share one mapper.
		/// </summary>
		private static DbEntityPropMapper _propMapper;
		private static string _internalKeyFieldName;

		#endregion

		#region Properties :

		// internal:

		internal TAppEntity AppEntity { get; set; }

		internal DbEntityPropMapper PropMapper
		{
			get
			{
				// The mapper is built lazily from the first instance's type and structure array.
				// This is not synchronized, so concurrent first calls may each build one and the
				// last one wins.
				if(_propMapper == null)
					_propMapper = new DbEntityPropMapper(GetType(), GetDataStructureArray());
				return _propMapper;
			}
		}

		internal static string InternalKeyFieldName
		{
			get
			{
				if(_internalKeyFieldName == null)
				{
					// Scans the app entity for the first property marked as primary and prefers
					// its non-empty Vfp field name, falling back to the property name.
					var appEntityProps = typeof(TAppEntity).GetProperties();
					foreach(var prop in appEntityProps)
					{
						if(prop.GetCustomAttributes(typeof(DbFieldAttribute), true).Any(a => ((DbFieldAttribute)a).Primary))
						{
							_internalKeyFieldName = prop.GetCustomAttributes(typeof(VfpDbFieldAttribute), true).Select(a => ((VfpDbFieldAttribute)a).FieldName).FirstOrDefault(n => !string.IsNullOrEmpty(n)) ?? prop.Name;
							break;
						}
					}
					// With no primary property the name is cached as an empty string, so the scan
					// runs only once.
					if(_internalKeyFieldName == null)
						_internalKeyFieldName = "";
				}
				return _internalKeyFieldName;
			}
		}

		#endregion

		/// <summary>
		/// Abstract method that derived entity classes have to implement. Defines the data structure of the underying database table.
		/// </summary>
		/// <returns>A two-dimensional object array containing the data structure, with the following columns: db column name, db column type, db column width, and db column decimals.</returns>
		public abstract object[,] GetDataStructureArray();
	}
}
