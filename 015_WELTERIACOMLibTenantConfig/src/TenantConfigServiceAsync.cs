using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using WELTERIA.Core;
using WELTERIA.Client.VFP;

namespace WELTERIA.COMLib.TenantConfig
{
    /// <summary>
    /// Signature must match PatchTenantCompleted in ITenantConfigServiceEvents, since COM routes
    /// the event by that source interface.
    /// </summary>
    public delegate void PatchTenantCompletedDelegate(
                    string invocationId, object response);

    [ComVisible(true)]
    [Guid("676C6229-A6B2-497B-80FB-390D1C31FC27")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITenantConfigServiceEvents
    {
        /// <summary>
        /// Event DispIds must stay fixed; late-bound clients bind handlers by these numbers, so
        /// renumbering breaks existing sinks.
        /// </summary>
        [DispId(1879048192)]
        void PatchTenantCompleted(string invocationId, object response);
        [DispId(1879048193)]
        void OnException(string invocationId, string errorMessage, string errorDetails);
    }

    /// <summary>
    /// Dual interface so clients can call both early-bound and through IDispatch; the DispIds below
    /// are part of that contract.
    /// </summary>
    [ComVisible(true)]
    [Guid("C26CA94A-A0C1-453A-9665-2A8488729579")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITenantConfigService
    {
        /// <summary>
        /// Creates a IVfpEntityMapper class object for adding field values 
        /// to an entity.
        /// </summary>
        [DispId(100)]
        IVfpEntityMapper CreateMapper(object[,] fieldStructure);

        /// <summary>
        /// Creates a new instance of JSON value object. 
        /// </summary>
        [DispId(101)]
        IVfpObjectWriter CreateObject();


        /// <summary>
        /// Creates a new instance of JSON array. 
        /// </summary>
        [DispId(102)]
        IVfpListWriter CreateList();


       /// <summary>
       /// Deserializes JSON string to a VFP object.
       /// </summary>
       [DispId(103)]
        object JsonDeserialize(string jsonString);

        /// <summary>
        /// Deserializes JSON file to a VFP object.
        /// </summary>
        [DispId(104)]
        object JsonDeserializeFromFile(string jsonFilepath);


        /// <summary>
        /// Patch tenant with the given company info.
        /// This is an async method - the response will be intimated in  
        /// "PatchTenantCompleted" event.
        /// </summary>
        [DispId(1000)]
        void BeginPatchTenant(string invocationId,
                              string workspaceOrgId,
                              string companyRefId, 
                              string webhookAppId,
                              object companyInfo);


        /// <summary>
        /// These event members satisfy the .NET side; COM clients receive the events through
        /// ITenantConfigServiceEvents instead.
        /// </summary>
        [DispId(1001)]
        event PatchTenantCompletedDelegate PatchTenantCompleted;

        [DispId(1002)]
        event OnExceptionDelegate OnException;
    }

    /// <summary>
    /// Signature must match OnException in ITenantConfigServiceEvents.
    /// </summary>
    public delegate void OnExceptionDelegate(string invocationId,
                                                    string errorMessage,
                                                    string errorDetails);
}
