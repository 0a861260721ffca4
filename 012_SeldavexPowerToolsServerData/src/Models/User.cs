/*
 * Application user account with login name, password hash, security stamp and external login
 * provider fields, each length-capped by MaxLength. It also holds a colour palette id with an
 * optional navigation, an authentication mode, and flags. UsernameSorter supplies a sort key over
 * Username.
 */
using System.ComponentModel.DataAnnotations;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class User : Identifiable<int>
    {
        public override int Id { get; set; }

        [MaxLength(256)]
        public string? Username { get; set; }

        [MaxLength(512)]
        public string? PasswordHash { get; set; }

        [MaxLength(64)]
        public string? SecurityStamp { get; set; }

        [MaxLength(2048)]
        public string? LoginProvider { get; set; }

        [MaxLength(2048)]
        public string? LoginProviderKey { get; set; }

        [MaxLength(2048)]
        public string? LoginProviderDisplayName { get; set; }

        public virtual ColorPalette? ColorPalette { get; set; }

        public int ColorPaletteId { get; set; }

        /// <summary>
        /// New users start with RefreshRoles false unless it is set explicitly.
        /// </summary>
        public bool RefreshRoles { get; set; } = false;

        public AuthenticationMode AuthenticationMode { get; set; }
        
        public bool ShowDataMigrationCompletedNotification { get; set; }

        /// <summary>
        /// The key name comes from nameof, so renaming the property also changes the key string.
        /// </summary>
        public static SorterKey<User, string?> UsernameSorter { get; } = new SorterKey<User, string?>(x => x.Username, nameof(Username));
        
    }
}
