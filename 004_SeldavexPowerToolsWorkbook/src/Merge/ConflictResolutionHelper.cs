/*
 * Extension methods that give a ConflictResolution value its description or display name by
 * passing it to EnumHelper.
 */
namespace Seldavex.PowerTools.Workbook.Merge
{
    public static class ConflictResolutionHelper
    {

        #region Methods

        public static string GetDescription(this ConflictResolution resolution)
        {
            return EnumHelper.GetDescription(resolution);
        }
        public static string GetDisplayName(this ConflictResolution resolution)
        {
            return EnumHelper.GetDisplayName(resolution);
        }

        #endregion

    }
}
