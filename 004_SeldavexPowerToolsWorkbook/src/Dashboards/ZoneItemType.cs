/*
 * Kinds of dashboard zone item, each paired with the type string it is stored under.
 */
using Seldavex.PowerTools.Workbook.Dashboards;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    internal enum ZoneItemType
    {
        [SeldavexValue("color")]
        Color,
        [SeldavexValue("currpage")]
        CurrentPage,
        [SeldavexValue("empty")]
        Empty,
        [SeldavexValue("filter")]
        Filter,
        [SeldavexValue("flipboard")]
        Flipboard,
        [SeldavexValue("flipboard-nav")]
        FlipboardNav,
        /// <summary>
        /// Image is stored as bitmap, so its stored word differs from its member name.
        /// </summary>
        [SeldavexValue("bitmap")]
        Image,
        [SeldavexValue("layout-basic")]
        LayoutBasic,
        [SeldavexValue("layout-flow")]
        LayoutFlow,
        [SeldavexValue("layout-group")]
        LayoutGroup,
        [SeldavexValue("paramctrl")]
        ParameterControl,
        [SeldavexValue("shape")]
        Shape,
        [SeldavexValue("size")]
        Size,
        /// <summary>
        /// StoryDescription and TextBlock both map to text, so the string alone cannot tell which
        /// member was meant.
        /// </summary>
        [SeldavexValue("text")]
        StoryDescription,
        [SeldavexValue("text")]
        TextBlock,
        [SeldavexValue("title")]
        Title,
        [SeldavexValue("web")]
        WebPage,
        /// <summary>
        /// Worksheet has no attribute, so it carries no stored type string of its own.
        /// </summary>
        Worksheet,
        [SeldavexValue("highlighter")]
        Highlighter,
        [SeldavexValue("add-in")]
        AddIn,
        [SeldavexValue("button-object")]
        ButtonObject
    }
}
