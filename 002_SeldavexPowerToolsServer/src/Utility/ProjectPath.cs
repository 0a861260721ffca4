using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Seldavex.PowerTools.Collections.Generic;

namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// "/" delimited encoded string. Example: GrandParent\\/Candy Corn\\/Salt  Water Taffy/Child\\/Dawdler/Grandchild\\/Sweetums/Great Granchild 3/Forage.
    /// When decoded, displays as GrandParent/Candy Corn/Salt  Water Taffy/Child\/Dawdler/Grandchild/Sweetums/Great Granchild 3/Forage.
    /// </summary>
    public class ProjectPath : IEquatable<ProjectPath>, IComparable<ProjectPath>, IComparable, ICloneable
    {
        public const char PATH_SEPARATOR = '/';

        // Contruct a Regex to split this form by only '/' when it is not preceded by an UNCOUNTED '\'.
        private static readonly Regex SPLIT_REGEX = new Regex($@"(?<!($|[^\\])(\\\\)*?\\){PATH_SEPARATOR}", RegexOptions.Compiled | RegexOptions.Singleline);

        // Cached Project guff
        private readonly Lazy<IReadOnlyList<ProjectPath>> _splitProjectPaths;
        private readonly Lazy<IReadOnlyList<string>> _splitProjectNames;

        // Shared empty results for empty paths
        private static readonly IReadOnlyList<string> _emptyProjectNameList = new List<string>().AsReadOnly();
        private static readonly IReadOnlyList<ProjectPath> _emptyProjectPathList = new List<ProjectPath>().AsReadOnly();
        
        public string EncodedPath { get; }
        public string DisplayPath { get; }
        public bool IsEmpty { get; }

        public ProjectPath(string encodedPath)
        {
            // Null, empty and whitespace-only input all become the same empty path, so they
            // compare equal and their hash codes match.
            if (string.IsNullOrWhiteSpace(encodedPath))
            {
                IsEmpty = true;
                encodedPath = string.Empty;
            }

            EncodedPath = encodedPath;
            // DisplayPath is decoded once here, while EncodedPath keeps the escapes that splitting
            // and equality depend on.
            DisplayPath = Unescape(EncodedPath);

            // Cache split values as IReadOnlyList for later
            _splitProjectPaths = new Lazy<IReadOnlyList<ProjectPath>>(() =>
            {
                // Check validity, return empty
                if (IsEmpty)
                {
                    // Empty paths share one read-only list instead of building a new one each
                    // time.
                    return _emptyProjectPathList;
                }

                // Split into project parts; name on end.
                List<ProjectPath> splitPaths = new List<ProjectPath>();
                if (EncodedPath != null)
                {
                    // Only a '/' that is not escaped by a backslash separates parts, and each part
                    // keeps its escapes. Example: "Fun/Games\/And Numbers" gives "Fun" and
                    // "Games\/And Numbers", which display as "Fun" and "Games/And Numbers".
                    var stringParts = SPLIT_REGEX.Split(EncodedPath);
                    // Each part goes through the constructor again, so its DisplayPath is decoded
                    // and its own split is cached lazily.
                    splitPaths.AddRange(stringParts.Select(m => new ProjectPath(m)));
                }

                return splitPaths.AsReadOnly();
            });

            _splitProjectNames = new Lazy<IReadOnlyList<string>>(() =>
            {
                // Check validity, return empty
                if (IsEmpty)
                {
                    return _emptyProjectNameList;
                }

                return SplitProjectPaths().Select(x => x.DisplayPath).AsReadOnlyList();
            });
        }

        /// <summary>
        /// Returns name from the end of the path.
        /// </summary>
        /// <returns></returns>
        public string ProjectName()
        {
            if (IsEmpty)
            {
                return string.Empty;
            }

            // Last() cannot throw here, because a non-empty path always splits into at least one
            // part.
            return SplitProjectNames().Last();
        }

        /// <summary>
        /// Does this path have no parents?
        /// </summary>
        /// <returns>True if there is no parents</returns>
        public bool IsTopLevelProject()
        {
            if (IsEmpty)
            {
                return true;
            }

           // One part means the path contains no unescaped separator.
           return SplitProjectPaths().Count == 1;
        }

        /// <summary>
        /// Gets the parent portion of this encoded path in an `API friendly` format. Escapes the project delimiter with the Seldavex API escape style of '\/' instead.
        /// Note this returns UNCOMBINED paths.
        /// </summary>
        /// <returns>Split parents, escaped as needed. Empty if there's no parents</returns>
        internal string ApiParentPath()
        {
            if (IsEmpty)
            {
                return string.Empty;
            }

            var projectNames = SplitProjectNames();
            // Drops the final name. A top-level path has no parents, so the join below returns an
            // empty string.
            var parPaths = projectNames.Take(projectNames.Count - 1);
            // Only '/' is escaped again here, not '\', so this output can differ from Escape.
            // Example: parents "Fun" and "Games/And" give "Fun/Games\/And".
            return string.Join(PATH_SEPARATOR.ToString(), parPaths.Select(p => p.Replace("/", @"\/", StringComparison.Ordinal)));
        }

        /// <summary>
        /// Project names from this project path
        /// </summary>
        /// <returns>Project names, unescaped</returns>
        public IReadOnlyList<string> SplitProjectNames()
        {
            return _splitProjectNames.Value;
        }

        /// <summary>
        /// Project paths from this project path
        /// </summary>
        /// <returns>Project paths, escaped as needed.</returns>
        public IReadOnlyList<ProjectPath> SplitProjectPaths()
        {
            return _splitProjectPaths.Value;
        }

        #region Adding

        /// <summary>
        /// Creates a new path by adding a parent project to the current path
        /// </summary>
        /// <param name="projectName">Parent project name to add</param>
        /// <returns>A NEW ProjectPath</returns>
        public ProjectPath AddParentName(string projectName)
        {
            // The name is escaped first, so a '/' inside it stays part of one name and does not
            // become a new level.
            return AddParent(Escape(projectName));
        }

        /// <summary>
        /// Creates a new path by adding a parent project to the current path
        /// </summary>
        /// <param name="path">Parent project rpath to add</param>
        /// <returns>A NEW ProjectPath</returns>
        public ProjectPath AddParent(ProjectPath path)
        {
            return Combine(path, this);
        }

        /// <summary>
        /// Creates a new path by adding a parent project to the current path
        /// Caller MUST ensure all the rules are satisfied.
        /// </summary>
        /// <param name="encodedPath">Parent project path to add in encoded format e.g. Fun/Games\\/And Numbers, can be null</param>
        /// <returns>A NEW ProjectPath</returns>
        public ProjectPath AddParent(string encodedPath)
        {
            // Combine drops null or whitespace parts, so a null parent returns a new path equal to
            // this one.
            return Combine(encodedPath, EncodedPath);
        }
        
        /// <summary>
        /// Creates a new path by adding a child project to the current path
        /// </summary>
        /// <param name="projectName">Child project name to add</param>
        /// <returns>A NEW ProjectPath</returns>
        public ProjectPath AddProject(string projectName)
        {
            return AddProject(FromProjectName(projectName));
        }

        /// <summary>
        /// Creates a new path by adding a child project to the current path
        /// </summary>
        /// <param name="path">Child project path to add</param>
        /// <returns>A NEW ProjectPath</returns>
        public ProjectPath AddProject(ProjectPath path)
        {
            return Combine(this, path);
        }

        #endregion

        #region Static (Combine, FromName)

        /// <summary>
        /// Combines multiple paths into a single path.
        /// </summary>
        /// <param name="paths">Enumerable of paths to combine</param>
        /// <returns>Single combined path</returns>
        public static ProjectPath Combine(IEnumerable<ProjectPath> paths)
        {
            // A null sequence counts as empty. Null elements become null strings, which the string
            // overload filters out.
            paths = paths ?? Enumerable.Empty<ProjectPath>();

            // Filter null/whitespace and concatenate;
            return Combine(paths.Select(x => x?.EncodedPath));
        }

        /// <summary>
        /// Combines multiple paths into a single path.
        /// </summary>
        /// <param name="paths">Params list of paths to combine</param>
        /// <returns>Single combined path</returns>
        public static ProjectPath Combine(params ProjectPath[] paths)
        {
            return Combine((IEnumerable<ProjectPath>)paths);
        }

        /// <summary>
        /// Combines multiple project PATHS into a single project path.
        /// NOTE: This EXPECTS windows paths in encoded format!!!  e.g Grandparent\\/Parent/Child.
        /// </summary>
        /// <param name="encodedPaths">Enumerable of encoded project paths to concatenate</param>
        /// <returns>Single combined path</returns>
        public static ProjectPath Combine(IEnumerable<string> encodedPaths)
        {
            encodedPaths = (encodedPaths ?? Enumerable.Empty<string>()).Where(x => !string.IsNullOrWhiteSpace(x));
            // Encoded parts are joined as they are, and separators inside them are kept. If every
            // part is filtered out, the result is an empty path.
            return new ProjectPath(string.Join(PATH_SEPARATOR.ToString(), encodedPaths));
        }

        /// <summary>
        /// Combines multiple encoded project paths into a single path.
        /// NOTE: This EXPECTS windows paths in encoded format!!!  e.g Grandparent\\/Parent/Child.
        /// </summary>
        /// <param name="encodedPaths">Params list of encoded project paths to concatenate</param>
        /// <returns>Single combined path</returns>
        public static ProjectPath Combine(params string[] encodedPaths)
        {
            return Combine((IEnumerable<string>)encodedPaths);
        }

        /// <summary>
        /// Creates a NEW combined path from project NAMES.
        /// </summary>
        /// <param name="names">NON-escaped names e.g. Hens!/Duck</param>
        /// <returns></returns>
        public static ProjectPath CombineNames(IEnumerable<string> names)
        {
            // Blank names are removed before escaping, so they never create empty levels.
            names = (names ?? Enumerable.Empty<string>()).Where(x => !string.IsNullOrWhiteSpace(x));
            return new ProjectPath(string.Join(PATH_SEPARATOR.ToString(), names.Select(Escape)));
        }

        /// <summary>
        /// Creates a NEW combined path from project NAMES.
        /// </summary>
        /// <param name="names">NON-escaped names e.g. child/daughter</param>
        /// <returns>NEW combined path, escaped</returns>
        public static ProjectPath CombineNames(params string[] names)
        {
            return CombineNames((IEnumerable<string>)names);
        }

        /// <summary>
        /// Creates a new project path from an unescaped project name.
        /// </summary>
        /// <param name="projectName">Unescaped/Proper Project name</param>
        public static ProjectPath FromProjectName(string projectName)
        {
            return new ProjectPath(Escape(projectName));
        }

        /// <summary>
        /// Escapes/encodes a project name for the Seldavex Project encoding format.
        /// </summary>
        /// <param name="projectName">NON-escaped project name</param>
        /// <returns>Escaped project name in Seldavex api format</returns>
        public static string Escape(string projectName)
        {
            // Backslashes are doubled before slashes are escaped, so the backslash added for '/'
            // is not doubled again. Example: "a/b\c" becomes "a/b\\c" and then "a\/b\\c".
            return projectName?.Replace(@"\", @"\\", StringComparison.Ordinal).Replace("/", @"\/", StringComparison.Ordinal);
        }

        /// <summary>
        /// Unescapes/decodes a project name for the Seldavex Project encoding format.
        /// </summary>
        /// <param name="encodedName">Escaped project name in Seldavex api format</param>
        /// <returns>Unescaped project name</returns>
        public static string Unescape(string encodedName)
        {
            return encodedName?.Replace(@"\\", @"\", StringComparison.Ordinal).Replace(@"\/", "/", StringComparison.Ordinal);
        }

        #endregion

        #region Equality/Comparison

        public bool Equals(ProjectPath other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality is ordinal and ignores case on the encoded form. GetHashCode and CompareTo
            // use the same rule, so keep all three in step.
            return string.Equals(EncodedPath, other.EncodedPath, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An exact type check means an instance of a derived type is never equal to a
            // ProjectPath through object.Equals.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((ProjectPath)obj);
        }

        public override int GetHashCode()
        {
            return EncodedPath is null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(EncodedPath);
        }

        public int CompareTo(ProjectPath other)
        {
            // A null other sorts before every path. The overloaded == handles null without calling
            // Equals, so this cannot recurse.
            if (other == null)
            {
                return 1;
            }

            return string.Compare(EncodedPath, other.EncodedPath, StringComparison.OrdinalIgnoreCase);
        }

        public int CompareTo(object obj)
        {
            // Any object that is not a ProjectPath is treated as null, so it returns 1 instead of
            // throwing.
            return CompareTo(obj as ProjectPath);
        }

        public ProjectPath Clone()
        {
            // The clone gets its own lazy split caches, which are rebuilt on first use.
            return new ProjectPath(EncodedPath);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public static bool operator ==(ProjectPath a, ProjectPath b)
        {
            if (a is null && b is null)
            {
                return true;
            }

            // Only one is null?
            if ((a is null && b is not null) || (a is not null && b is null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(ProjectPath a, ProjectPath b)
        {
            return !(a == b);
        }

        #endregion

        public override string ToString()
        {
            // This returns the decoded form. Passing it back to the constructor can split names
            // that contain '/', so use EncodedPath to rebuild a path.
            return DisplayPath;
        }
    }
}
