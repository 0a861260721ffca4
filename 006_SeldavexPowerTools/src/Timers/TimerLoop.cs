namespace Seldavex.PowerTools.Timers
{
    using System;
    using System.Timers;

    /// <summary>
    /// Provides an implementation of a thread safe recurring processing loop.
    /// </summary>
    public class TimerLoop : IDisposable
    {
        #region Properties

        /// <summary>
        /// Determines whether or not the processing loop [has stopped, pending disposal].
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [processing loop is started].
        /// Cannot be retrieved after the loop has been disposed.
        /// </summary>
        public bool IsStarted
        {
            // Throws ObjectDisposedException once Dispose has run, because the timer it reads has
            // been released.
            get
            {
                this.CheckDisposed();

                return this._timer.Enabled;
            }
        }

        /// <summary>
        /// Gets the interval of the processing loop.
        /// Cannot be retrieved after the loop has been disposed.
        /// </summary>
        /// <value>
        /// The interval.
        /// </value>
        public uint IntervalMilliseconds
        {
            get
            {
                this.CheckDisposed();

                // Timer.Interval is a double, but it was only ever set from a uint, so the cast
                // back to uint loses nothing.
                return (uint)this._timer.Interval;
            }
        }

        #endregion

        /// <summary>
        /// Constructs an instance of <see cref="TimerLoop"/>. Allows for
        /// thread safe, periodic, recurring async processing on a background thread.
        /// </summary>
        /// <param name="processing">A method signature that performs the periodic processing</param>
        /// <param name="intervalMilliseconds">Optional: Sets the interval between
        /// each invocation of the loop.
        /// Default is 250 milliseconds</param>
        /// <param name="startImmediately">Optional: Determines whether to
        /// immediately start the timer loop.
        /// Default is true</param>
        public TimerLoop(OnPeriodicProcessingLoop processing, uint intervalMilliseconds = 250, bool startImmediately = true)
        {
            this._processing = Guard.AgainstNull(processing, nameof(processing));

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the processing
            // delegate runs off the caller's thread.
            this._timer = new Timer(intervalMilliseconds);
            this._timer.Elapsed += this.TimerElapsed;

            // When this is false the loop stays idle until Start is called.
            if (startImmediately) // auto start
            {
                this.Start();
            }
        }

        #region Methods

        private void CheckDisposed()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("PeriodicProcessingLoop");
            }
        }

        /// <summary>
        /// Reads the current delegate at each tick, so a replacement set through
        /// SetPeriodicProcessingLoop is picked up on the next tick.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            this._processing();
        }

        /// <summary>
        /// Change the <see cref="OnPeriodicProcessingLoop"/> delegate method
        /// that is being periodically called by the processing loop.
        /// </summary>
        /// <param name="processing"></param>
        public virtual void SetPeriodicProcessingLoop(OnPeriodicProcessingLoop processing)
        {
            this._processing = Guard.AgainstNull(processing, nameof(processing));
        }

        /// <summary>
        /// Starts the processing loop.
        /// </summary>
        public virtual void Start()
        {
            this.CheckDisposed();

            // Calling Start twice is treated as a caller error, not ignored.
            if (this._timer.Enabled)
            {
                throw new InvalidOperationException("Loop is already started");
            }

            this._timer.Start();
        }

        /// <summary>
        /// Stops the processing loop.
        /// </summary>
        public virtual void Stop()
        {
            this.CheckDisposed();

            // Calling Stop on a loop that is not running throws, so callers must check IsStarted
            // first.
            if (!this._timer.Enabled)
            {
                throw new InvalidOperationException("Loop is not running");
            }

            this._timer.Stop();
        }

        /// <summary>
        /// Disposes the timer, allowing the processing loop and its resources be garbage collected.
        /// </summary>
        public void Dispose()
        {
            // A second Dispose call does nothing.
            if (this.IsDisposed)
            {
                return;
            }

            if (this._timer.Enabled)
            {
                this._timer.Stop();
            }

            this._timer.Dispose();

            // The flag is set only after the timer is released, so a failure during Dispose leaves
            // the loop marked as not disposed.
            this.IsDisposed = true;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Method signature of the processing performed with each loop iteration.
        /// </summary>
        public delegate void OnPeriodicProcessingLoop();

        private Timer _timer;

        private OnPeriodicProcessingLoop _processing;

        #endregion
    }
}
