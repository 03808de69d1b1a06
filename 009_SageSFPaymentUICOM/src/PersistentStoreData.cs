/*
 * COM-visible key and value pair passed to persistent store event handlers; for reads the handler
 * sets Value, for writes both are filled.
 */
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4B708555-78F4-4A28-94F3-87B9C33F22DE")]
    [ProgId("Sage.SF.Payment.UI.COM.PersistentStoreData")]
    public class PersistentStoreData : ICOMPersistentStoreData
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
