/*
 * Wraps dashboard zones that show a parameter control. The constructor reads three things from the
 * zone XML: the title text, the referenced parameter name and the matching workbook Parameter.
 * Save writes the title back. ShowTitle hides the title by keeping a present-but-empty title and
 * setting CustomTitle on every zone, and shows it again by undoing both. ChangeParameter replaces
 * the referenced parameter only after the workbook has found it, so ParameterId and Parameter
 * change together.
 */
using System;
using System.Linq;

using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
   public class ParameterControl : ZoneItem
   {
      public FormattedTextBlock Title { get; }

      public ColumnReferenceString ParameterId { get; private set; }

      public Parameter Parameter { get; private set; }

      internal override ZoneItemType ZoneType { get; } = ZoneItemType.ParameterControl;

      /// <summary>
      /// Throws ArgumentException unless the naming container's sheet is a Dashboard, because the
      /// title style resolver needs that dashboard. Formatted text from all zones is merged into
      /// one title block, but the parameter reference comes only from the first zone's Param, so an
      /// empty ffsXmlSet makes First throw.
      /// </summary>
      internal ParameterControl(ZoneItemNamingContainer namingContainer, ZoneItem parent, System.Collections.Generic.IEnumerable<DashboardZone> ffsXmlSet)
         : base(namingContainer, parent, ffsXmlSet)
      {
         Dashboard dashboard = namingContainer.Sheet as Dashboard;
         if (dashboard == null)
         {
            throw new System.ArgumentException("must be on a dashboard", nameof(namingContainer));
         }

         var formattedTexts = ffsXmlSet.SelectMany(xz => xz.FormattedText);
         Title = new FormattedTextBlock(formattedTexts, new DashboardParameterTitleStyleResolver(dashboard), namingContainer.Sheet);
         ParameterId = new ColumnReferenceString(ffsXmlSet.First().Param.DefaultNonEmptyValue());
         // Parameter can be null here when no workbook parameter has that column name;
         // construction does not reject it.
         Parameter = namingContainer.Sheet.Workbook.Parameters.FindByName(ParameterId.ColumnName);
      }

      /// <summary>
      /// The title counts as hidden only when it has a value and that value is empty; a title with
      /// no value counts as shown. Example: after ShowTitle = false, HasValue is true and IsEmpty
      /// is true, so the getter returns false.
      /// </summary>
      public bool ShowTitle
      {
         get { return !(Title.HasValue && Title.IsEmpty); }
         set
         {
            if (!value)
            {
               Title.HasValue = true;
               Title.Clear();
               foreach (var xz in ZoneFfsXmlSet)
               {
                  xz.CustomTitle.SetAllOrCreateSingle(true);
               }
            }
            else if (Title.HasValue && Title.IsEmpty)
            {
               Title.HasValue = false;
               foreach (var xz in ZoneFfsXmlSet)
               {
                  xz.CustomTitle = null;
               }
            }
         }
      }

      /// <summary>
      /// Every zone receives the same single saved title, or null FormattedText when the title has
      /// no value, so a hidden (present but empty) title is still written.
      /// </summary>
      internal override void Save()
      {
         base.Save();
         foreach (var xz in ZoneFfsXmlSet)
         {
            if (!Title.HasValue)
            {
               xz.FormattedText = null;
            }
            else
            {
               xz.FormattedText = new[] { Title.Save() };
            }
         }
      }

      internal override System.Collections.Generic.IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
      {
         yield break;
      }

      /// <summary>
      /// Null or empty names and names the workbook cannot find both throw before any field
      /// changes; the new ParameterId is taken from the found parameter, not built from the name.
      /// </summary>
      internal void ChangeParameter(string newParameterName)
      {
         if (string.IsNullOrEmpty(newParameterName))
         {
            throw new ArgumentException("must not be null or empty", nameof(newParameterName));
         }

         Parameter parameter = ParentSheet.Workbook.Parameters.FindByName(newParameterName);
         if (parameter == null)
         {
            throw new ArgumentException("parameter not found: " + newParameterName, nameof(newParameterName));
         }

         ParameterId = parameter.Id;
         Parameter = parameter;
      }
   }
}
