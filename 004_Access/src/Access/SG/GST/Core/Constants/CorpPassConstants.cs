namespace Access.SG.GST.Core.Constants
{
    public static class BrowserLaunch
    {
        /// <summary>
        /// Callers compare a launch result against these values. A negative value means failure,
        /// zero means there was no URL to open, and positive values name the browser used.
        /// </summary>
        public const int Failed = -1;
        public const int NoUrl = 0;
        public const int DefaultBrowser = 1;
        public const int IExplorer = 2;
    }

    /// <summary>
    /// This value is meant to be passed as the secret argument of GenerateSignature.
    /// </summary>
    public static class Signature
    {
        public const string Secret = "";
    }

    /// <summary>
    /// Constants for supported API scopes that can be used with CorpPass authentication.
    /// These scopes determine which services the authenticated user can access.
    /// </summary>
    public static class SupportedApiScopes
    {
        /// <summary>
        /// Scope for GST F5/F8 return submissions via CorpPass authentication.
        /// </summary>
        public const string GSTF5F8SubCP = "GSTF5F8SubCP";

        /// <summary>
        /// Scope for GST F7 return submissions via CorpPass authentication.
        /// </summary>
        public const string GSTF7SubCP = "GSTF7SubCP";

        /// <summary>
        /// Scope for GST transaction listing submissions via CorpPass authentication.
        /// </summary>
        public const string GSTTxnLstgSubCP = "GSTTxnLstgSubCP";
    }

    /// <summary>
    /// Return codes for CorpPass operations and status
    /// </summary>
    public enum ReturnCodes
    {
        /// <summary>
        /// IRAS Success
        /// </summary>
        IrasSuccess = 10,

        /// <summary>
        /// IRAS Success With Warning
        /// </summary>
        IrasSuccessWithWarning = 20,

        /// <summary>
        /// IRAS Fail
        /// </summary>
        IrasFail = 30,

        /// <summary>
        /// Operation status is currently in process - (Internal, Not from Iras API)
        /// </summary>
        InProgress = 9,

        /// <summary>
        /// User cancelled the CorpPass login process - (Internal, Not from Iras API)
        /// </summary>
        UserCancelled = -99999001,

        /// <summary>
        /// Authentication failed (Internal, Not from Iras API)
        /// </summary>
        AuthFailed = -99999002,

        /// <summary>
        /// Invalid or expired request ID (Internal, Not from Iras API)
        /// </summary>
        InvalidRequestId = -99999003,

        /// <summary>
        /// Request timeout (Internal, Not from Iras API)
        /// </summary>
        RequestTimeout = -99999004,

        /// <summary>
        /// General error (Internal, Not from Iras API)
        /// </summary>
        UnknownError = -99999999
    }
}
