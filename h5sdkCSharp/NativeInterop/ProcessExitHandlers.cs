/*
 * Keeps one shared stack of EventHandler delegates to run when the application domain unloads or
 * the process exits. The static constructor builds the lock object and the single instance, and
 * that instance's constructor subscribes OnExit to both events. PushHandler adds handlers under
 * the lock, and OnExit runs them under the same lock. Also declares a serializable exception that
 * carries no message.
 */
using System;
using System.Collections;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;

namespace NativeInterop
{
    internal class ProcessExitHandlers : Stack
    {
        [SecuritySafeCritical]
        internal void PushHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // Monitor.Enter with lockTaken sets the flag only once the lock is held, so the
                // finally block releases only a lock this call owns.
                Monitor.Enter(lockObject, ref lockTaken);
                // Prepares the delegate ahead of time so it can run at exit without being compiled
                // at that moment.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }
        [SecurityCritical]
        static ProcessExitHandlers()
        {
            lockObject = new object();
            // A static constructor runs once per domain, and the instance constructor subscribes
            // to the domain events, so OnExit is registered once per domain.
            ProcessExitHandlers.instance = new ProcessExitHandlers();
        }
        private static object lockObject;
        internal static ProcessExitHandlers instance;
        [SecuritySafeCritical]
        private ProcessExitHandlers()
        {
            EventHandler handler = new EventHandler(OnExit);
            AppDomain.CurrentDomain.DomainUnload += handler;
            // OnExit is attached to both events and never pops handlers, so if both events fire,
            // every handler runs each time.
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
        [PrePrepareMethod, SecurityCritical]
        private void OnExit(object sender, EventArgs e)
        {
            IEnumerator enumerator;
            IDisposable disposable;
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(lockObject, ref lockTaken);
                enumerator = this.GetEnumerator();
                try
                {
                    // Stack enumeration goes from top to bottom, so the handler pushed last runs
                    // first: pushing A then B runs B, then A. An exception from one handler skips
                    // the rest, while the finally blocks still dispose the enumerator and release
                    // the lock.
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(sender, e);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }
    }

    /// <summary>
    /// Serializable exception with only a parameterless and a deserialization constructor, so it
    /// carries the default message.
    /// </summary>
    [Serializable()]
    internal class NativeOperationException : Exception
    {
        protected NativeOperationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public NativeOperationException() : base()
        {
        }
    }
}
