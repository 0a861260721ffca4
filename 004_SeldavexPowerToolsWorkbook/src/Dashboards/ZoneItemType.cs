using Seldavex.PowerTools.Workbook.Dashboards;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// Tokens for dashboard zone types in the file.
    /// </summary>
    internal enum ZoneItemType
    {
        [TableauValue("color")]
        Color,
        [TableauValue("currpage")]
        CurrentPage,
        [TableauValue("empty")]
        Empty,
        [TableauValue("filter")]
        Filter,
        [TableauValue("flipboard")]
        Flipboard,
        [TableauValue("flipboard-nav")]
        FlipboardNav,
        [TableauValue("bitmap")]
        Image,
        [TableauValue("layout-basic")]
        LayoutBasic,
        [TableauValue("layout-flow")]
        LayoutFlow,
        [TableauValue("layout-group")]
        LayoutGroup,
        [TableauValue("paramctrl")]
        ParameterControl,
        [TableauValue("shape")]
        Shape,
        [TableauValue("size")]
        Size,
        /// <summary>
        /// StoryDescription and TextBlock share the token "text", so reading "text" cannot tell
        /// them apart by token alone.
        /// </summary>
        [TableauValue("text")]
        StoryDescription,
        [TableauValue("text")]
        TextBlock,
        [TableauValue("title")]
        Title,
        [TableauValue("web")]
        WebPage,
        /// <summary>
        /// Worksheet has no TableauValue, so it has no token of its own here.
        /// </summary>
        Worksheet,
        [TableauValue("highlighter")]
        Highlighter,
        [TableauValue("add-in")]
        AddIn,
        [TableauValue("button-object")]
        ButtonObject
    }
}
