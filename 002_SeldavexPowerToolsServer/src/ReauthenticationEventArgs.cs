/*
 * Cancelable event data carrying the HTTP response that triggered reauthentication. A null
 * response is rejected at construction.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Seldavex.PowerTools.Server
{
    internal class ReauthenticationEventArgs : CancelEventArgs
    {
        public readonly HttpResponseMessage Response;
        public ReauthenticationEventArgs(HttpResponseMessage response, bool cancel)
            : base(cancel)
        {
            Response = response ?? throw new ArgumentNullException(nameof(response));
        }
    }
}
