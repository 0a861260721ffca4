/*
 * Stores Slack notification settings: an enable flag, an optional minimum incident severity, and a
 * URL that is held only in encrypted form. A row can optionally link to one server environment.
 * GetUrl and SetUrl convert the URL through an IDataProtection supplied by the caller.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class SlackSettings : Identifiable<int>
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        public virtual bool IsEnabled { get; set; }

        /// <summary>
        /// Null means no minimum severity has been set.
        /// </summary>
        public virtual IncidentSeverity? MinimumSeverity { get; set; }
        
        public virtual byte[] EncryptedUrl { get; set; }

        /// <summary>
        /// Nullable, so a settings row can exist without being tied to any environment.
        /// </summary>
        public virtual int? ServerEnvironmentId { get; set; }
        public virtual ServerEnvironment ServerEnvironment { get; set; }

        /// <summary>
        /// Throws when dataProtection is null; a null or zero-length EncryptedUrl returns null
        /// without attempting decryption.
        /// </summary>
        public virtual string GetUrl(Security.Cryptography.IDataProtection dataProtection)
        {
            Guard.AgainstNull(dataProtection, nameof(dataProtection));
            if (EncryptedUrl.IsNullOrEmpty())
            {
                return null;
            }
            return dataProtection.DecryptAsString(EncryptedUrl);
        }

        /// <summary>
        /// A null, empty or whitespace-only URL clears EncryptedUrl and returns null; any other URL
        /// is encrypted, stored, and the same array returned.
        /// </summary>
        public virtual byte[] SetUrl(Security.Cryptography.IDataProtection dataProtection, string url)
        {
            Guard.AgainstNull(dataProtection, nameof(dataProtection));

            byte[] encrypted = null;
            if (!string.IsNullOrWhiteSpace(url))
            {
                encrypted = dataProtection.EncryptAsBytes(url);
            }

            EncryptedUrl = encrypted;
            return EncryptedUrl;
        }


    }
}
