using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class UserRepositoryTests
{
    private readonly ServerDatabase _db;

    public UserRepositoryTests(ServerDatabase db) => _db = db;

    private static async Task<User> UserInRoleAsync(MasterServiceSession s, Roles role)
    {
        await new UserRoleUpserter(s).UpsertRolesAsync();
        var palette = new ColorPaletteRepository(Seed.Args(s)).Create();
        palette.Name = "p-" + Guid.NewGuid().ToString("N");
        palette.ColorSwatches.Add(new ColorSwatch { Color = 0x112233, Index = 0 });
        var user = new UserRepository(Seed.Args(s)).Create();
        (user.Username, user.ColorPalette) = ("u-" + Guid.NewGuid().ToString("N"), palette);
        s.Context.UserInRoles.Add(new UserInRole { User = user, RoleId = role.ToRoleId() });
        await s.SaveChangesAsync(CancellationToken.None);
        return user;
    }

    [Fact]
    public async Task Users_get_roles_and_are_found_by_name_with_their_colours()
    {
        string username;
        using (var s = _db.NewSession())
        {
            username = (await UserInRoleAsync(s, Roles.Chargeback)).Username!;
        }

        using var read = _db.NewSession();
        var user = new UserRepository(Seed.Args(read)).GetByUsernameWithColors(username.ToUpperInvariant());
        Assert.Equal(0x112233, Assert.Single(user.ColorPalette!.ColorSwatches).Color);
        var role = new RoleRepository(Seed.Args(read)).GetByName("generate chargeback reports");
        Assert.True(new UserInRoleRepository(Seed.Args(read)).UserIsInRole(user, role));
        Assert.Equal(new[] { role.Id }, new UserInRoleRepository(Seed.Args(read)).GetRolesByUser(user));
    }

    [Fact]
    public async Task Role_upsert_restores_missing_roles_for_user_managers_and_drops_unknown_ones()
    {
        using var s = _db.NewSession();
        var admin = await UserInRoleAsync(s, Roles.UserManagement);
        s.Context.Roles.Remove(await s.Context.Roles.SingleAsync(r => r.Id == (int)Roles.WebhookManagement));
        s.Context.Roles.Add(new Role { Id = 0x40, Name = "Retired" });
        s.Context.UserInRoles.Add(new UserInRole { UserId = admin.Id, RoleId = 0x40 });
        await s.SaveChangesAsync(CancellationToken.None);

        await new UserRoleUpserter(s).UpsertRolesAsync();
        await s.SaveChangesAsync(CancellationToken.None);

        var links = new UserInRoleRepository(Seed.Args(s));
        Assert.Contains((int)Roles.WebhookManagement, links.GetRolesByUser(admin));
        Assert.DoesNotContain(0x40, links.GetRolesByUser(admin));
        Assert.Null(await new RoleRepository(Seed.Args(s)).GetByIdAsync(0x40, CancellationToken.None));
    }
}
