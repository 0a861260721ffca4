namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Asks the user of a command for answers.
    /// </summary>
    public interface ICommandInput
    {
        /// <summary>
        /// Asks a yes/no question; an empty answer (or no input at all) takes <paramref name="defaultValue"/>.
        /// </summary>
        bool PromptYesNo(string message, bool defaultValue = false);
    }
}
