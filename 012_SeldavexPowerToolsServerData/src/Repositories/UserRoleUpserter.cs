using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
  public class UserRoleUpserter : IUserRoleUpserter
  {
    private readonly IMasterServiceSession _dbSession;
    public UserRoleUpserter(IMasterServiceSession dbSession)
		{
      _dbSession = dbSession;
		}

    /// <summary>
    /// Nothing is saved here; the caller must save the context for the inserts, renames and deletes
    /// to persist.
    /// </summary>
    public async Task UpsertRolesAsync(CancellationToken cancel = default(CancellationToken))
    {
      MasterServiceDbContext db = _dbSession.Context;

      var dbRoles = db.Roles.ToList(); // List<Role> where Role is DB table Role rows

      var roleValues = Enum.GetValues(typeof(Roles)).Cast<Roles>().ToList();

      var toInsert = new System.Collections.Generic.List<Role>();
      foreach (var role in roleValues)
      {
        // Roles are matched by id, not name, so renaming an enum member renames the stored row
        // instead of adding one.
        var r = dbRoles.FirstOrDefault(x => x.Id == role.ToRoleId());
        if (r != null)
        {
          // Update name of the existing Role to match the Enum value name
          r.Name = role.ToRoleName();
          continue;
        }

        // Insert a Role that exists in code but is missing in the DB
        r = new Role
        {
          Id = role.ToRoleId(),
          Name = role.ToRoleName()
        };
        // Without this the removal loop below would not see the new role.
        dbRoles.Add(r); // so that the foreach loop below doesn't delete us!
        await db.Roles.AddAsync(r, cancel);
        toInsert.Add(r);
      }

      // Remove any Role that does not exist in code
      foreach (var dbRole in dbRoles)
      {
        if (roleValues.Any(x => x.ToRoleId() == dbRole.Id))
          continue;

        // Links to the role are removed along with it so no user keeps a link to a deleted role.
        db.UserInRoles.RemoveRange(db.UserInRoles.Where(x => x.RoleId == dbRole.Id));
        db.Roles.Remove(dbRole);
      }

      if (toInsert.Any())
      {
        // Role id 1 is the role whose holders receive every newly inserted role.
        var admins = db.UserInRoles.Where(x => x.RoleId == 1);

        // With no holders of role 1, new roles are inserted but granted to nobody.
        if (admins.Any()) // Ensure there is at least one admin
        {
          // This query is re-run for each new role; pending adds are not in the database yet, so
          // the ids stay the same.
          var adminIds = admins.Select(x => x.UserId);
          foreach (var viewerRole in toInsert)
          {
            foreach (var adminId in adminIds)
            {
              await db.UserInRoles.AddAsync(new UserInRole
              {
                RoleId = viewerRole.Id,
                UserId = adminId
              }, cancel);
            }
          }
        }
      }
    }
  }
}
