/*
 * Extension methods that read and write the username and domain pairs on linked and owned models.
 * Reads turn a stored pair into a nullable TableauUsername through TryToGetTableauUsername, and
 * writes always set both fields together.
 */
#nullable enable
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public static class TableauUsernameExtensions
    {
        public static TableauUsername? GetLinkedTableauUsername(this ILinkedToTableauUser model)
        {
            // The namespace is spelled out in full because, inside this namespace, the simple name
            // TableauUsernameExtensions resolves to this class, which has no
            // TryToGetTableauUsername.
            return Seldavex.PowerTools.Server.Interfaces.TableauUsernameExtensions.TryToGetTableauUsername(model.TableauUsername, model.TableauUserDomain);
        }

        public static void SetLinkedUsernameAndDomain(this ILinkedToTableauUser model, string username, string domain)
        {
            model.TableauUsername = username;
            model.TableauUserDomain = domain;
        }

        public static TableauUsername? GetOwnerTableauUsername(this IOwnedByTableauUser model)
        {
            return Seldavex.PowerTools.Server.Interfaces.TableauUsernameExtensions.TryToGetTableauUsername(model.OwnerUsername, model.OwnerUserDomain);
        }

        public static void SetOwnerUsernameAndDomain(this IOwnedByTableauUser model, string username, string domain)
        {
            model.OwnerUsername = username;
            model.OwnerUserDomain = domain;
        }

        /// <summary>
        /// Splits the TableauUsername into its Username and Domain and writes them through the
        /// string overload.
        /// </summary>
        public static void SetOwnerUsernameAndDomain(this IOwnedByTableauUser model, TableauUsername tableauUsername)
        {
            SetOwnerUsernameAndDomain(model, tableauUsername.Username, tableauUsername.Domain);
        }
    }
}
