using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// What the server announces before sign-in: endpoints, the RSA key for the password, the session user.
    /// </summary>
    public interface IAuthInfo
    {
        IAPI Api { get; }

        string Exponent { get; }

        string Modulus { get; }

        string AuthenticityToken { get; }

        IVersion Version { get; }

        IAuthInfoUser User { get; }
    }
}
