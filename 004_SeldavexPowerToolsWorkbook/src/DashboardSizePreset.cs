/*
 * Dashboard size presets, each except None and Automatic carrying a display name and a number pair
 * through DashboardSizePresetSize. The display text repeats the same two numbers, so a change to
 * one must be matched in the other to keep them in step. Portrait and landscape partners hold the
 * same pair in swapped order, for example A3Portrait 1169, 1654 and A3Landscape 1654, 1169.
 * LegalLandscape has no portrait partner here.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public enum DashboardSizePreset
    {
        /// <summary>
        /// None and Automatic carry no size attribute or display name, so code reading
        /// DashboardSizePresetSize finds nothing for them.
        /// </summary>
        None,
        Automatic,
        /// <summary>
        /// Laptop and Desktop are labelled "Automatic" in their display text, yet each carries a
        /// fixed pair, 800, 600 and 1000, 800.
        /// </summary>
        [Display(Name = "Automatic (800 x 600)"), DashboardSizePresetSize(800, 600)]
        Laptop,
        [Display(Name = "Automatic (1000 x 800)"), DashboardSizePresetSize(1000, 800)]
        Desktop,
        [Display(Name = "Story (1016 x 965)"), DashboardSizePresetSize(1016, 965)]
        Story,
        [Display(Name = "Letter Portrait (850 x 1100)"), DashboardSizePresetSize(850, 1100)]
        LetterPortrait,
        [Display(Name = "Letter Landscape (1100 x 850)"), DashboardSizePresetSize(1100, 850)]
        LetterLandscape,
        [Display(Name = "Legal Landscape (1150 x 700)"), DashboardSizePresetSize(1150, 700)]
        LegalLandscape,
        [Display(Name = "A3 Portrait (1169 x 1654)"), DashboardSizePresetSize(1169, 1654)]
        A3Portrait,
        [Display(Name = "A3 Landscape (1654 x 1169)"), DashboardSizePresetSize(1654, 1169)]
        A3Landscape,
        [Display(Name = "A4 Portrait (827 x 1169)"), DashboardSizePresetSize(827, 1169)]
        A4Portrait,
        [Display(Name = "A4 Landscape (1169 x 827)"), DashboardSizePresetSize(1169, 827)]
        A4Landscape,
        [Display(Name = "Small Blog (420 x 420)"), DashboardSizePresetSize(420, 420)]
        SmallBlog,
        [Display(Name = "Small Blog Portrait (420 x 560)"), DashboardSizePresetSize(420, 560)]
        SmallBlogPortrait,
        [Display(Name = "Medium Blog (540 x 540)"), DashboardSizePresetSize(540, 540)]
        MediumBlog,
        [Display(Name = "Medium Blog Portrait (540 x 720)"), DashboardSizePresetSize(540, 720)]
        MediumBlogPortrait,
        [Display(Name = "Large Blog (650 x 650)"), DashboardSizePresetSize(650, 650)]
        LargeBlog,
        [Display(Name = "Large Blog Portrait (650 x 860)"), DashboardSizePresetSize(650, 860)]
        LargeBlogPortrait,
        [Display(Name = "iPad Portrait (764 x 855)"), DashboardSizePresetSize(764, 855)]
        iPadPortrait,
        [Display(Name = "iPad Landscape (1020 x 625)"), DashboardSizePresetSize(1020, 625)]
        iPadLandscape
    }
}
