/*
 * Starts the patch-tenant operation without blocking the COM caller. The outcome arrives later
 * through either the PatchTenantCompleted or the OnException event. Each event carries the
 * caller's invocationId so the caller can match a result to its request.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using WELTERIA.Core;
using WELTERIA.Client.VFP;

namespace WELTERIA.COMLib.TenantConfig
{
    /// <summary>
    /// Partial implementation
    /// </summary>
    public partial class TenantConfigService
    {
        public event PatchTenantCompletedDelegate PatchTenantCompleted;

        public event OnExceptionDelegate OnException;


        /// <summary>
        /// Returns as soon as PatchTenantAsync reaches its first pending await, and gives the
        /// caller nothing to wait on.
        /// </summary>
        public void BeginPatchTenant(string invocationId, string workspaceOrgId,
                               string companyRefId, string webhookAppId,
                               object companyInfo)
        {
            PatchTenantAsync(invocationId, workspaceOrgId, companyRefId, webhookAppId, companyInfo);
        }

        /// <summary>
        /// This is async void, so no caller holds a task that could observe a failure. The catch
        /// below turns any exception into an OnException event instead.
        /// </summary>
        private async void PatchTenantAsync(string invocationId, string workspaceOrgId,
                               string companyRefId, string webhookAppId,
                               object companyInfo)
        {
            using (var log = new Core.Log())
            {
                try
                {
                    var response = 
                        await new Ext.TenantConfig.TenantConfigUtil(log).PatchTenantAsync(
                                invocationId, workspaceOrgId, companyRefId,
                                webhookAppId, companyInfo);

                    // If no handler is attached, the ?. operator skips the call and the mapped
                    // response is dropped.
                    PatchTenantCompleted?.Invoke(invocationId, VfpDataMapper.MapFrom(response));
                }
                catch (Exception ex)
                {
                    // The short message and the full exception text are passed as separate
                    // arguments.
                    OnException?.Invoke(invocationId, ex.Message, ex.ToString());
                }
            }
        }
    }
}
