namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// The executables a process can be started from.
	/// </summary>
	public enum RmtEntryExecutable
	{
		Unknown = 0,
		/// <summary>The administration tool.</summary>
		PtsAdmin,
		/// <summary>The server's background process.</summary>
		Background,
		/// <summary>The agent's background process.</summary>
		AgentBackground,
	}

	public static class RmtEntryExecutableExtensions
	{
		/// <summary>
		/// The application the executable belongs to.
		/// </summary>
		public static RmtApplication ToRmtApplication(this RmtEntryExecutable executable)
		{
			switch (executable)
			{
				case RmtEntryExecutable.PtsAdmin:
					return RmtApplication.PtsAdmin;
				case RmtEntryExecutable.Background:
					return RmtApplication.Server;
				case RmtEntryExecutable.AgentBackground:
					return RmtApplication.Agent;
				default:
					return RmtApplication.Unknown;
			}
		}

		/// <summary>
		/// The key the executable's message queues are named by, for example "background".
		/// </summary>
		public static string GetQueueKey(this RmtEntryExecutable executable)
		{
			switch (executable)
			{
				case RmtEntryExecutable.PtsAdmin:
					return "ptsadmin";
				case RmtEntryExecutable.Background:
					return "background";
				case RmtEntryExecutable.AgentBackground:
					return "agentbackground";
				default:
					throw new System.ArgumentOutOfRangeException(nameof(executable), executable, "The executable has no queues.");
			}
		}
	}
}
