namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  /// <summary>
  /// Files the log readers skip (for example ones that cannot be read as text).
  /// </summary>
  public interface IFileIgnoreTracker
  {
    void AddToIgnoreList(string filePath);

    bool IsIgnoredFile(string filePath);
  }
}
