/*
 * Models a dashboard text block zone: rich text merged from all zones, plus alignment, background
 * colour and border under the DashText style element, keyed by the zone's FormattingId. Save
 * writes the content back to every zone, and GetStyleFormatProviders exposes the three formatting
 * objects.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
   public class TextBlockItem : ZoneItem
   {
      internal override string IdPrefix { get; } = "dash-text_";

      public FormattedTextBlock Content { get; }
      public TextAlignment Alignment { get; }
      public Color? Background
      {
         get => _background.Value;
         set => _background.Value = value;
      }
      public Border Border { get; }

      internal override ZoneItemType ZoneType { get; } = ZoneItemType.TextBlock;

      private readonly StyleFormatColorOption _background;

      internal TextBlockItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<Physical.DashboardZone> ffsXmlSet)
         : base(namingContainer, parent, ffsXmlSet)
      {
         var allTexts = ffsXmlSet.SelectMany(x => x.FormattedText);
         // The style resolver receives this item itself.
         Content = new FormattedTextBlock(allTexts, new DashboardTextBlockStyleResolver(this), namingContainer.Sheet);
         Alignment = new TextAlignment(StyleRuleElement.DashText, FormattingId);
         _background = new StyleFormatColorOption(StyleRuleElement.DashText, FormattingId, StyleRuleFormatAttr.BackgroundColor);
         Border = new Border(StyleRuleElement.DashText, FormattingId);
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

      internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
      {
         yield return Alignment;
         yield return _background;
         yield return Border;
      }
   }
}
