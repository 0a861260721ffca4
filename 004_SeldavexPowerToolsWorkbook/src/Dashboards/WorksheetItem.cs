/*
 * Represents a dashboard zone that shows a worksheet and exposes its map pan/zoom setting and
 * zoom-control toolbar visibility. Both settings are stored on viewpoints of the containing
 * sheet's window. The constructor captures the window's XML set when the sheet has a window.
 * GetViewpoints selects, across those window elements, each viewpoint whose Name contains the
 * zone's name. AllowMapPanZoom and ZoomControls read from the first matched viewpoint holding a
 * value and write to every matched viewpoint. Both getters and setters throw when no window was
 * captured.
 */
using System;
using System.Linq;

using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

using IE = System.Collections.Generic.IEnumerable<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType>;
using IVDVP = System.Collections.Generic.IEnumerable<Seldavex.PowerTools.Workbook.Physical.VisualDocViewpoint>;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
   public class WorksheetItem : ZoneItem
   {
      internal override ZoneItemType ZoneType { get; } = ZoneItemType.Worksheet;

      /// <summary>
      /// Stays null when the sheet had no window at construction; GetViewpoints then throws.
      /// </summary>
      private IE _windowFfsXmlSet;

      internal WorksheetItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, System.Collections.Generic.IEnumerable<DashboardZone> ffsXmlSet)
         : base(namingContainer, parent, ffsXmlSet)
      {
         Sheet sheet = namingContainer.Sheet;
         if (sheet.Window != null)
         {
            // The window is cast to IFfsXmlWrapper to reach its XML set.
            _windowFfsXmlSet = ((IFfsXmlWrapper<Physical.Workbook.WindowsLocalType.WindowLocalType>)sheet.Window).FfsXmlSet;
         }
      }

      internal override System.Collections.Generic.IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
      {
         yield break;
      }

      /// <summary>
      /// First non-empty Name across the zones, or null.
      /// </summary>
      private string Name
      {
         get
         {
            foreach (var xml in ZoneFfsXmlSet)
            {
               string name = xml.Name.DefaultNonEmptyValue();
               if (name != null)
                  return name;
            }

            return null;
         }
      }

      /// <summary>
      /// Throws when no window XML was captured. Otherwise it returns a deferred LINQ query, re-run
      /// on each enumeration, so it reflects the viewpoints present at that moment.
      /// </summary>
      private IVDVP GetViewpoints()
      {
         string name = Name;
         if (_windowFfsXmlSet == null)
         {
            throw new Exception($"A 9.2+ workbook was found with a worksheet that has a name, '{name}' " +
                  $"not relating to a viewpoint when accessing {nameof(AllowMapPanZoom)}.");
         }

         var viewpoints = _windowFfsXmlSet.SelectMany(xw => xw.GetAllViewpoints().Where(vp => vp.Name.ContainsValue(name)));
         if (viewpoints == null)
         {
            throw new Exception($"A 9.2+ workbook was found with a worksheet that has a name, '{name}' " +
                  $"not relating to a viewpoint when accessing {nameof(AllowMapPanZoom)}.");
         }

         return viewpoints;
      }

      /// <summary>
      /// The stored MapNavigation value is the inverse of this property. The getter takes the first
      /// viewpoint with any non-empty MapNavigation value and negates that value; with no stored
      /// value it returns true. Example: stored true gives false.
      /// </summary>
      public bool AllowMapPanZoom
      {
         get
         {
            var viewpoints = GetViewpoints();
            if (viewpoints != null)
            {
               foreach (var viewpoint in viewpoints)
               {
                  var values = viewpoint.MapNavigation.SelectMany(x => x.Value.NonEmptyAttributeValues());
                  if (values.Any())
                  {
                     return !values.First();
                  }
               }
            }
            return true;
         }
         set
         {
            var viewpoints = GetViewpoints();
            foreach (var viewpoint in viewpoints)
            {
               // A MapNavigation element is created when missing, so every matched viewpoint gets
               // a value; setting false then stores true.
               if (viewpoint.MapNavigation.IsNullOrEmpty())
               {
                  viewpoint.MapNavigation = new[] { new VisualDocViewpoint.MapNavigationLocalType() };
               }
               foreach (var item in viewpoint.MapNavigation)
               {
                  item.Value.SetAllOrCreateSingle(!value);
               }
            }
         }
      }

      /// <summary>
      /// The getter skips viewpoints without FloatingToolbarVisibility and casts the first
      /// non-empty stored byte to the enum; with nothing stored it returns Automatic.
      /// </summary>
      public FloatingToolbarVisibility ZoomControls
      {
         get
         {
            var viewpoints = GetViewpoints();
            if (viewpoints != null)
            {
               foreach (var viewpoint in viewpoints)
               {
                  if (viewpoint.FloatingToolbarVisibility.IsNullOrEmpty())
                     continue;
                  var values = viewpoint.FloatingToolbarVisibility.SelectMany(x => x.Value.NonEmptyAttributeValues());
                  if (values.Any())
                  {
                     return (FloatingToolbarVisibility)values.First();
                  }
               }
            }
            return FloatingToolbarVisibility.Automatic;
         }
         set
         {
            var viewpoints = GetViewpoints();
            // Automatic is stored by removing the element from every viewpoint, which matches the
            // getter's default.
            if (value == FloatingToolbarVisibility.Automatic)
            {
               foreach (var viewpoint in viewpoints)
               {
                  viewpoint.FloatingToolbarVisibility = null;
               }
            }
            else
            {
               // Any other value creates the element when missing and stores the enum as a byte in
               // every item.
               foreach (var viewpoint in viewpoints)
               {
                  if (viewpoint.FloatingToolbarVisibility.IsNullOrEmpty())
                  {
                     viewpoint.FloatingToolbarVisibility = new[] { new VisualDocViewpoint.FloatingToolbarVisibilityLocalType() };
                  }
                  foreach (var item in viewpoint.FloatingToolbarVisibility)
                  {
                     item.Value.SetAllOrCreateSingle((byte)value);
                  }
               }
            }
         }
      }

   }
}
