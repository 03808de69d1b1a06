using System;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM
{
    // There isn't a really nice way to get exceptions from a .NET assembly to gracefully
    // propagte to a COM client. A way we can do it is implementing the exception handling
    // all in one place and ensuring that all code used by COM clients runs through it.

    /// <summary>
    /// COM-visible exception event handler delegate.
    /// </summary>
    /// <param name="exceptionMessage">The exception message.</param>
    /// <param name="exceptionDetails">The exception details.</param>
    /// <param name="errorCode">An exception error code.</param>
    public delegate void ExceptionCaughtEventHandler(string exceptionMessage, string exceptionDetails, int errorCode);

    /// <summary>
    /// COM-visible exception events interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("30E231D4-063E-4B0C-B653-E6514755A72A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICOMExceptionEvents
    {
        /// <summary>
        /// Triggered when an exception within the COM wrapper is caught.
        /// </summary>
        /// <param name="exceptionMessage">Exception message.</param>
        /// <param name="exceptionDetails">Exception details.</param>
        /// <param name="errorCode">An exception error code.</param>
        [DispId(0x7E000200)]
        void ExceptionCaught(string exceptionMessage, string exceptionDetails, int errorCode);
    }

}

namespace Sage.SF.Payment.UI.COM.Internal
{
    /// <summary>
    /// Runs the given action so that its exceptions are handled in one place instead of crossing
    /// the COM boundary.
    /// </summary>
    internal interface IExceptionSentinel
    {
        void Guard(Action action);

        /// <summary>
        /// Same as the Action overload but returns the action's result, so callers can guard code
        /// that produces a value.
        /// </summary>
        TResult Guard<TResult>(Func<TResult> action);
    }
}
