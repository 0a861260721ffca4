/*
 * Lists the kinds of dashboard zone. Each kind is tagged with the text used for it in the workbook
 * file, and multi-word members also get a Display name that the EnumDisplayNameTypeConverter can
 * show. No member has an explicit number, so BasicLayoutContainer is zero and the default.
 */
using System.ComponentModel;
using Seldavex.PowerTools.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.V2
{
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum DashboardZoneType
    {
        [Display(Name = "Basic Layout Container")]
        [SeldavexValue("layout-basic")]
        BasicLayoutContainer,

        [SeldavexValue("empty")]
        Blank,

        [SeldavexValue("filter")]
        Filter,

        [Display(Name = "Flow Layout Container")]
        [SeldavexValue("layout-flow")]
        FlowLayoutContainer,

        [SeldavexValue("highlighter")]
        Highlighter,

        [SeldavexValue("bitmap")]
        Image,

        [Display(Name = "Color Legend")]
        [SeldavexValue("color")]
        ColorLegend,

        [Display(Name = "Shape Legend")]
        [SeldavexValue("shape")]
        ShapeLegend,

        [Display(Name = "Size Legend")]
        [SeldavexValue("size")]
        SizeLegend,

        [Display(Name = "Parameter Control")]
        [SeldavexValue("paramctrl")]
        ParameterControl,

        [SeldavexValue("text")]
        Text,

        [Display(Name = "Dashboard Title")]
        [SeldavexValue("title")]
        DashboardTitle,

        [Display(Name = "Web Page")]
        [SeldavexValue("web")]
        WebPage,

        /// <summary>
        /// Worksheet is the only member whose SeldavexValue is null instead of a string.
        /// </summary>
        [SeldavexValue(null)]
        Worksheet
    }
}
