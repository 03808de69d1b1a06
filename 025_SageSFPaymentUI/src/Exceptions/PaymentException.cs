/*
 * Exceptions that carry a PaymentError code; the not-found and duplicate subclasses fix both the
 * code and the message, while the other constructors default the code to Other.
 */
using System;
using Sage.SF.Payment.UI.Enums;

namespace Sage.SF.Payment.UI.Exceptions
{
    public class PaymentException : Exception
    {
        public PaymentError Error { get; }

        public PaymentException(PaymentError error, string message) : base(message)
        {
            Error = error;
        }

        /// <summary>
        /// Reuses the wrapped exception's message; a null innerException throws
        /// NullReferenceException before the base constructor runs.
        /// </summary>
        public PaymentException(Exception innerException) : base(innerException.Message, innerException)
        {
            Error = PaymentError.Other;
        }

        public PaymentException(string message) : base(message)
        {
            Error = PaymentError.Other;
        }
    }

    public class PaymentNotFoundException : PaymentException
    {
        public PaymentNotFoundException() : base(PaymentError.NotFound, "Record not found")
        {
        }
    }

    public class PaymentDuplicateException : PaymentException
    {
        public PaymentDuplicateException() : base(PaymentError.Duplicate, "Duplicate record")
        {
        }
    }
}
