using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Builds node paths step by step while walking a document: "/root/child/@attr".
    /// </summary>
    public class XmlNodePath
    {
        private readonly List<string> _steps = new List<string>();

        public void PushElement(string localName)
        {
            _steps.Add(localName);
        }

        public void PushAttribute(string localName)
        {
            _steps.Add("@" + localName);
        }

        public void Pop()
        {
            _steps.RemoveAt(_steps.Count - 1);
        }

        public void Clear()
        {
            _steps.Clear();
        }

        /// <summary>
        /// Absolute path with a leading slash.
        /// </summary>
        public string Path
        {
            get { return "/" + RelativePath; }
        }

        /// <summary>
        /// Path without the leading slash.
        /// </summary>
        public string RelativePath
        {
            get { return String.Join("/", _steps); }
        }

        public override string ToString()
        {
            return Path;
        }
    }
}
