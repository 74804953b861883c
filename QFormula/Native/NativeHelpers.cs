/*
 * Declares the exception types used around the native formula layer and a per-AppDomain stack of
 * shutdown callbacks. Three of the exception classes carry only a message and an optional inner
 * exception. NestedModuleLoadException also holds a second exception, writes it into serialization
 * data and prints it in ToString. ShutdownHookStack builds its single instance when the type is
 * first used, and its constructor hooks the domain's unload and process-exit events.
 * RegisterHandler pushes callbacks under a shared lock, and when either event fires every stored
 * callback is invoked under that same lock.
 */
using System;

namespace Native
{
    //异常声明定义（System异常类）
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;

    /// <summary>
    /// Exception with no message of its own; the protected constructor lets the runtime rebuild it
    /// from serialized data.
    /// </summary>
    [Serializable]
    internal class NativeFailureException : Exception
    {
        public NativeFailureException()
        {
        }

        // This constructor is needed for serialization.
        protected NativeFailureException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }


    //通用函数解析库过程声明定义（Base Class Library异常类）

    [Serializable]
    internal class NativeException : Exception
    {
        protected NativeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Keeps the inner exception so the first failure stays reachable through InnerException.
        /// </summary>
        public NativeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public NativeException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Special non-user exception thrown to indicate some module initialization error.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Public text for callers to put in front of a message when a second failure follows the
        /// one that stopped the module from loading.
        /// </summary>
        public const string LoadFailureMessage = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Special non-user exception thrown to indicate some module initialization error.
    /// </summary>
    [Serializable]
    internal class NestedModuleLoadException : ModuleLoadException
    {
        /// <summary>
        /// Composite format filled by ToString: {0} is the runtime type, {1} the message, {2} the
        /// primary (inner) exception and {3} the nested exception, each exception framed by start
        /// and end markers.
        /// </summary>
        private const string MESSAGE = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private Exception nestedException;

        protected NestedModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // Reads the entry written by GetObjectData; the key string here and there must stay
            // identical, or GetValue throws during deserialization.
            nestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public NestedModuleLoadException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            this.nestedException = nestedException;
        }

        public Exception NestedException
        {
            get { return nestedException; }
            set { nestedException = value; }
        }

        /// <summary>
        /// A null inner exception, nested exception or message becomes an empty string, so with no
        /// nested exception the block between the nested markers is simply empty rather than an
        /// error.
        /// </summary>
        public override string ToString()
        {
            string primaryException = (InnerException != null) ? InnerException.ToString() : string.Empty;
            string secondaryException = (nestedException != null) ? nestedException.ToString() : string.Empty;
            return string.Format(MESSAGE, GetType(), (Message != null) ? Message : string.Empty, primaryException, secondaryException);
        }

        [SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Added after the base data so the nested exception round-trips through the protected
            // constructor.
            info.AddValue("NestedException", nestedException, typeof(Exception));
        }
    }
}


namespace Native
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;

    /// <summary>
    /// Because this is a Stack, enumeration starts at the top, so callbacks run in reverse order of
    /// registration: the last one registered runs first.
    /// </summary>
    internal sealed class ShutdownHookStack : Stack
    {
        #region Static members implementing a by-AppDomain singleton

        // type lock
        private static object syncObject = new object();

        /// <summary>
        /// Created during type initialization, so the constructor's event subscriptions happen once
        /// per AppDomain, before any RegisterHandler call.
        /// </summary>
        internal static ShutdownHookStack Instance = new ShutdownHookStack();
        
        // we have to register finalization callback externally
        [SecuritySafeCritical]
        internal void RegisterHandler( EventHandler callback )
        {
            // Monitor.Enter with the ref flag sets lockTaken only once the lock is held, so the
            // finally block releases it only when it was really acquired.
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter( syncObject, ref lockTaken );

                // Prepares the callback's code in advance so it can later run inside the
                // constrained region of DefaultEventHandler during shutdown.
                RuntimeHelpers.PrepareDelegate( callback );

                // add the callback
                this.Push( callback );
            }
            finally
            {
                if (lockTaken) Monitor.Exit( syncObject );
            }
        }

        #endregion
        
        #region C-tors and private members

        [SecuritySafeCritical]
        private ShutdownHookStack()
        {
            // finalize in AppDomain shutdown, otherwise we'd leave lots of loose ends.
            EventHandler blockadeCallback = new EventHandler( DefaultEventHandler );
            // The same handler goes on both events; where both are raised, each registered
            // callback is called once per event.
            AppDomain.CurrentDomain.DomainUnload += blockadeCallback;
            AppDomain.CurrentDomain.ProcessExit += blockadeCallback;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void DefaultEventHandler( object sender, EventArgs e )
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // Takes the lock that RegisterHandler uses, so a concurrent registration either
                // completes before this walk or waits until it ends.
                Monitor.Enter( syncObject, ref lockTaken );

                foreach (EventHandler eh in this)
                {
                    // An exception from one callback ends the loop, and the remaining callbacks
                    // are skipped; the finally block still releases the lock.
                    eh( sender, e );
                }
            }
            finally 
            {
                if (lockTaken) Monitor.Exit( syncObject );
            }
        }

        #endregion

    }
    
}
