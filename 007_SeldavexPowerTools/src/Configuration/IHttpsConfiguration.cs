namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// HTTPS settings of a server.
	/// </summary>
	public interface IHttpsConfiguration : ICertificateConfiguration
	{
		/// <summary>Whether HTTP requests are redirected to HTTPS; null when not configured.</summary>
		bool? Enforce { get; set; }

		/// <summary>
		/// Stores the certificate password encrypted if it was stored as plain text.
		/// </summary>
		/// <returns>True if a value changed and should be saved.</returns>
		bool Encrypt();
	}
}
