using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace SisPremiseApp.Core
{
public class VfpObjectMapper
{
	/// <summary>
	/// Convenience method for converting VFP object graphs to
	/// C# object graphs.
	/// </summary>
	public static T MapVfpObject<T>(object vfpObj)
	{
		return (T)(new VfpObjectMapper().MapObj(typeof(T), vfpObj));
	}

	/// <summary>
	/// Overloaded convenience method for converting VFP object graphs
	/// to C# object graphs.
	/// </summary>
	/// <param name="vfpObj">VFP object to be mapped</param>
	/// <param name="getTableFieldNamesCallback">Only used if C# object graph
	/// has 'VfpNamedColumnTableAttribute' as a property attribute.
	/// In such a case, the VFP object graph has the correponding property mapped
	/// to a VFP cursor, so the table (cursor) field names will be used to map
	/// to the VFP source.
	/// This callback allows the mapping process to retrieve associated field names
	/// at appropriate times.</param>
	/// <returns>the mapped C# object</returns>
	public static T MapVfpObject<T>(object vfpObj, GetTableFieldNamesCallback getTableFieldNamesCallback)
	{
		return (T)(new VfpObjectMapper(getTableFieldNamesCallback).MapObj(typeof(T), vfpObj));
	}

	GetTableFieldNamesCallback _getTableFieldNames = null;

	public VfpObjectMapper()
	{
	}

	public VfpObjectMapper(GetTableFieldNamesCallback getTableFieldNamesCallback)
	{
		_getTableFieldNames = getTableFieldNamesCallback;
	}
	
	public T Map<T>(object vfpObj)
	{
		return (T)(MapObj(typeof(T), vfpObj));
	}
	
	IList MapList(Type targetListType
		, object vfpBaseObj, string propName
		, Dictionary<int, object> indexes)
	{
		if (!targetListType.IsGenericType)
			return null;
		Type[] genericTypes = targetListType.GetGenericArguments();
		if (genericTypes.Length != 1)
			return null;
		if (indexes == null)
			indexes = new Dictionary<int, object>();
		Type baseVfpObjType = vfpBaseObj.GetType();
		Type subType = genericTypes[0];
		// The list is created through its parameterless constructor, so the property type must be
		// a concrete list such as List<T>, not an interface.
		IList targetList = (IList)(targetListType.Assembly.CreateInstance(targetListType.FullName));
		int lastIdxPos = indexes.Count;
		try
		{
			// If the "Length" property is absent or fails, the count stays at int.MaxValue and the
			// loop below runs until an indexed read throws or a nested list comes back empty; the
			// outer catch then ends the loop and keeps what was read so far.
			int cnt = int.MaxValue;  // default to max count, for list subtype
			try
			{
				// The length is read with the 1-based dimension number as argument, so at nesting
				// depth 0 it asks for dimension 1, at depth 1 for dimension 2.
				cnt = (int)(baseVfpObjType.InvokeMember(propName + "Length", BindingFlags.GetProperty, null, vfpBaseObj, new object[] { indexes.Count + 1 }));
			}
			catch { }
			if (typeof(IList).IsAssignableFrom(subType))
			{
				// VFP array is a multidimensional array, so that
				// each element in this array is a seperate array.
				// Therefore, we need to invoke a recursive call to this
				// function to return each array entry
				try
				{
					for (int arrIdx = 1; arrIdx <= cnt; ++arrIdx)
					{
						// Each nesting level writes its own slot in indexes; for a List<List<int>>
						// the inner call sees indexes {0:row} and reads (row, 1..n).
						indexes[lastIdxPos] = arrIdx;
						object vfpListVal = MapList(subType, vfpBaseObj, propName, indexes);
						// With no known count, an empty nested read marks the end of this dimension.
						if (cnt == int.MaxValue && (vfpListVal == null || ((IList)vfpListVal).Count == 0))
							break;
						if (vfpListVal != null)
							targetList.Add(vfpListVal);
					}
				}
				finally
				{
					// The slot is removed so that a caller at a shallower level sees only its own
					// indexes again when it moves to the next element.
					indexes.Remove(lastIdxPos);
				}
			}
			else
			{
				// These are actual values in the array.
				// We are looping over a dimensional arrays, where a dimension is defined
				// as an index in indexes (dictionary will come in sequential order since only one thread is accessing it).
	            object[] argIndices = new object[indexes.Values.Count + 1];
   	            // Dictionary values are copied in insertion order here, which matches dimension
   	            // order because slots are only ever added at position Count.
   	            indexes.Values.CopyTo(argIndices, 0);
				// Loop over the columns (final index)
				for (int arrIdx = 1; arrIdx <= cnt; ++arrIdx)
				{
					argIndices[lastIdxPos] = arrIdx;
					// Get the property from the VFP object ('propName' value, which is property entry name on the VFP object)
					object vfpListVal = baseVfpObjType.InvokeMember(propName
								, BindingFlags.GetProperty
								, null
								, vfpBaseObj
								, argIndices
								);
					// Convert value to proper type
					object targetListVal = ConvertVfpValue(subType, vfpListVal);
					// Null results are skipped, so the returned list can be shorter than the VFP
					// dimension and positions no longer line up with VFP indexes.
					if (targetListVal != null)
						targetList.Add(targetListVal);
				}
			}
		}
		catch { }

		// Any failure inside the loops is swallowed and the partly filled list is returned, never
		// an exception.
		return targetList;
	}
	
	class TableFieldInfo
	{
		PropertyInfo _propInfo;
		public PropertyInfo PropInfo
		{
			get { return _propInfo; }
			set { _propInfo = value; }
		}
		
		int _columnIndex;
		public int ColumnIndex
		{
			get { return _columnIndex; }
			set { _columnIndex = value; }
		}
	}
	
	IList MapTable(Type targetListType, object vfpBaseObj, string propName, VfpTableAttribute tableAttr)
	{
		if (!targetListType.IsGenericType)
			return null;
		Type[] genericTypes = targetListType.GetGenericArguments();
		if (genericTypes.Length != 1)
			return null;

		Type baseVfpObjType = vfpBaseObj.GetType();
		Type subType = genericTypes[0];
		IList targetList = (IList)(targetListType.Assembly.CreateInstance(targetListType.FullName));
		List<TableFieldInfo> fieldInfos = new List<TableFieldInfo>();
		
		// Get public parameterized properties on the target class
		PropertyInfo[] properties = subType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
		// Crawl class properties, looking for properties to map
		if (tableAttr is VfpIndexedColumnTableAttribute)
		{
			// cursor fields are mapped by index
			VfpIndexedColumnTableAttribute colData = (VfpIndexedColumnTableAttribute)tableAttr;
			foreach (PropertyInfo propInfo in properties)
			{
				// Get attribute, if it exists
				object[] fieldAttrs = propInfo.GetCustomAttributes(typeof(VfpIndexedColumnTableFieldAttribute), true);
				if (fieldAttrs.Length > 0)
				{
					VfpIndexedColumnTableFieldAttribute fieldAttr = (VfpIndexedColumnTableFieldAttribute)(fieldAttrs[0]);
					// Fields whose ColumnIndex exceeds the declared ColumnCount are dropped
					// silently; no lower bound is checked, so index 0 or a negative one still
					// reaches the COM call.
					if (fieldAttr.ColumnIndex <= colData.ColumnCount)
					{
						fieldInfos.Add(new TableFieldInfo() { PropInfo = propInfo, ColumnIndex = fieldAttr.ColumnIndex });
					}
				}
				// Ignore properties with no attributes.
			}
		}
		else if (tableAttr is VfpNamedColumnTableAttribute)
		{
			// cursor fields are mapped by name
			VfpNamedColumnTableAttribute colData = (VfpNamedColumnTableAttribute)tableAttr;
			// Without a callback, a named-column table maps no fields, so every row comes back as
			// a default-constructed object.
			if (_getTableFieldNames != null)
			{
				// create dictionary of fields names and indexes.
				Dictionary<string, int> fieldDict = new Dictionary<string, int>();
				try
				{
					int i = 1;
					string[] fieldNames = _getTableFieldNames(colData.TableName);
					foreach (string colName in fieldNames)
					{
						// Names are lower-cased so matching with property names ignores case; a
						// duplicate name throws, and the catch keeps only the columns added before
						// it.
						fieldDict.Add(colName.ToLower(), (i++));
					}
				}
				catch { }
				
				// Crawl class properties, 
				foreach (PropertyInfo propInfo in properties)
				{
					string propName2 = propInfo.Name.ToLower();
					// check for name and store info
					if (fieldDict.ContainsKey(propName2))
					{
						fieldInfos.Add(new TableFieldInfo() { PropInfo = propInfo, ColumnIndex = fieldDict[propName2] });
					}
				}
			}
		}
		
		try
		{
			int cnt = int.MaxValue;  // default to max count, for list subtype
			try
			{
				// Unlike MapList, the row count is read with no arguments; if that read fails,
				// rows are read until an indexed read throws.
				cnt = (int)(baseVfpObjType.InvokeMember(propName + "Length", BindingFlags.GetProperty, null, vfpBaseObj, null));
			}
			catch { }
			// With no fields to read and no row count, nothing could end the row loop.
			if (fieldInfos.Count == 0 && cnt == int.MaxValue)
				cnt = 0;
			object[] argIndices = new object[2];  // first index is row, second index is columnIndex
			for (int i = 1; i <= cnt; ++i)
			{ // first index.  Loop over rows in cursor
				// Iterate based on column
				object targetListVal = subType.Assembly.CreateInstance(subType.FullName);
				foreach (TableFieldInfo tableFieldInfo in fieldInfos)
				{
					argIndices[0] = i;  // Rows are hard coded as index 0
					argIndices[1] = tableFieldInfo.ColumnIndex;
					// Get the property from the VFP object ('propName' value, which is property entry name on the VFP object)
					object vfpFieldVal = baseVfpObjType.InvokeMember(propName
								, BindingFlags.GetProperty
								, null
								, vfpBaseObj
								, argIndices
								);
					// Convert value to proper type
					object targetFieldVal = ConvertVfpValue(tableFieldInfo.PropInfo.PropertyType, vfpFieldVal);
					tableFieldInfo.PropInfo.SetValue(targetListVal, targetFieldVal, null);
				}
				// A row is only added after all its fields were set, so a row that fails part way
				// is lost and ends the table.
				targetList.Add(targetListVal);
			}
		}
		catch { }

		return targetList;
	}

	object MapObj(Type targetObjType, object vfpObj)
	{
		// Create base object of type from targetObjType
		object targetObj = targetObjType.Assembly.CreateInstance(targetObjType.FullName);
		Type vfpObjType = vfpObj.GetType();
		// Get public parameterized properties on the target class
		PropertyInfo[] properties = targetObjType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
		// Crawl class properties, 
		foreach (PropertyInfo propInfo in properties)
		{
			// Properties without a setter cannot be mapped.
			if (!propInfo.CanWrite)
				continue;
			// Get attributes
			object[] tableAttrs = propInfo.GetCustomAttributes(typeof(VfpTableAttribute), true);
			// Table attributes win over the IList check, since a table property is itself a list
			// type.
			if (tableAttrs.Length > 0)
			{
				// Table, call special handler (acts like a List<> of objects)
				object vfpData = MapTable(propInfo.PropertyType, vfpObj, propInfo.Name, (VfpTableAttribute)tableAttrs[0]);
				// Now map to proper property value
				propInfo.SetValue(targetObj, vfpData, null);
			}
			else if (typeof(IList).IsAssignableFrom(propInfo.PropertyType))
			{
				// List, call special handler (acts like a List<> of whatever the list type holds)
				object vfpData = MapList(propInfo.PropertyType, vfpObj, propInfo.Name, null);
				// Now map to proper property value
				propInfo.SetValue(targetObj, vfpData, null);
			}
			else
			{
				// A missing VFP property throws from here out of the whole mapping, unlike list
				// and table reads, which swallow errors.
				object vfpProp = vfpObjType.InvokeMember(propInfo.Name
							, BindingFlags.GetProperty
							, null, vfpObj, null);
				// VFP property value most likely needs to be converted
				object vfpData = ConvertVfpValue(propInfo.PropertyType, vfpProp);
				// Now map to proper property value
				propInfo.SetValue(targetObj, vfpData, null);
			}
		}

		return targetObj;
	}
	
	object ConvertVfpValue(Type targetValueType, object vfpValue)
	{
		switch (Type.GetTypeCode(targetValueType))
		{
			// Type.GetTypeCode returns Empty only for a null type.
			case TypeCode.Empty:
				return null;
			case TypeCode.Object:
				// For an object-typed target, the value is kept as it is; a null value throws
				// here at GetType.
				if (targetValueType == typeof(object))
				{
					// System.Object.
					// This could be an embedded COM type (i.e. another COM Object).
					// In that case, no target type is known, so the COM object is kept.
					Type typ = vfpValue.GetType();
					if (typ.FullName == "System.__ComObject")
					{
						// COM type.  Keep the object as is.
						return vfpValue;
					}
					return vfpValue;
				}
				// Every other Object-coded type, including DBNull and nested classes, is treated
				// as a nested VFP object and mapped property by property.
				return MapObj(targetValueType, vfpValue);
			case TypeCode.Boolean:
			case TypeCode.Char:
			case TypeCode.SByte:
			case TypeCode.Byte:
			case TypeCode.Int16:
			case TypeCode.UInt16:
			case TypeCode.Int32:
			case TypeCode.UInt32:
			case TypeCode.Int64:
			case TypeCode.UInt64:
			case TypeCode.Single:
			case TypeCode.Double:
			case TypeCode.Decimal:
			case TypeCode.DateTime:
			case TypeCode.String:
				// ChangeType with a null value throws for value types such as int, and returns
				// null for string.
				return Convert.ChangeType(vfpValue, targetValueType);
		}
		// Unhandled codes, including DBNull, yield null.
		return null;
	}
}

/// <summary>
/// Base class of custom property attributes marking target object properties 
/// which are to be mapped from a VFP cursor (i.e. "table").
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public abstract class VfpTableAttribute : Attribute
{
	protected VfpTableAttribute()
	{
	}
}

/// <summary>
/// Custom property attribute marking the target object property to be mapped
/// from a VFP cursor, which data is acquired by VFP cursor field name.
/// </summary>
public class VfpNamedColumnTableAttribute : VfpTableAttribute
{
	string _tableName;
	/// <summary>
	/// Name of VFP table (cursor) property.  Used for callback
	/// to lookup table (cursor) field names.
	/// </summary>
	public string TableName
	{
		get { return _tableName; }
	}
	
	public VfpNamedColumnTableAttribute(string tableName)
	{
		_tableName = tableName;
	}
}

/// <summary>
/// Custom property attribute marking the target object property to be mapped
/// from a VFP cursor, which data is acquired by VFP cursor field index.
/// </summary>
public class VfpIndexedColumnTableAttribute : VfpTableAttribute
{
	int _columnCount;
	/// <summary>
	/// Column count of the cursor.  This is NOT the number of fields mapped in our target object,
	/// our target object can have as many or as few fields as we want mapped.
	/// This anticipates there will be other, unmapped fields, with different indexes in the table.
	/// </summary>
	public int ColumnCount
	{
		get { return _columnCount; }
	}
	
	/// <summary>
	/// This is the number of cursor columns; field indexes above it are ignored by the mapper.
	/// </summary>
	public VfpIndexedColumnTableAttribute(int columnCount)
	{
		_columnCount = columnCount;
	}
}

/// <summary>
/// Custom property attribute which marks a target object property as belonging
/// to a VFP field (property of a VFP object).  Used only for VFP cursors (i.e. "tables")
/// which are mapped as a collection type property (List).
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
class VfpIndexedColumnTableFieldAttribute : Attribute
{
	int _columnIndex;
	public int ColumnIndex
	{
		get { return _columnIndex; }
	}
	
	public VfpIndexedColumnTableFieldAttribute(int columnIndex)
	{
		_columnIndex = columnIndex;
	}
}
}
