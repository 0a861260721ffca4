namespace Seldavex.PowerTools.Server.Common.Background
{
    /// <summary>
    /// Lets the tasks of a background application end it.
    /// </summary>
    public interface IBackgroundApplicationLifetime
    {
        /// <summary>
        /// Cancels the application's tasks; the application ends once they have stopped.
        /// </summary>
        void StopApplication();
    }
}
