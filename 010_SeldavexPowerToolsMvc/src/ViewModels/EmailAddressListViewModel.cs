/*
 * Holds e-mail address entries for form binding and JSON, and derives cleaned address lists from
 * them. Items keep the raw input; the Get methods chain so that null, blank and padded entries are
 * dropped or trimmed first, then duplicates are removed ignoring case, and the join and ToString
 * build on that. ByAddress compares entries by address ignoring case, treating a null entry and a
 * null address alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using Seldavex.PowerTools.Collections.Generic;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    public class EmailAddressListItem
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        public override string ToString()
        {
            // A null address prints as empty text rather than null.
            return Address ?? String.Empty;
        }
    }

    public abstract class EmailAddressListItemEqualityComparer : IEqualityComparer<EmailAddressListItem>
    {
        public abstract bool Equals(EmailAddressListItem x, EmailAddressListItem y);
        public abstract int GetHashCode(EmailAddressListItem obj);

        /// <summary>
        /// One shared instance serves everywhere because the comparer keeps no state.
        /// </summary>
        public static EmailAddressListItemEqualityComparer ByAddress { get; } = 
            new ByAddressComparer();

        private class ByAddressComparer : EmailAddressListItemEqualityComparer
        {
            public override bool Equals(EmailAddressListItem x, EmailAddressListItem y)
            {
                var left = x?.Address;
                var right = y?.Address;

                return String.Equals(left, right, StringComparison.OrdinalIgnoreCase);
            }

            public override int GetHashCode(EmailAddressListItem obj)
            {
                // Null entries and null addresses hash like the empty string; an empty address
                // shares that hash without being equal, which hashing permits.
                return StringComparer.OrdinalIgnoreCase.GetHashCode(obj?.Address ?? String.Empty);
            }
        }
    }

    public class EmailAddressListViewModel
    {
        public EmailAddressListViewModel()
        {
            // Both other constructors chain here, and the setter is private, so Items is never
            // null.
            Items = new List<EmailAddressListItem>();
        }

        public EmailAddressListViewModel(IEnumerable<string> emailAddresses)
            : this()
        {
            // A null source leaves the list empty instead of throwing.
            if (emailAddresses != null)
            {
                Items.AddRange(
                    emailAddresses.Select(x => new EmailAddressListItem { Address = x }));
            }
        }

        public EmailAddressListViewModel(IEnumerable<EmailAddressListItem> items)
            : this()
        {
            if (items != null)
            {
                Items.AddRange(items);
            }
        }

        [JsonProperty("items")]
        public ICollection<EmailAddressListItem> Items { get; private set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public IEnumerable<string> GetNonNullOrWhiteSpaceEmailAddresses()
        {
            return Items.Select(x => x.Address).ExceptNulls()
                .Where(x => !String.IsNullOrWhiteSpace(x))
                .Select(x => x.Trim()) ??
                Enumerable.Empty<string>();
        }

        public IEnumerable<string> GetUniqueEmailAddresses()
        {
            return GetNonNullOrWhiteSpaceEmailAddresses()
                .Distinct(StringComparer.OrdinalIgnoreCase) ??
                Enumerable.Empty<string>();
        }

        public string ToCommaDelimitedList()
        {
            return String.Join(", ", GetUniqueEmailAddresses());
        }

        public bool HasAnyNonNullOrWhiteSpaceEmailAddress()
        {
            // Skips de-duplication and stops at the first usable address.
            return GetNonNullOrWhiteSpaceEmailAddresses().Any();
        }

        public override string ToString()
        {
            return ToCommaDelimitedList();
        }
    }
}
