/*
 * Join row linking a user to a role. UserId and RoleId are always readable, but the User and Role
 * navigations throw UninitializedPropertyException until assigned or loaded.
 */
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class UserInRole : Identifiable<int>
    {
        private User? _user;
        private Role? _role;

        public override int Id { get; set; }

        public User User
        {
            get => _user ?? throw new UninitializedPropertyException(nameof(User));
            set => _user = value;
        }

        public Role Role
        {
            get => _role ?? throw new UninitializedPropertyException(nameof(Role));
            set => _role = value;
        }

        public int UserId { get; set; }

        public int RoleId { get; set; }
    }
}
