using System;
using System.Threading;
using Seldavex.PowerTools;

namespace Seldavex.PowerTools.Server.Common.Host
{

    /// <summary>
    /// Represents a class used to enable or to disable running multiple instances of a particular Server.Common.Host hosted application.
    /// </summary>
    public sealed class SingleInstanceAppGuard : ISingleInstanceAppGuard
    {

        #region Private Fields

        /// <summary>
        /// Contains the name used to form the global mutex object's name.
        /// </summary>
        private string _appKey;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleInstanceAppGuard"/> class.
        /// </summary>
        /// <param name="appKey">Name of the mutex.</param>
        /// <exception cref="ArgumentNullException"><paramref name="appKey"/> is empty or <see langword="null"/>.</exception>
        public SingleInstanceAppGuard(string appKey)
        {
            _appKey = Guard.AgainstNullEmptyOrWhiteSpace(appKey, nameof(appKey));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Attempts to start this process as the only running instance.
        /// </summary>
        /// <param name="canStart">Whether this process can continue as it is the only instance that was previously started.</param>
        public IDisposable TryBegin(out bool canStart)
        {
            // https://stackoverflow.com/questions/229565/what-is-a-good-pattern-for-using-a-global-mutex-in-c
            var impl = new SingleInstanceAppGuardImpl(_appKey);

            // A zero timeout makes this a non-blocking probe: true means this process now owns the
            // mutex, false means another process holds it. The caller must keep the returned
            // object alive for as long as the single-instance claim should hold.
            canStart = impl.Owned = impl.Mutex.WaitOne(0, false);

            // The handle is returned even when canStart is false, so the caller always owns and
            // must dispose it.
            return impl;
        }

        #endregion

        private class SingleInstanceAppGuardImpl : IDisposable
        {

            public Mutex Mutex { get; }

            public bool Owned { get; set; }

            public SingleInstanceAppGuardImpl(string appKey)
            {
                // The "Global\" prefix puts the name in the machine-wide namespace, so instances
                // in different sessions see the same lock. initiallyOwned is false, so ownership
                // comes only from the WaitOne call.
                Mutex = new Mutex(false, "Global\\" + appKey);
            }

            public void Dispose()
            {
                // Ownership taken in TryBegin is released first, so a later instance can acquire
                // the named mutex; closing the handle then drops this process's reference.
                if (Owned)
                {
                    Owned = false;
                    Mutex.ReleaseMutex();
                }
                Mutex.Dispose();
            }
        }

    }
}
