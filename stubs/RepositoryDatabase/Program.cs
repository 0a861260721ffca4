// Stands in for the monitored server's own PostgreSQL repository database, which 001 reads: makes one on the local PostgreSQL.
//   dotnet run --project stubs/RepositoryDatabase -- 2023.1
// creates the database repository_2023_1 (replacing one of that name) with that version's schema and a few rows.
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Stubs.Repository;

public static class Program
{
    public static int Main(string[] args)
    {
        var version = SeldavexProductVersionHelper.FromProductVersion(args.FirstOrDefault());
        var versionNamespace = "Tableau_" + version.GetProductVersionString()?.Replace('.', '_');
        if (typeof(ITableauRepository).Assembly.GetType($"Seldavex.PowerTools.Repository.{versionNamespace}.TableauDbContext") == null)
        {
            Console.Error.WriteLine("Name a version 001 has a model of, e.g. 2023.1 (2021.1 to 2023.3).");
            return 1;
        }

        var name = "repository_" + version.GetProductVersionString().Replace('.', '_');
        RepositoryDatabase.Drop(name);
        new RepositoryDatabase(version, versionNamespace, name).Manager.Dispose();
        Console.WriteLine($"Created {name} on {RepositoryDatabase.Server}:5432 (user postgres, password {RepositoryDatabase.Password}): the {version.GetProductVersionString()} schema with a few rows.");
        return 0;
    }
}
