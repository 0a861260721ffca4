/*
 * Models a story description zone: rich text content plus alignment, background colour and border,
 * all keyed by the zone's FormattingId, and lazily resolved links to its flipboard and story
 * point. The flipboard is found by id through the naming container. The story point is then looked
 * up among that flipboard's StoryPoints, so StoryPoint depends on Flipboard resolving first. Save
 * writes the content back to every zone, and GetStyleFormatProviders exposes the three formatting
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
   public sealed class StoryDescriptionItem : ZoneItem
   {
      internal override string IdPrefix { get; } = "story-description_";
      internal override ZoneItemType ZoneType { get; } = ZoneItemType.StoryDescription;

      public FormattedTextBlock Content { get; }
      public TextAlignment Alignment { get; }
      public Color? Background
      {
         get => _background.Value;
         set => _background.Value = value;
      }
      public Border Border { get; }

      public FlipboardItem Flipboard { get => _flipboard?.Value; }
      public StoryPoint StoryPoint { get => _storyPoint?.Value; }

      private readonly StyleFormatColorOption _background;
      private readonly Lazy<FlipboardItem> _flipboard;
      private readonly Lazy<StoryPoint> _storyPoint;

      /// <summary>
      /// Text from every zone is merged into one content block, and the style resolver receives
      /// this item itself.
      /// </summary>
      internal StoryDescriptionItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet)
         : base(namingContainer, parent, ffsXmlSet)
      {
         var allFormattedText = ffsXmlSet.SelectMany(x => x.FormattedText);
         Content = new FormattedTextBlock(allFormattedText, new StoryDescriptionStyleResolver(this), namingContainer.Sheet);
         Alignment = new TextAlignment(StyleRuleElement.StoryDescription, FormattingId);
         // Background reads and writes this option's Value, which is a nullable Color.
         _background = new StyleFormatColorOption(StyleRuleElement.StoryDescription, FormattingId, StyleRuleFormatAttr.BackgroundColor);
         Border = new Border(StyleRuleElement.StoryDescription, FormattingId);

         // The lazy stays null when no zone names a flipboard, so reading Flipboard then returns
         // null.
         if (ffsXmlSet.Any(x => x.FlipboardZoneId.NonEmptyAttributeValues().Any()))
         {
            // Scans zones in order and returns the first id that resolves to a FlipboardItem in
            // the naming container, skipping ids that resolve to other item types; it returns null
            // when none match. Lazy caches the first result, so later XML changes are not picked
            // up.
            _flipboard = new Lazy<FlipboardItem>(() =>
            {
               foreach (var xml in ZoneFfsXmlSet)
               {
                  foreach (var flipboardId in xml.FlipboardZoneId.NonEmptyAttributeValues())
                  {
                     if (flipboardId != null)
                     {
                        if (namingContainer.FindById(flipboardId.Value) is FlipboardItem result)
                        {
                           return result;
                        }
                     }
                  }
               }

               return null;
            });
         }

         // _storyPoint stays null, and StoryPoint then returns null, when no zone carries a
         // non-empty story point id.
         if (ffsXmlSet.Any(x => x.StoryPointId.NonEmptyAttributeValues().Any()))
         {
            _storyPoint = new Lazy<StoryPoint>(() =>
            {
               foreach (var xml in ZoneFfsXmlSet)
               {
                  foreach (var storyPointId in xml.StoryPointId.NonEmptyAttributeValues())
                  {
                     // Searches only the resolved flipboard's story points and takes the first
                     // whose Id equals the stored id.
                     var result = Flipboard.StoryPoints.FirstOrDefault(x => x.Id == storyPointId);
                     if (result != null)
                     {
                        return result;
                     }
                  }
               }

               return null;
            });
         }
      }

      /// <summary>
      /// Every zone receives the same single saved content element, or null FormattedText when the
      /// content is empty, so empty text is not written.
      /// </summary>
      internal override void Save()
      {
         base.Save();
         foreach (var xml in ZoneFfsXmlSet)
         {
            if (Content.IsEmpty)
            {
               xml.FormattedText = null;
            }
            else
            {
               xml.FormattedText = new[] { Content.Save() };
            }
         }
      }

      /// <summary>
      /// Yields alignment, background and border, in that order, for the base class to apply.
      /// </summary>
      internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
      {
         yield return Alignment;
         yield return _background;
         yield return Border;
      }
   }
}
