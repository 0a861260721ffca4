/*
 * Sends workbook messages at each trace level to the WorkbookSdk trace source. Every public method
 * funnels into one private Log, which checks the source's switch before formatting anything. This
 * means filtered-out events cost no string.Format call. Critical and Error flush the source
 * straight after writing, while the other levels, including Warning with an exception, rely on the
 * listeners' own flushing.
 */
using System;
using System.Diagnostics;

namespace Seldavex.PowerTools.Workbook
{
    internal static class Logger
    {
        /// <summary>
        /// Exposes the trace source's listener collection so callers can attach or remove outputs.
        /// </summary>
        internal static TraceListenerCollection Listeners => WorkbookSdkTraceSources.WorkbookSdk.Listeners;

        internal static void Critical(Exception error, string format, params object[] args)
        {
            Log(TraceEventType.Critical, error, format, args);
            WorkbookSdkTraceSources.WorkbookSdk.Flush();
        }

        internal static void Error(Exception error, string format, params object[] args)
        {
            Log(TraceEventType.Error, error, format, args);
            WorkbookSdkTraceSources.WorkbookSdk.Flush();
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
            Log(eventType, null, format, args);
        }

        private static void Log(TraceEventType eventType, Exception error, string format, params object[] args)
        {
            // Checked before formatting, so suppressed levels never evaluate the format string or
            // its arguments.
            if (!WorkbookSdkTraceSources.WorkbookSdk.Switch.ShouldTrace(eventType)) return;

            var message = string.Format(format, args);

            if (error != null)
            {
                // The newline is added only when there is text, so an empty message yields just
                // the exception text.
                if(!string.IsNullOrWhiteSpace(message)) message += Environment.NewLine;
                message += error.ToString();
            }

            // The event id is always 0, so levels are told apart only by eventType.
            WorkbookSdkTraceSources.WorkbookSdk.TraceEvent(eventType, 0, message);
        }
    }
}
