using System.ComponentModel;
using Seldavex.PowerTools.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Display names come from the Display attribute where one is given, and from the member name
    /// otherwise.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum DashboardZoneType
    {
        [Display(Name = "Basic Layout Container")]
        [TableauValue("layout-basic")]
        BasicLayoutContainer,

        [TableauValue("empty")]
        Blank,

        [TableauValue("filter")]
        Filter,

        [Display(Name = "Flow Layout Container")]
        [TableauValue("layout-flow")]
        FlowLayoutContainer,

        [TableauValue("highlighter")]
        Highlighter,

        [TableauValue("bitmap")]
        Image,

        [Display(Name = "Color Legend")]
        [TableauValue("color")]
        ColorLegend,

        [Display(Name = "Shape Legend")]
        [TableauValue("shape")]
        ShapeLegend,

        [Display(Name = "Size Legend")]
        [TableauValue("size")]
        SizeLegend,

        [Display(Name = "Parameter Control")]
        [TableauValue("paramctrl")]
        ParameterControl,

        [TableauValue("text")]
        Text,

        [Display(Name = "Dashboard Title")]
        [TableauValue("title")]
        DashboardTitle,

        [Display(Name = "Web Page")]
        [TableauValue("web")]
        WebPage,

        /// <summary>
        /// Worksheet zones carry no type string; a zone without a type attribute maps here.
        /// </summary>
        [TableauValue(null)]
        Worksheet
    }
}
