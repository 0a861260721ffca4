using Microsoft.EntityFrameworkCore;
using System;
using System.Diagnostics;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class UpgradeHistory : Identifiable<int>
    {
        public override int Id { get; set; }

        /// <summary>
        /// Product version, e.g.,: <c>2022.1.0</c>.
        /// </summary>
        public string ProductVersion { get; set; } = string.Empty;

        /// <summary>
        /// Build version, e.g.,: <c>20221.22.0113.0434</c>.
        /// </summary>
        public string BuildVersion { get; set; } = string.Empty;

        /// <summary>
        /// Info version, e.g.,: <c>20221.22.0113.0434 32eee3e3f2</c>.
        /// </summary>
        public string InfoVersion { get; set; } = string.Empty;

        /// <summary>
        /// Time when the server started for the first time executing on this version.
        /// </summary>
        public DateTime FirstStartTimestampUtc { get; set; }

        /// <summary>
        /// Time when the server started the most recent time executing on this version.
        /// </summary>
        public DateTime LastStartTimestampUtc { get; set; }
        
        /// <summary>
        /// Time when the server was shutdown the most recent time.
        /// </summary>
        public DateTime? LastStopTimestampUtc { get; set; }
        
        /// <summary>
        /// Gets whether the values contained within the instance match the values of the build
        /// In other words, returns <c>true</c> if the Tableau PowerTools version installed matches the version associated with this upgrade history
        /// </summary>
        public bool MatchesCurrentApplicationVersion()
        {
            // True only when all three stored strings equal the values this build writes in
            // CreateFromCurrentProcess; keep both places identical or every stored row will look
            // outdated.
            return ProductVersion == "2023.3.1"
                && BuildVersion == "20233.23.1220.1900"
                && InfoVersion == "20233.23.1220.1900+a061890fb";
        }

        /// <summary>
        /// Creates a <see cref="UpgradeHistory"/> from the current process entering configuration.
        /// </summary>
        public static UpgradeHistory CreateFromCurrentProcess()
        {
            // Uses the process start time, not the current time, so repeated calls in one run give
            // the same timestamp, converted to UTC.
            var timestamp = Process.GetCurrentProcess().StartTime.ToUniversalTime();
            // First and last start begin equal; LastStopTimestampUtc stays null until a shutdown
            // is recorded.
            return new UpgradeHistory
            {
                BuildVersion = "20233.23.1220.1900",
                InfoVersion = "20233.23.1220.1900+a061890fb",
                ProductVersion = "2023.3.1",
                FirstStartTimestampUtc = timestamp,
                LastStartTimestampUtc = timestamp
            };
        }
    }
}
