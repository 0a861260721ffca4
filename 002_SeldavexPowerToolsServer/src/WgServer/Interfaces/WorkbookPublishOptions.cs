/*
 * Mutable settings bag for publishing a workbook. It covers naming and the target project,
 * overwrite behaviour, an optional keychain of embedded credentials that can also be discarded,
 * and access and progress details. It has no logic and no defaults of its own.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains;
using Seldavex.PowerTools.Server.WgServer.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    public class WorkbookPublishOptions
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool ShowTabs { get; set; }
        public IProject Project { get; set; }
        public bool Overwrite { get; set; }
        public IKeychain Keychain { get; set; }
        public bool DiscardKeychain { get; set; }
        public Impersonation Impersonation { get; set; }
        public IViewMetadata[] ViewMetadata { get; set; }
        public ProgressDelegate Progress { get; set; }
        public IGrantee[] Grantees { get; set; }
        public string[] Tags { get; set; }
    }
}
