/*
 * Wraps one story point of a storyboard's flipboard: its numeric Id, its Caption, the captured
 * sheet and the story description items that point at it. Assigning FfsXmlSet copies the XML into
 * an array, reads Id from the first element and recreates the sheet lookup, so these stay tied to
 * the current XML. Descriptions scans the storyboard's items once, on first access, for
 * StoryDescriptionItem objects whose StoryPoint is this very instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
   public sealed class StoryPoint : IFfsXmlWrapper<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType>
   {
      public int Id { get; private set; }
      /// <summary>
      /// Get returns the first non-empty caption across the XML elements, or null; set writes the
      /// value into every element.
      /// </summary>
      public string Caption
      {
         get
         {
            foreach (var xml in FfsXmlSet)
            {
               string caption = xml.Caption.DefaultNonEmptyValue();
               if (caption != null)
                  return caption;
            }

            return null;
         }
         set
         {
            foreach (var xml in FfsXmlSet)
            {
               xml.Caption.SetAllOrCreateSingle(value);
            }
         }
      }
      public ISheet Sheet { get => _sheet.Value; }
      public IList<StoryDescriptionItem> Descriptions { get => _descriptions.Value; }

      private readonly Storyboard _storyboard;
      private IEnumerable<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType> _ffsXmlSet;
      private Lazy<ISheet> _sheet;
      private readonly Lazy<ReadOnlyCollection<StoryDescriptionItem>> _descriptions;

      internal StoryPoint(IEnumerable<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType> ffsXmlSet, Storyboard storyboard)
      {
         _storyboard = Guard.AgainstNull(storyboard, nameof(storyboard));
         FfsXmlSet = ffsXmlSet;
         // Uses reference equality with this, so an item matches only when its own lazy lookup
         // resolved to this same StoryPoint object. The list is built once, cached and read-only.
         _descriptions = new Lazy<ReadOnlyCollection<StoryDescriptionItem>>(() => new ReadOnlyCollection<StoryDescriptionItem>(
            _storyboard.Items.OfType<StoryDescriptionItem>().Where(x => x.StoryPoint == this).ToList()));
      }

      private IEnumerable<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType> FfsXmlSet
      {
         get => _ffsXmlSet;
         set
         {
            // Null or empty input is rejected before anything is replaced.
            Guard.AgainstNullOrEmpty(value, nameof(value));
            _ffsXmlSet = value.ToArray();
            // Id comes only from the first element; later elements' ids are ignored.
            Id = _ffsXmlSet.First().Id.DefaultNonEmptyValue();
            // A fresh lazy per assignment makes a replaced XML set get searched again; the result
            // is the first captured sheet name, across elements in order, that the workbook finds,
            // or null.
            _sheet = new Lazy<ISheet>(() =>
            {
               foreach (var xml in FfsXmlSet)
               {
                  foreach (var sheetName in xml.CapturedSheet.NonEmptyAttributeValues())
                  {
                     var result = _storyboard.Workbook.FindSheet(sheetName);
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
      /// Routes the interface property through the private one, so the same guard and recomputation
      /// apply.
      /// </summary>
      IEnumerable<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType> IFfsXmlWrapper<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType>.FfsXmlSet
      {
         get => FfsXmlSet;
         set => FfsXmlSet = value;
      }
   }
}
