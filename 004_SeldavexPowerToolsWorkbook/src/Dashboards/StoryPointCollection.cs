/*
 * Read-only, indexable view of the story points built from a set of flipboard XML elements and
 * their storyboard; every member delegates to a StoryPointXmlWrapperCollection created once in the
 * constructor.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
   public sealed class StoryPointCollection : IEnumerable<StoryPoint>
   {
      private readonly StoryPointXmlWrapperCollection _collection;

      internal StoryPointCollection(IEnumerable<DashboardZone.FlipboardLocalType> flipboardsXml, Storyboard storyboard)
      {
         _collection = new StoryPointXmlWrapperCollection(flipboardsXml, storyboard);
      }

      /// <summary>
      /// A null item throws through Guard rather than returning false.
      /// </summary>
      public bool Contains(StoryPoint item)
      {
         Guard.AgainstNull(item, nameof(item));
         return _collection.Contains(item);
      }

      public StoryPoint this[int index] => _collection[index];

      public int Count => _collection.Count;

      public IEnumerator<StoryPoint> GetEnumerator()
      {
         return _collection.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return _collection.GetEnumerator();
      }
   }
}
