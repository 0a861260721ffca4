using System;
using System.IO;
using System.Text.Json;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Configuration.ChangeDetection;

namespace Seldavex.PowerTools.Server.Agent.Host
{
    /// <summary>
    /// Reads the settings file again when it is written (the background program saves it, e.g. when the central server
    /// disconnects the agent) and tells the settings that hold its values, so the host follows them while it runs.
    /// </summary>
    public sealed class SettingsFileChangeNotifier : IConfigChangeEventNotifier, IDisposable
    {
        private readonly JsonFileSettingValueStore _store;
        private readonly FileSystemWatcher _watcher;

        public SettingsFileChangeNotifier(ISettingValueStore store)
        {
            _store = (JsonFileSettingValueStore)store;
            var path = Path.GetFullPath(_store.FilePath);
            _watcher = new FileSystemWatcher(Directory.CreateDirectory(Path.GetDirectoryName(path)).FullName, Path.GetFileName(path));
            // The settings are saved to a file beside it and moved over it.
            _watcher.Changed += FileChanged;
            _watcher.Created += FileChanged;
            _watcher.Renamed += FileChanged;
            _watcher.EnableRaisingEvents = true;
        }

        public event EventHandler ConfigChanged;

        private void FileChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                _store.Reload();
            }
            catch (Exception ex) when (ex is IOException or JsonException)
            {
                // Read while it was being written; the end of the write raises another event.
                return;
            }
            ConfigChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose() => _watcher.Dispose();
    }
}
