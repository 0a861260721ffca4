/*
 * Remembers file paths to skip, in memory only; once added, a path stays ignored for the life of
 * the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  public class MemoryFileIgnoreTracker : IFileIgnoreTracker
  {
    public MemoryFileIgnoreTracker()
    {
      // Lookups ignore letter case, so C:\Logs\a.log and c:\logs\A.LOG count as the same path.
      _ignoredFileSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }

    private readonly HashSet<string> _ignoredFileSet;

    public void AddToIgnoreList(string filePath)
    {
      _ignoredFileSet.Add(filePath);
    }

    public bool IsIgnoredFile(string filePath)
    {
      return _ignoredFileSet.Contains(filePath);
    }
  }
}
