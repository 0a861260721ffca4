/*
 * Compares and orders Tableau usernames. A domain equal to DefaultDomain is treated the same as
 * having no domain. Names and domains are matched with the shared UsernameComparer from
 * SeldavexConstants.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public class TableauUsernameComparer : IEqualityComparer<TableauUsername>, IComparer<TableauUsername>
    {
        /// <summary>
        /// This is a shared mutable instance. WithDefaultDomain changes it for every caller that
        /// uses Default.
        /// </summary>
        public static TableauUsernameComparer Default = new TableauUsernameComparer();

        public string DefaultDomain { get; internal set; }

        /// <summary>
        /// Sets the domain on this same instance and returns it, instead of making a copy.
        /// </summary>
        public TableauUsernameComparer WithDefaultDomain(string defaultDomain)
        {
            DefaultDomain = defaultDomain;
            return this;
        }

        public bool Equals(TableauUsername x, TableauUsername y)
        {
            // The usernames are compared first, and the domains are checked only when the names
            // match.
            if (!SeldavexConstants.UsernameComparer.Equals(x.Username, y.Username))
            {
                return false;
            }

            // The check against DefaultDomain uses string !=, which is ordinal and case-sensitive.
            // If DefaultDomain is "CORP", then "CORP" becomes null but "corp" does not. So "alice"
            // in CORP equals "alice" with a null domain.
            var xDomainValue = x.Domain != DefaultDomain ? x.Domain : null;
            var yDomainValue = y.Domain != DefaultDomain ? y.Domain : null;

            return SeldavexConstants.UsernameComparer.Equals(xDomainValue, yDomainValue);
        }

        public int GetHashCode(TableauUsername obj)
        {
            unchecked
            {
                // The hash folds a null domain and the default domain to 0, which matches Equals.
                // The unchecked block lets the multiply-and-add wrap on overflow instead of
                // throwing.
                return ((obj.Username != null ? SeldavexConstants.UsernameComparer.GetHashCode(obj.Username) : 0) * 397) + (obj.Domain != DefaultDomain && obj.Domain != null ? SeldavexConstants.UsernameComparer.GetHashCode(obj.Domain) : 0);
            }
        }

        public int Compare(TableauUsername x, TableauUsername y)
        {
            // Orders by username first, and falls back to domain only on a tie.
            var baseOrder = SeldavexConstants.UsernameComparer.Compare(x.Username, y.Username);
            if (baseOrder != 0)
            {
                return baseOrder;
            }

            // Normalizes the domains the same way Equals does, so the ordering agrees with
            // equality.
            var xDomainValue = x.Domain != DefaultDomain ? x.Domain : null;
            var yDomainValue = y.Domain != DefaultDomain ? y.Domain : null;

            return SeldavexConstants.UsernameComparer.Compare(xDomainValue, yDomainValue);
        }
    }
}
