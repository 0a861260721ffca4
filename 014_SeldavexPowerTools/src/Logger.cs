/*
 * Routes log calls at fixed TraceEventType levels into the shared SeldavexTraceSources.Seldavex
 * source. Each public method picks a level and hands off to the private Log, which checks the
 * source switch first, formats the message, appends any exception text and emits one TraceEvent
 * with id 0. Critical and Error also flush the source after writing.
 */
using System;
using System.Diagnostics;

namespace Seldavex.PowerTools
{
    /// <summary>
    /// Thin wrapper that sends every event to the shared SeldavexTraceSources.Seldavex source.
    /// </summary>
    internal static class Logger
    {
        /// <summary>
        /// Read once at type initialization; it is the source's own collection, so adding a
        /// listener here adds it to SeldavexTraceSources.Seldavex.
        /// </summary>
        internal static TraceListenerCollection Listeners { get; } = SeldavexTraceSources.Seldavex.Listeners;

        internal static void Critical(Exception error, string format, params object[] args)
        {
            Log(TraceEventType.Critical, error, format, args);
            // The flush makes buffered listeners write the event out right away; apart from Error,
            // the other levels do not flush.
            SeldavexTraceSources.Seldavex.Flush();
        }

        internal static void Error(Exception error, string format, params object[] args)
        {
            Log(TraceEventType.Error, error, format, args);
            SeldavexTraceSources.Seldavex.Flush();
        }

        internal static void Information(string format, params object[] args)
        {
            Log(TraceEventType.Information, format, args);
        }

        internal static void Resume(string format, params object[] args)
        {
            Log(TraceEventType.Resume, format, args);
        }

        internal static void Start(string format, params object[] args)
        {
            Log(TraceEventType.Start, format, args);
        }

        internal static void Stop(string format, params object[] args)
        {
            Log(TraceEventType.Stop, format, args);
        }

        internal static void Suspend(string format, params object[] args)
        {
            Log(TraceEventType.Suspend, format, args);
        }

        internal static void Verbose(string format, params object[] args)
        {
            Log(TraceEventType.Verbose, format, args);
        }

        internal static void Warning(string format, params object[] args)
        {
            Log(TraceEventType.Warning, format, args);
        }

        internal static void Warning(Exception error, string format, params object[] args)
        {
            Log(TraceEventType.Warning, error, format, args);
        }

        private static void Log(TraceEventType eventType, string format, params object[] args)
        {
            // Passes a null exception so both overloads share one switch check and one formatting
            // path.
            Log(eventType, error: null, format, args);
        }

        private static void Log(TraceEventType eventType, Exception? error, string format, params object[] args)
        {
            // The switch is checked before string.Format, so a disabled level costs no formatting
            // and never runs a bad format string.
            if (!SeldavexTraceSources.Seldavex.Switch.ShouldTrace(eventType))
            {
                return;
            }

            string message = string.Format(format, args);
            if (error != null)
            {
                // Adds a line break only after real text, so an empty or blank format yields just
                // the exception text with no leading empty line.
                if (!string.IsNullOrWhiteSpace(message))
                {
                    message += Environment.NewLine;
                }

                message += error.ToString();
            }

            SeldavexTraceSources.Seldavex.TraceEvent(eventType, 0, message);
        }
    }
}
