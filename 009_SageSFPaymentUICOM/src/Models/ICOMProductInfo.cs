/*
 * Describes the calling product to COM: its name, identifiers, signing key and serial number.
 * License and client data are supplied as separate key/value pairs through methods.
 */
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    [ComVisible(true)]
    [Guid("4DB17EED-9096-48AB-83F0-3F4B84B61AE7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMProductInfo
    {
        [DispId(2130706688)]
        string ProductName { get; set; }

        [DispId(2130706689)]
        string ProductId { get; set; }

        [DispId(2130706690)]
        string ProviderId { get; set; }

        [DispId(2130706691)]
        string ProductSigningKey { get; set; }

        /// <summary>
        /// License and client data are passed one pair per call, because this interface exposes no
        /// dictionary type.
        /// </summary>
        [DispId(2130706692)]
        void SetLicenseData(string key, string value);

        [DispId(2130706693)]
        void SetClientData(string key, string value);

        [DispId(2130706694)]
        string SerialNumber { get; set; }
    }
}
