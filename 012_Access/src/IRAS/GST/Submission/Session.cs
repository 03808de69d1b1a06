/*
 * Default ISession. Its constructor gives each instance a new GUID request id, the local creation
 * time, and a default scope.
 */
using System;
using System.Runtime.InteropServices;

namespace IRAS.GST.Submission
{
    [ComVisible(true)]
    [Guid("102a8957-bdc1-4445-8aa8-6c5c81661ea4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Access.SG.GST.Session")]
    public class Session : ISession
    {
        public string RequestId { get; set; }
        public string ClientId { get; set; }
        public string BusinessName { get; set; }
        public bool TaxAgent { get; set; }
        public string Scope { get; set; }
        public string Timestamp { get; }

        public override string ToString()
        {
            // Joins three fields with colons. For example, ClientId "C1", BusinessName "B" and
            // Scope "GSTF5F8SubCP" give "C1:B:GSTF5F8SubCP".
            return ClientId + ":" + BusinessName + ":" + Scope;
        }

        public Session()
        {
            RequestId = Guid.NewGuid().ToString();
            // Local time in the current culture's default format. It is fixed at construction
            // because the property has no setter.
            Timestamp = DateTime.Now.ToString();
            // A default that callers may overwrite through the Scope setter.
            Scope = "GSTF5F8SubCP";
            TaxAgent = false;
        }
    }
}
