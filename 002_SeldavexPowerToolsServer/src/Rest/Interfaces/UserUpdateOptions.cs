/*
 * Optional user changes. IsEmpty holds only when all three strings are null or "" and SiteRole is
 * unset; a single space still counts as a change.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public class UserUpdateOptions
    {
        public string? FullName { get; set; }

        public string? Password { get; set; }

        public string? Email { get; set; }

        public Seldavex.PowerTools.Server.Interfaces.SiteRole? SiteRole { get; set; }

        public bool IsEmpty 
            => string.IsNullOrEmpty(FullName) 
            && string.IsNullOrEmpty(Password) 
            && string.IsNullOrEmpty(Email) 
            && !SiteRole.HasValue;
    }
}
