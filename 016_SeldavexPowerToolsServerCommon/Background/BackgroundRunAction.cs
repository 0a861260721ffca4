namespace Seldavex.PowerTools.Server.Common.Background
{
    /// <summary>
    /// Whether a background application goes on to start its tasks after checking the system status.
    /// </summary>
    public enum BackgroundRunAction
    {
        Continue,

        /// <summary>
        /// The system is not in a state this application may work in: it starts no tasks and ends.
        /// </summary>
        SkipInvalidState,
    }
}
