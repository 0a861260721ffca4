using System;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Common.DataAnnotations
{
    /// <summary>
    /// Valid when the value is empty or an absolute http or https URL (only https when <see cref="RequiresHttps"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class HttpUrlAttribute : ValidationAttribute
    {
        public HttpUrlAttribute(bool requiresHttps)
            : base(requiresHttps ? "The {0} field must be a fully qualified https URL." : "The {0} field must be a fully qualified http or https URL.")
        {
            RequiresHttps = requiresHttps;
        }

        public bool RequiresHttps { get; }

        public override bool IsValid(object value)
        {
            if (value is not string text || string.IsNullOrEmpty(text))
            {
                return true;
            }
            return Uri.TryCreate(text, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttps || (!RequiresHttps && uri.Scheme == Uri.UriSchemeHttp));
        }
    }
}
