using System;

namespace Seldavex.PowerTools.Server
{
    // Enum used for differentiating handling for when the request goes bad.
    public enum SeldavexServerRequestErrorAction
    {
        /// <summary>
        /// WrapInFailedResponse is 0, so failures are wrapped unless throwing is chosen.
        /// </summary>
        WrapInFailedResponse,
        ThrowException
    }
}
