// Stand-in for the premise host program's framework (namespace BRIRITOR.SIS.Premise): the base class that the
// host loads an app through, its init config, the faults an app reports to the host, and the host's log.
// Plain: it lets the apps' code run; the host program itself is not rebuilt.
// The apps import the namespace BRIRITOR.SIS.Premise.PremiseApp and name the base class PremiseApp from files
// that import only BRIRITOR.SIS.Premise; a type and a namespace of one full name can't both be referenced
// (CS0101, CS0434), so the base class stands in the root namespace, where every one of those files finds it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BRIRITOR.SIS.Premise;
using BRIRITOR.SIS.Premise.PremiseApp;

public abstract class PremiseApp
{
    public abstract string DisplayName { get; }
    public abstract string ProductSno { get; }
    public abstract Version Version { get; }
    public abstract bool RequireAuthentication { get; }

    /// <summary>Credentials of the caller of the method in progress, set by the host for each call.</summary>
    [ThreadStatic] static string _callerCredentialUsername;
    [ThreadStatic] static string _callerCredentialPassword;
    public static string CallerCredentialUsername { get { return _callerCredentialUsername; } set { _callerCredentialUsername = value; } }
    public static string CallerCredentialPassword { get { return _callerCredentialPassword; } set { _callerCredentialPassword = value; } }

    /// <summary>Called by the host when it loads the app; a throw means the app is not loaded.</summary>
    public void Init(PremiseAppInitConfig config)
    {
        InternalInit(config);
    }

    /// <summary>Called by the host when it unloads the app.</summary>
    public void Close()
    {
        InternalClose();
    }

    protected abstract void InternalInit(PremiseAppInitConfig config);
    protected abstract void InternalClose();

    public abstract object Authenticate(string username, string password);
    public abstract object Authenticate(string username, string password, string companyid, string callerMethod);
    public abstract bool VerifyAccessControl(SisControlAccessType accessType, object accessToken);
    public abstract APIResponse OnInternetConnected();
    public abstract APIResponse OnInternetDisconnected();
    public abstract List<SisUserInfo> GetSisUserList();
}

namespace BRIRITOR.SIS.Premise
{
    public class PremiseAppInitConfig
    {
    }

    /// <summary>A fault that the host reports to the caller with its code.</summary>
    public class MethodErrorException : Exception
    {
        public int ErrorCode { get; }

        public MethodErrorException(int errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }
    }

    /// <summary>The caller's credentials were refused.</summary>
    public class AppAuthException : Exception
    {
        public AppAuthException(string message)
            : base(message)
        {
        }
    }

    public static class Log
    {
        public static void LogWarning(string message)
        {
            Trace.TraceWarning(message);
        }
    }
}
