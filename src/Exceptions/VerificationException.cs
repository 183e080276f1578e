/*
 * Exception types for verification work. The check, module-init and module-updating exceptions
 * derive from VerificationException, which itself derives from TtcException. A catch of
 * VerificationException therefore handles all three.
 */
using System;
using Jalmevo.Shared.Exceptions;

namespace RalleTro.TTC.Verification.BE.Exceptions
{
    [Serializable]
    public class VerificationException : TtcException
    {
        public VerificationException(string message) : base(message) {}
        public VerificationException(string message, Exception innerException) : base(message, innerException) {}
    }

    /// <summary>
    /// Has only the constructor that takes an inner exception, so every instance wraps an
    /// underlying cause.
    /// </summary>
    public class VerificationCheckException : VerificationException
    {
        public VerificationCheckException(string message, Exception innerException) : base(message, innerException) {}
    }

    [Serializable]
    public class VerificationModuleInitException : VerificationException
    {
        public VerificationModuleInitException(string message) : base(message) {}
        public VerificationModuleInitException(string message, Exception innerException) : base(message, innerException) {}
    }

    /// <summary>
    /// Derives from TtcException directly, not from VerificationException, so a catch of
    /// VerificationException does not handle it.
    /// </summary>
    public class VerificationModuleManagementException : TtcException
    {

        public VerificationModuleManagementException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class VerificationModuleUpdatingException : VerificationException
    {

        public VerificationModuleUpdatingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
