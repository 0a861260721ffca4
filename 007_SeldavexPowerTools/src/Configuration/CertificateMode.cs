namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Where the server's certificate comes from.
	/// </summary>
	public enum CertificateMode
	{
		/// <summary>A certificate the application creates and keeps itself.</summary>
		Default = 0,

		/// <summary>A certificate file (PFX) in the configuration directory.</summary>
		LocalFileSystem = 1,

		/// <summary>A certificate in the machine's certificate store, chosen by thumbprint (Windows only).</summary>
		StoreThumbprint = 2,
	}
}
