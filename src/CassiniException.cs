using System;

namespace CassiniDev
{
    /// <summary>
    /// Carries the ErrorField that caused the failure, so callers can point at the faulty setting;
    /// the inner exception may be null.
    /// </summary>
    internal class CassiniException : Exception
    {
        private ErrorField errorField;

        public CassiniException(string message, ErrorField field, Exception innerException) : base(message, innerException)
        {
            Field = field;
        }

        public CassiniException(string message, ErrorField field) : this(message, field, null)
        {
        }

        public ErrorField Field
        {
            get { return errorField; }
            set { errorField = value; }
        }
    }
}
