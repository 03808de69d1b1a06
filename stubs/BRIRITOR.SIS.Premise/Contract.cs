// Stand-in for the premise host program's framework (namespace BRIRITOR.SIS.Premise.PremiseApp): the types
// that a premise app's callable methods and host hooks take and return. Plain: only what the apps use.
using System;

namespace BRIRITOR.SIS.Premise.PremiseApp
{
    /// <summary>Result of a host hook such as OnInternetConnected, mapped from the app's COM object.</summary>
    public class APIResponse
    {
        public int Result { get; set; }
        public string Message { get; set; }
    }

    /// <summary>A user of the app as the host lists them.</summary>
    public class SisUserInfo
    {
    }

    /// <summary>Kind of access the host asks the app to verify.</summary>
    public enum SisControlAccessType
    {
    }

    /// <summary>Marks an app method that the host may call.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SisPremiseCallableAttribute : Attribute
    {
    }
}
