using System.Collections.Generic;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// Collects the script files and inline scripts a page needs while it renders.
    /// </summary>
    public interface IScriptManager
    {
        IEnumerable<string> Files { get; }

        IEnumerable<string> Scripts { get; }

        void AddScript(string script);

        void AddScript(string key, string script);

        void AddFile(string path);
    }
}
