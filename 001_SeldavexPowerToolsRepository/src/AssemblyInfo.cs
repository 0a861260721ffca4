using System.Runtime.CompilerServices;

// The tests build a repository database from each version's internal model.
[assembly: InternalsVisibleTo("Seldavex.PowerTools.Repository.Tests")]
