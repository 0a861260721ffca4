using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Represents the storyboards in a workbook.
    /// </summary>
    internal class StoryboardCollection : IStoryboardCollection
    {
        /// <summary>
        /// Views the workbook's sheets filtered to storyboards; it holds no list of its own.
        /// </summary>
        private readonly ISheetCollection _sheets;

        /// <summary>
        /// Initializes a new instance of <see cref="Tableau.PowerTools.Workbook.V2.StoryboardCollection" />.
        /// </summary>
        public StoryboardCollection(ISheetCollection sheets)
        {
            _sheets = sheets;
        }

        /// <summary>
        /// Gets the storyboard by its name.
        /// </summary>
        public IStoryboard ByName(string name)
        {
            // A name that belongs to a sheet of another type yields null, same as an unknown name.
            return _sheets.ByName(name) as IStoryboard;
        }

        public IStoryboard this[string name]
        {
            get
            {
                return ByName(name);
            }
        }

        /// <summary>
        /// Gets the enumerator for use by <see cref="IEnumerator"/> and <see cref="IEnumerable"/>.
        /// </summary>
        public IEnumerator<IStoryboard> GetEnumerator()
        {
            return _sheets.OfType<IStoryboard>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
