/*
 * Ranks one install against a set of preferred product versions. The score starts as the install's
 * version decimal. On an exact version match it is lifted into a band by product: 100000 plus that
 * decimal for Desktop, 10000 for Reader and 8000 for Public. An install newer than every preferred
 * version keeps the plain decimal. Any other install gets -1, which callers filter out.
 */
using System.Linq;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools
{
    internal sealed class ScoredSeldavexInstall
    {
        public readonly SeldavexInstall Install;
        public readonly decimal Score;

        public ScoredSeldavexInstall(SeldavexInstall install, TableauProductVersion[] preferredProductVersions)
        {
            Install = Guard.AgainstNull(install, nameof(install));
            Score = ScoreInstall(install, preferredProductVersions);
        }

        private static decimal ScoreInstall(SeldavexInstall install, TableauProductVersion[] preferredProductVersions)
        {
            decimal score = SeldavexProductVersionHelper.GetProductVersionDecimal(install.Version);

            if (preferredProductVersions.Any(v => v == install.Version))
            {
                if (install.Product == SeldavexProduct.Public)
                {
                    return 8000.0m + score;
                }

                if (install.Product == SeldavexProduct.Reader)
                {
                    return 10000.0m + score;
                }

                return 100000.0m + score;
            }

            // All is true for an empty array, so with no preferred versions every install keeps
            // its plain version score.
            if (preferredProductVersions.All(v => v < install.Version))
            {
                return score;
            }

            return -1;
        }

        public override string ToString()
        {
            return $"{Install} (score: {Score})";
        }
    }
}
