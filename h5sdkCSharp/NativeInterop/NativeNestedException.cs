/*
 * Load exception that carries a second, nested exception beside the usual inner one. The nested
 * exception is kept in a property. GetObjectData writes it to serialization data under the key
 * NestedException, and the deserialization constructor reads it back. ToString lays out the type,
 * the message, the primary (inner) exception text and the nested exception text in one formatted
 * block.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace NativeInterop
{
    [Serializable]
    internal class NativeNestedException : NativeModuleLoadException
    {
        /// <summary>
        /// Slots are {0} runtime type, {1} message, {2} inner exception text and {3} nested
        /// exception text. Each missing piece is replaced by an empty string before formatting.
        /// </summary>
        private const string Format = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private Exception nested;
        protected NativeNestedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key must match the one GetObjectData writes, or SerializationInfo.GetValue
            // throws.
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }
        public NativeNestedException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }
        public Exception NestedException
        {
            get
            {
                return this.nested;
            }
            set
            {
                this.nested = value;
            }
        }
        public override string ToString()
        {
            object[] args;
            string nestedText, innerText;
            if (base.InnerException != null)
            {
                innerText = base.InnerException.ToString();
            }
            else
            {
                innerText = string.Empty;
            }
            if (this.NestedException != null)
            {
                nestedText = this.NestedException.ToString();
            }
            else
            {
                nestedText = string.Empty;
            }
            args = new object[4];
            // base.GetType still returns the runtime type, so a subclass shows its own name.
            args[0] = base.GetType();
            string nestedPart, innerPart, messagePart;
            if (base.Message != null)
            {
                messagePart = base.Message;
            }
            else
            {
                messagePart = string.Empty;
            }
            args[1] = messagePart;
            if (innerText != null)
            {
                innerPart = innerText;
            }
            else
            {
                innerPart = string.Empty;
            }
            args[2] = innerPart;
            if (nestedText != null)
            {
                nestedPart = nestedText;
            }
            else
            {
                nestedPart = string.Empty;
            }
            args[3] = nestedPart;
            // For example, message "load failed" with no inner exception and a nested
            // InvalidOperationException gives a block with an empty primary section and that
            // exception's ToString text in the nested section.
            return string.Format(Format, args);
        }
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Stored with declared type Exception so the nested value round-trips as an exception
            // object. A null nested exception is stored as null.
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
        }
    }
}
