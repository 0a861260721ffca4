namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// The applications of the product.
	/// </summary>
	public enum RmtApplication
	{
		Unknown = 0,
		/// <summary>The server (master) application.</summary>
		Server,
		/// <summary>The agent installed beside a monitored server.</summary>
		Agent,
		/// <summary>The administration tool.</summary>
		PtsAdmin,
	}
}
