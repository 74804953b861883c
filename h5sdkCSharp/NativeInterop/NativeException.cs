/*
 * Serializable exception for errors from the native layer. Its message-only, message-plus-inner
 * and deserialization constructors pass straight to Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace NativeInterop
{
    [Serializable]
    internal class NativeException : Exception
    {
        protected NativeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        public NativeException(string message, Exception innerException) : base(message, innerException)
        {
        }
        public NativeException(string message) : base(message)
        {
        }
    }
}
