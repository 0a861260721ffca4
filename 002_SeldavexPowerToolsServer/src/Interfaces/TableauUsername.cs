using System;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// A server user or group name with its optional domain, written <c>DOMAIN\name</c>.
    /// </summary>
    public readonly struct TableauUsername
    {
        public const char DomainSeparator = '\\';

        public TableauUsername(string username, string domain = null)
        {
            Username = username;
            Domain = string.IsNullOrEmpty(domain) ? null : domain;
        }

        public string Username { get; }

        public string Domain { get; }

        public bool HasDomain => !string.IsNullOrEmpty(Domain);

        /// <summary>
        /// Splits <c>DOMAIN\name</c>; a name without a domain part takes <paramref name="defaultDomain"/>.
        /// </summary>
        public static TableauUsername Parse(string username, string defaultDomain = null)
        {
            if (username == null)
            {
                return new TableauUsername(null, defaultDomain);
            }

            var index = username.IndexOf(DomainSeparator);
            return index < 0
                ? new TableauUsername(username, defaultDomain)
                : new TableauUsername(username.Substring(index + 1), username.Substring(0, index));
        }

        public string ToDomainUser() => HasDomain ? $"{Domain}{DomainSeparator}{Username}" : Username;

        public override string ToString() => ToDomainUser();
    }

    public static class TableauUsernameExtensions
    {
        public static TableauUsername ToTableauUsername(this string username, string defaultDomain = null)
            => TableauUsername.Parse(username, defaultDomain);

        /// <summary>
        /// No user for a null or empty name.
        /// </summary>
        public static TableauUsername? TryToGetTableauUsername(this string username, string domain)
            => string.IsNullOrEmpty(username) ? null : new TableauUsername(username, domain);
    }
}
