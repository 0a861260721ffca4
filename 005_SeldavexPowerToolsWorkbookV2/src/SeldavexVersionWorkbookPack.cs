/*
 * Groups workbooks by product version and keeps at most one per version. Add overwrites any
 * earlier workbook of the same version, while Remove only drops the entry and does not dispose the
 * workbook. Callers can pick the nearest held version at or below a preferred one, and can
 * generate one file name per workbook in ascending version order. Disposing the pack disposes
 * every workbook still held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal sealed class SeldavexVersionWorkbookPack : ISeldavexVersionWorkbookPack, IDisposable
    {
        private readonly Dictionary<TableauProductVersion, IWorkbookFile> _innerDict;

        public string BaseFileName { get; }
        public IWorkbookFile? this[TableauProductVersion version] => HasVersion(version) ? _innerDict[version] : null;

        public SeldavexVersionWorkbookPack(string baseFileName)
        {
            this._innerDict = new Dictionary<TableauProductVersion, IWorkbookFile>();
            this.BaseFileName = (baseFileName ?? throw new ArgumentNullException(nameof(baseFileName)));
        }
        public void Add(IWorkbookFile workbook)
        {
            if (workbook == null)
            {
                throw new ArgumentNullException(nameof(workbook));
            }

            this._innerDict[workbook.Version.ProductVersion] = workbook;
        }
        public IWorkbookFile? ForLatestSupportedVersion(TableauProductVersion preferredVersion)
        {
            var currentVersion = preferredVersion;
            while (!this.HasVersion(currentVersion))
            {
                // Steps down one underlying enum value at a time. With 5 preferred and only 3
                // held, it checks 5, 4 and then 3, and returns that workbook.
                currentVersion = (TableauProductVersion)(currentVersion - 1);
                // The floor is checked only after a decrement, so a preferred version below
                // Minimum is still returned if it is held.
                if (currentVersion < SeldavexProductVersionHelper.Minimum)
                {
                    return null;
                }
            }
            return this[currentVersion];
        }
        public bool HasVersion(TableauProductVersion version) => this._innerDict.ContainsKey(version);
        public void Remove(TableauProductVersion version) => this._innerDict.Remove(version);
        public void Remove(IWorkbookFile workbook)
        {
            if (workbook == null)
            {
                throw new ArgumentNullException(nameof(workbook));
            }

            this.Remove(workbook.Version.ProductVersion);
        }
        public IEnumerable<SeldavexVersionWorkbookFileName> GeneratePackFileNames()
        {
            // Names are produced lazily, only when the result is enumerated, and each uses the
            // pack's BaseFileName.
            foreach (var item in from kvp in _innerDict
                                 orderby kvp.Key
                                 select kvp.Value)
            {
                yield return SeldavexVersionWorkbookFileName.Generate(item, BaseFileName);
            }
        }

        #region IDisposable
        private bool disposedValue;
        private void Dispose(bool disposing)
        {
            // The flag turns every Dispose call after the first into a no-op.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this._innerDict.Values.ForAll(wb => wb.Dispose());
                }

                this.disposedValue = true;
            }
        }
        public void Dispose()
        {
            this.Dispose(disposing: true);
        }
        #endregion
    }
}
