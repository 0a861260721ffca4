/*
 * Turns exactly one site identifier into a REST endpoint. An id gives "/sites/{segment}"; a
 * contentUrl or name is URL-escaped and paired with a query key naming its kind. For example, name
 * "My Site" gives "/sites/My%20Site" with key "name".
 */
using System;
using System.Linq;
using Seldavex.PowerTools.Server.Extensions;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class SiteParameters
    {
        public Guid? Id { get; }
        public string Name { get; }
        public string ContentUrl { get; }
        public string Endpoint { get; }
        public object Query { get; }

        public SiteParameters(Guid? id = null, string contentUrl = null, string name = null)
        {
            this.Id = id;
            this.ContentUrl = contentUrl;
            this.Name = name;
            // A null Guid? boxes to null, so it is not counted; passing zero or two identifiers
            // throws.
            if (new object[] { id, name, contentUrl }.Where(x => x != null).Count() != 1)
            {
                throw new ArgumentException("Exactly one of id, name, and contentUrl can be non-null");
            }

            if (id != null)
            {
                Endpoint = $"/sites/{id.Value.ToUrlSegment()}";
            }
            else if (contentUrl != null)
            {
                Endpoint = $"/sites/{Uri.EscapeDataString(contentUrl)}";
                Query = new { key = "contentUrl" };
            }
            else if (name != null)
            {
                Endpoint = $"/sites/{Uri.EscapeDataString(name)}";
                Query = new { key = "name" };
            }
        }
    }
}
