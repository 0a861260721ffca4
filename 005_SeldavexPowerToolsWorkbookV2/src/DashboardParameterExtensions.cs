using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Groups extension methods for <see cref="IDashboardParameter"/>.
    /// </summary>
    public static class DashboardParameterExtensions
    {
        /// <summary>
        /// Gets the caption of the parameter the parameter control relates to.
        /// </summary>
        /// <returns>
        /// <para>
        /// The <see cref="IParameter.Caption"/> when a parameter match can be found based on <see cref="IDashboardParameter.ParameterName"/>
        /// or otherwise the <see cref="IDashboardParameter.ParameterName"/> as-is when no matching parameter can be found.
        /// </para>
        /// </returns>
        public static string ParameterCaption(this IDashboardParameter parameterControl)
        {
            Guard.AgainstNull(parameterControl, "parameterControl");

            var parameter = parameterControl.GetParameter();
            // Unlike the other controls, a found parameter's Caption is returned even when null;
            // only a missing parameter falls back to a caption derived from ParameterName through
            // Column.ConvertNameToCaption.
            return parameter != null ? parameter.Caption : Physical.Column.ConvertNameToCaption(parameterControl.ParameterName);
        }
    }
}
