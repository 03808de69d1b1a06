using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections.Generic;

using BRIRITOR.SIS.Premise;

namespace SisPremiseApp.Core
{
/// <summary>
/// This abstract class is intended to enable easy creation of 'classic' premise apps,
/// or those premise apps which will communicate with a COM premise object.
/// Inherit this class, but be sure to override - IN ADDITION to those method/properties
/// declared abstract in the base class - the following methods/properties:
/// 	VfpComType - Specifies the COM registered program ID of our Premise COM object,
///		OnSisAppInit - This is called once when the app is started.
/// Also, consider whether or not to override:
///		InternalInit
///		InternalClose
/// Overriding either of these methods, remember to call the corresponding base methods,
/// if you wish to keep the base functionality.
/// </summary>
public abstract class ClassicPremiseApp : PremiseApp
{
	/// <summary>
	/// Registered type name of COM Premise Object.  This is used for instantiating
	/// the premise object internally in order to bootstrap the same object communication
	/// protocol as would happen in a native C++ premise app.  In addition, we can
	/// retrieve and store useful info from the premise object what we otherwise
	/// would NEED to always get from the premise app.
	/// </summary>
	protected abstract string VfpComType { get; }
	
	System.Type _vfpType = null;  // defined in constructor.
	object _vfp = null;  // defined in InternalInit

	// These members are defined after the VFP object is initialized
	// in the VFP InternalInit protected method.
	string _productSno = "";
	internal abstract SisAppInitResult OnSisAppInit();
	public override string ProductSno
	{
		get { return _productSno; }
	}

	/// <summary>Throws unless an init of this app found a license.</summary>
	protected void EnsureLicensed()
	{
		if (string.IsNullOrEmpty(_productSno))
			throw new MethodErrorException((int)ErrorCode.NoLicenseFound, "No valid license found.");
	}

	Version _version = new Version(1, 0, 0, 0);
	public override Version Version
	{
		get { return _version; }
	}
	
	public ClassicPremiseApp()
		: base()
	{
		// VfpComType is read from the base constructor while the derived constructor has not yet
		// run, so its override must not depend on derived instance fields.
		_vfpType = Type.GetTypeFromProgID(VfpComType);
	}

	protected override void InternalInit(PremiseAppInitConfig config)
	{
		// The COM object is created only once; a second init call before Close keeps the existing
		// instance and its product and version values.
		if (_vfp == null)
		{
			try
			{
				_vfp = Activator.CreateInstance(_vfpType);
			}
			catch (Exception ex)
			{
				// A creation failure is reported with code -1000; a ProgID that did not resolve
				// leaves _vfpType null and also ends here.
				throw new MethodErrorException((int)CoreErrorCode.FailedCreateCOM, ex.Message);
			}
			// initialize the VFP object
			try
			{
				SisAppInitResult initResults = OnSisAppInit();
				_productSno = initResults.LicenseInfo.ProductSno;
				_version = initResults.Version;
			}
			catch
			{
				// A refused init keeps no COM object and no product, so the next init checks the
				// license again and no call runs without one.
				InternalClose();
				_productSno = "";
				throw;
			}
		}
	}
	
	protected override void InternalClose()
	{
		if (_vfp != null)
		{
			// Releasing and then nulling makes Close repeatable and makes later calls fail with
			// -1001 rather than using a released object.
			Marshal.ReleaseComObject(_vfp);
			_vfp = null;
		}
	}
	
	protected ReturnType CallVfpMethod<ReturnType>(string methodName, params object[] args)
	{
		if (_vfp == null)
			throw new MethodErrorException((int)CoreErrorCode.UninitializedCOM
			                               , "Application COM object not initialized or COM object has been destroyed");

		return VfpObjectMapper.MapVfpObject<ReturnType>(
						_vfpType.InvokeMember(methodName
			                      , BindingFlags.InvokeMethod
			                      , null
			                      , _vfp
			                      , args
			                      )
						, new GetTableFieldNamesCallback(RetrieveTableFieldNames)
						);
	}
	
	class RetrieveTableFieldNamesResult
	{
		List<string> _fieldNameArr;
		public List<string> FieldNameArr
		{
			get { return _fieldNameArr; }
			set { _fieldNameArr = value; }
		}
	}
	
	string[] RetrieveTableFieldNames(string tableName)
	{
		if (_vfp == null)
			throw new MethodErrorException((int)CoreErrorCode.UninitializedCOM
			                               , "Application COM object not initialized or COM object has been destroyed");

		RetrieveTableFieldNamesResult fieldObj =
		VfpObjectMapper.MapVfpObject<RetrieveTableFieldNamesResult>(
						_vfpType.InvokeMember("RetrieveTableFieldNames"
			                      , BindingFlags.InvokeMethod
			                      , null
			                      , _vfp
					      , new object[] { tableName }
			                      )
						);
		if (fieldObj.FieldNameArr != null)
		{
			return fieldObj.FieldNameArr.ToArray();
		}
		// An empty array means no field matches, so named-column tables come back with
		// default-valued rows.
		return new string[0];
	}
}
}
