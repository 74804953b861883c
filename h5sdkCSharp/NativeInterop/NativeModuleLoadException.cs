/*
 * Serializable exception for a failure while loading the native module. It has the usual message,
 * inner-exception and deserialization constructors.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace NativeInterop
{
    [Serializable]
    internal class NativeModuleLoadException : Exception
    {
        /// <summary>
        /// Public constant text, usable as the message when a second exception follows the first.
        /// </summary>
        public const string NestedExceptionMessage = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected NativeModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public NativeModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public NativeModuleLoadException(string message) : base(message)
        {
        }
    }
}
