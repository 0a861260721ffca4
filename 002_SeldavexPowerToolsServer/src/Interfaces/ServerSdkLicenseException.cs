using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// An exception that indicates insufficient product licenses to perform the specified operation against a Seldavex Server.
/// </summary>
public sealed class ServerSdkLicenseException: System.ApplicationException
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ServerSdkLicenseException"/> class.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public ServerSdkLicenseException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="ServerSdkLicenseException"/> class.
    /// </summary>
    /// <param name="info">The object that holds the serialized object data.</param>
    /// <param name="context">The contextual information about the source or destination.</param>
    /// <exception cref="System.ArgumentNullException"><paramref name="info"/> is null </exception>
    /// <exception cref="System.Runtime.Serialization.SerializationException">The class name is null or <see cref="System.Exception.HResult"/> is zero (0).</exception>
    public ServerSdkLicenseException(SerializationInfo info, StreamingContext context) : base(info, context) { }
}
