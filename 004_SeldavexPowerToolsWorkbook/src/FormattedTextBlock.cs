/*
 * Keeps a block of styled text as an ordered list of FormattedTextSegment objects. The segments
 * are built from the runs of the first physical FormattedText passed in, and Save writes them back
 * as a new FormattedText holding cloned runs. String-style operations (IndexOf, LastIndexOf,
 * Insert, Remove, Replace) work on the concatenation of all segment contents and then map
 * block-wide positions back to a segment and an offset inside it. The block subscribes to each
 * segment's PropertyChanged and raises its own Changed event for segment edits and for adds,
 * removals and clears. HasValue records whether the block holds a value; adding a segment sets it,
 * and setting it to false empties the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Blocks of text can be embedded within elements such as single values,
    /// measure name or measure value titles. This text may have local style, and
    /// may also contain references to other values such as the workbook name.
    /// </summary>
    /// <remarks>You always have to have at least're one Segment. That's how Tableau works</remarks>
    public class FormattedTextBlock : ICollection<FormattedTextSegment>, IDataSourceDependencies, IParameterDependencies
    {
        /// <summary>
        /// The physical groups passed in, or a one-element array holding a new FormattedText when
        /// none or an empty group was given; only its first element supplies segments.
        /// </summary>
        private readonly IEnumerable<Physical.FormattedText> _ffsXmlGroup;
        private readonly IFormattedTextStyleResolver _liveStyleResolver;
        private readonly Sheet _sheet;
        private bool _hasValue;




        /// <summary>
        /// The shorter constructors delegate to the full one; those without a resolver argument use
        /// SelfishFormattedTextStyleResolver.Instance and a null sheet.
        /// </summary>
        internal FormattedTextBlock() :
            this(ffsXmlGroup: null, liveStyleResolver: SelfishFormattedTextStyleResolver.Instance, sheet: null, forceHasValue: false )
        {}
        internal FormattedTextBlock(IFormattedTextStyleResolver liveStyleResolver, Sheet sheet) :
            this(ffsXmlGroup: null, liveStyleResolver: liveStyleResolver, sheet: sheet, forceHasValue: false)
        {}
        internal FormattedTextBlock(IEnumerable<Physical.FormattedText> ffsXmlGroup) :
            this(ffsXmlGroup, SelfishFormattedTextStyleResolver.Instance, sheet: null, forceHasValue: false)
        {}
        /// <summary>
        /// forceHasValue marks the block as having a value even when no physical text is given; the
        /// resolver is required, while sheet may be null.
        /// </summary>
        internal FormattedTextBlock(IEnumerable<Physical.FormattedText> ffsXmlGroup, IFormattedTextStyleResolver liveStyleResolver, Sheet sheet, bool forceHasValue = false)
        {
            _liveStyleResolver = Guard.AgainstNull(liveStyleResolver, nameof(liveStyleResolver));
            _sheet = sheet;
            // HasValue is decided from the caller's input before an empty input is replaced by a
            // placeholder, so the placeholder alone does not count; segments added below still set
            // it through Add.
            if (!ffsXmlGroup.IsNullOrEmpty() || forceHasValue)
            {
                HasValue = true;
            }

            if (ffsXmlGroup.IsNullOrEmpty())
            {
                ffsXmlGroup = new[] { new Physical.FormattedText() };
            }

            _ffsXmlGroup = ffsXmlGroup;
            // Each run of the first element becomes one segment; the handler is attached before
            // Add so later edits to the segment raise Changed.
            foreach (var xrun in FilterRunsForDisplay(_ffsXmlGroup.First()))
            {
                var segment = new FormattedTextSegment(this, xrun, liveStyleResolver);
                segment.PropertyChanged += OnSegmentPropertyChanged;
                this.Add(segment);
            }
        }

        /// <summary>
        /// Returns the runs unchanged, so every run becomes a segment.
        /// </summary>
        private static IEnumerable<Physical.FormattedText.RunLocalType> FilterRunsForDisplay(Physical.FormattedText text)
        {
            return text.Run;
        }

        /// <summary>
        /// Raised on any segment property change, on each Add, on a successful Remove and on Clear
        /// of a non-empty list.
        /// </summary>
        public event EventHandler Changed;

        private void OnSegmentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaiseChangedEvent();
        }

        private void RaiseChangedEvent()
        {
            Changed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Segments in display order; the block's text is their contents joined in this order.
        /// </summary>
        private readonly List<FormattedTextSegment> _list = new List<FormattedTextSegment>();
        public FormattedTextSegment  this[int index]
        {
            get { return _list[index]; }
        }

        /// <summary>
        /// Wraps an existing physical run in a new segment owned by this block and subscribes to it
        /// before adding.
        /// </summary>
        private FormattedTextSegment Add(Physical.FormattedText.RunLocalType xrun)
        {
            var s = new FormattedTextSegment(this, xrun,_liveStyleResolver);
            s.PropertyChanged += OnSegmentPropertyChanged;
            this.Add(s);
            return s;
        }

        /// <summary>
        /// Content is set before the handler is attached, so appending raises Changed once, from
        /// Add; the new segment starts with no local style.
        /// </summary>
        public FormattedTextSegment Add(string content)
        {
            var s = new FormattedTextSegment(this, null, _liveStyleResolver);
            s.Content = content;
            s.PropertyChanged += OnSegmentPropertyChanged;
            this.Add(s);
            return s;
        }

        /// <summary>
        /// True when at least one segment sets any style property locally; an empty block gives
        /// false.
        /// </summary>
        public bool HasInlineStyles
        {
            get { return this.Any(x => x.Alignment != null || x.Bold != null || x.FontColor != null || x.FontName != null || x.FontSize != null || x.Italic != null || x.Underline != null); }
        }

        public bool IsEmpty { get { return Count == 0; } }

        /// <summary>
        /// Setting false clears every segment, but setting true adds none; Add sets it to true,
        /// while Clear and Remove leave it unchanged.
        /// </summary>
        public bool HasValue
        {
            get { return _hasValue; }
            set
            {
                if (_hasValue == value) return;
                _hasValue = value;
                if (!_hasValue)
                {
                    Clear();
                }
            }
        }



        public  int IndexOf(FormattedTextSegment segment)
        {
            return _list.IndexOf(segment);
        }
        /// <summary>
        /// These searches run on ToString(), so results are positions in the whole block's text
        /// rather than within one segment; the string is rebuilt on each call.
        /// </summary>
        public int IndexOf(Char value)
        {
            return ToString().IndexOf(value, StringComparison.Ordinal);
        }
        public int IndexOf(String value)
        {
            return ToString().IndexOf(value, StringComparison.Ordinal);
        }
        public int IndexOf(Char value, Int32 startIndex)
        {
            return ToString().IndexOf(value, startIndex);
        }
        public int IndexOf(String value, Int32 startIndex)
        {
            return ToString().IndexOf(value, startIndex, StringComparison.Ordinal);
        }
        public int IndexOf(String value, StringComparison comparisonType)
        {
            return ToString().IndexOf(value, comparisonType);
        }
        public int IndexOf(Char value, Int32 startIndex, Int32 count)
        {
            return ToString().IndexOf(value, startIndex, count);
        }
        public int IndexOf(String value, Int32 startIndex, Int32 count)
        {
            return ToString().IndexOf(value, startIndex, count, StringComparison.Ordinal);
        }
        public int IndexOf(String value, Int32 startIndex, StringComparison comparisonType)
        {
            return ToString().IndexOf(value, startIndex, comparisonType);
        }
        public int IndexOf(String value, Int32 startIndex, Int32 count, StringComparison comparisonType)
        {
            return ToString().IndexOf(value, startIndex, count, comparisonType);
        }

        public int LastIndexOf(Char value)
        {
            return ToString().LastIndexOf(value);
        }
        public int LastIndexOf(String value)
        {
            return ToString().LastIndexOf(value, StringComparison.Ordinal);
        }
        public int LastIndexOf(Char value, Int32 startIndex)
        {
            return ToString().LastIndexOf(value, startIndex);
        }
        public int LastIndexOf(String value, Int32 startIndex)
        {
            return ToString().LastIndexOf(value, startIndex, StringComparison.Ordinal);
        }
        public int LastIndexOf(String value, StringComparison comparisonType)
        {
            return ToString().LastIndexOf(value, comparisonType);
        }
        public int LastIndexOf(Char value, Int32 startIndex, Int32 count)
        {
            return ToString().LastIndexOf(value, startIndex, count);
        }
        public int LastIndexOf(String value, Int32 startIndex, Int32 count)
        {
            return ToString().LastIndexOf(value, startIndex, count, StringComparison.Ordinal);
        }
        public int LastIndexOf(String value, Int32 startIndex, StringComparison comparisonType)
        {
            return ToString().LastIndexOf(value, startIndex, comparisonType);
        }
        public int LastIndexOf(String value, Int32 startIndex, Int32 count, StringComparison comparisonType)
        {
            return ToString().LastIndexOf(value, startIndex, count, comparisonType);
        }

        /// <summary>
        /// Replaces characters inside each segment separately, so every segment keeps its style and
        /// its length.
        /// </summary>
        public void Replace(Char oldChar, Char newChar)
        {
            foreach (var segment in this)
            {
                segment.Content = segment.Content.Replace(oldChar, newChar);
            }
        }

        /// <summary>
        /// oldValue must be non-empty; a null or empty newValue deletes each match. The default
        /// comparison is culture-sensitive.
        /// </summary>
        public void Replace(string oldValue, string newValue, StringComparison comparisonType = StringComparison.CurrentCulture)
        {
            if (oldValue == null)
            {
                throw new ArgumentNullException("oldValue");
            }
            if (oldValue == string.Empty)
            {
                throw new ArgumentException("String cannot be of zero length.", "oldValue");
            }
            var newValueLength = 0;
            if (string.IsNullOrEmpty(newValue) == false)
            {
                newValueLength = newValue.Length;
            }

            var index = IndexOf(oldValue, comparisonType);
            while (index != -1)
            {
                // Each match is replaced by inserting newValue at its start, into the segment
                // holding that position and with that segment's style, then removing the old text
                // now shifted right by newValueLength. Example on "x.y" replacing "." with ":":
                // Insert(1) gives "x:.y", Remove(2, 1) gives "x:y", and the next search starts at
                // 2, after the inserted text, so a newValue that contains oldValue is not matched
                // again.
                if (newValueLength > 0)
                {
                    Insert(index, newValue);
                }
                Remove(index + newValueLength, oldValue.Length);
                index = IndexOf(oldValue, (index + newValueLength), comparisonType);
            }

        }

        /// <summary>
        /// Writes each segment's state into its run through seg.Save() and returns a new
        /// FormattedText whose Run list holds clones of those runs in segment order.
        /// </summary>
        internal Physical.FormattedText Save()
        {

            var newSegments = _list.Select(seg => (Physical.FormattedText.RunLocalType) seg.Save().Clone()).ToList();
            return new Physical.FormattedText
                       {
                           Run = newSegments
                       };
        }

        /// <summary>
        /// Pairs a segment with an offset into its content; equality needs the same position and
        /// the same segment instance, since FormattedTextSegment defines no equality operators.
        /// </summary>
        private class IndexOfResult : IEquatable<IndexOfResult>
        {
            internal IndexOfResult(FormattedTextSegment segment, int position)
            {
                Segment = segment;
                Position = position;
            }
            public FormattedTextSegment Segment { get; }
            public int Position { get; }

            public static bool operator !=(IndexOfResult a, IndexOfResult b)
            {
                return !(a == b);
            }

            public static bool operator ==(IndexOfResult a, IndexOfResult b)
            {
                // If both are null, or both are same instance, return true.
                if (ReferenceEquals(a, b))
                {
                    return true;
                }

                // If one is null, but not both, return false.
                if (((object)a == null) || ((object)b == null))
                {
                    return false;
                }

                return a.Equals(b);
            }
            public override bool Equals(object obj)
            {
                if (obj == null) return false;
                var other = obj as IndexOfResult;
                if ((object) other == null) return false;
                if (other.Position != Position) return false;
                if (other.Segment != Segment) return false;
                return other.Position == Position && other.Segment == Segment;
            }
            public bool Equals(IndexOfResult other)
            {
                return this.Equals((object) other);
            }

            /// <summary>
            /// Combines the segment hash and the position with XOR; a null segment counts as zero.
            /// </summary>
            public override int GetHashCode()
            {
                return (this.Segment != null ? this.Segment.GetHashCode() : 0) ^ this.Position.GetHashCode();
            }
        }

        /// <summary>
        /// Maps a block-wide position to the first segment whose end is at or after it, plus the
        /// offset inside that segment.
        /// </summary>
        private IndexOfResult  FindSegmentForStartIndex(int startIndex)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            var index = 0;
            foreach (var segment in _list) 
            {
                var segLength = segment.Content.Length;
                var segmentLowerBound = index;
                var segmentUpperBound = index + segLength;
                // Once earlier segments fail, the first test cannot hold for later ones, so the
                // match is the first segment with startIndex at or before its end. A boundary
                // position therefore lands at the end of the earlier segment: with "ab" and "cd",
                // 2 maps to ("ab", 2) and 3 to ("cd", 1).
                if (segmentLowerBound >= startIndex || startIndex <= segmentUpperBound)
                {
                    return new IndexOfResult(segment, startIndex - index);
                }
                index += segLength;
            }
            // Reached when startIndex exceeds the total length or when the list is empty.
            throw new ArgumentOutOfRangeException("startIndex", "startIndex must be less than length of string.");
        }


        /// <summary>
        /// Inserted text takes the style of the segment it lands in; at a boundary that is the
        /// earlier segment.
        /// </summary>
        public void Insert(int startIndex, string value)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            var thisString = ToString();
            if (startIndex > thisString.Length)
            {
                throw new ArgumentOutOfRangeException("startIndex", "startIndex must be less than length of string.");
            }

            FormattedTextSegment segment;

            // An empty block has no segment to insert into, so a plain one is created first; that
            // Add also sets HasValue.
            if (startIndex == 0 && IsEmpty)
            {
                segment = this.Add(string.Empty);
            }
            else
            {

                var indexOfResult = FindSegmentForStartIndex(startIndex);
                segment = indexOfResult.Segment;
                startIndex = indexOfResult.Position;
            }

            segment.Content = segment.Content.Insert(startIndex, value);
        }

        /// <summary>
        /// Removes count characters starting at a block-wide position, trimming each segment the
        /// range touches and dropping segments that end up empty.
        /// </summary>
        public void Remove(Int32 startIndex, Int32 count)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count", "Count cannot be less than zero.");
            }
            var thisString = this.ToString();
            if (startIndex > thisString.Length)
            {
                throw new ArgumentOutOfRangeException("startIndex", "startIndex must be less than length of string.");
            }
            if (startIndex + count > thisString.Length)
            {
                throw new ArgumentOutOfRangeException("count", "startIndex and count must refer to a location within the string.");
            }

            // The end position uses the same mapping, so a range ending on a boundary stops in the
            // earlier segment.
            var startIndexResult = this.FindSegmentForStartIndex(startIndex);
            var endIndexResult = this.FindSegmentForStartIndex(startIndex + count);
            startIndex = startIndexResult.Position;
            var start = IndexOf(startIndexResult.Segment);
            var end = IndexOf(endIndexResult.Segment);
            var emptyTexts = new List<FormattedTextSegment>(capacity: end + 1 - start);
            for (var i = start; i <= end; i++)
            {
                var segment = _list[i];
                // Characters of this segment left after startIndex, which is the offset in the
                // first segment and zero afterwards. Example with "ab","cd" and Remove(1, 2): "ab"
                // has 1 left, removes 1 and count becomes 1; "cd" has 2 left and removes 1; the
                // segments become "a" and "d", text "ad".
                var segmentLength = segment.Content.Length - startIndex;
                if (segmentLength > 0)
                {
                    int removeCount;
                    if (segmentLength < count)
                    {
                        removeCount = segmentLength;
                        count -= segmentLength;
                    }

                    else
                    {
                        removeCount = count;
                    }

                    segment.Content = segment.Content.Remove(startIndex, removeCount);
                }
                startIndex = 0;
                if (string.IsNullOrEmpty(segment.Content))
                    emptyTexts.Add(segment);
            }

            // Empty segments are removed after the loop so indices start..end stay valid while
            // iterating; segments in range that were already empty are dropped too.
            foreach (var emptyText in emptyTexts)
            {
                Remove(emptyText);
            }
        }

        /// <summary>
        /// Variables are parsed from the joined text, so occurrences refer to the whole block and
        /// may cross segment boundaries.
        /// </summary>
        internal IEnumerable<FormattedTextVariableParser.VariableOccurence> EnumerateVariables()
        {
            return FormattedTextVariableParser.EnumerateVariables(this.ToString());
        }

        /// <summary>
        /// Concatenates segment contents with no separator; Content is never null, so each segment
        /// contributes at least an empty string.
        /// </summary>
        public override string ToString()
        {
            return String.Join(string.Empty, _list.Select(x => x.Content).ToArray());
        }

        public void CopyTo(FormattedTextSegment[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only segments whose Parent is this block are accepted. Add does not attach
        /// OnSegmentPropertyChanged; every caller in this class attaches it before calling.
        /// </summary>
        public void Add(FormattedTextSegment item)
        {
            if (!ReferenceEquals(item.Parent,this))
            {
                throw new InvalidOperationException("Cannot add a segment from a different text block.");
            }
            _list.Add(item);
            HasValue = true;
            RaiseChangedEvent();
        }

        public bool Contains(FormattedTextSegment item)
        {
            return _list.Contains(item);
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        /// <summary>
        /// Leaves HasValue unchanged and raises Changed only when something was removed.
        /// </summary>
        public void Clear()
        {
            if ( _list.Count == 0 )
            {
                return;
            }
            _list.Clear();
            RaiseChangedEvent();
        }

        /// <summary>
        /// Detaches the handler so a removed segment's later edits no longer raise Changed on this
        /// block.
        /// </summary>
        public bool Remove(FormattedTextSegment item)
        {
            var removed = _list.Remove(item);
            if (removed)
            {
                item.PropertyChanged -= OnSegmentPropertyChanged;
                RaiseChangedEvent();
            }
            return removed;
        }

        public IEnumerator<FormattedTextSegment> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// Walks this block with a DependencySearch; for each data source reference whose name
        /// matches dataSourceName case-sensitively, the handler puts newDataSource.Name on the
        /// event arguments during Execute.
        /// </summary>
        public void ReplaceDataSourceReferences(string dataSourceName, DataSource newDataSource)
        {
            if (dataSourceName == null)
                throw new ArgumentNullException(nameof(dataSourceName));
            if (newDataSource == null)
                throw new ArgumentNullException(nameof(newDataSource));

            var search = new DependencySearch();
            search.Scope.AddFormattedTextBlock(this);
            search.DataSourceFound += (s, e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.DataSourceName, dataSourceName))
                {
                    e.ReplacementDataSourceName = newDataSource.Name;
                }
            };
            search.Execute();
        }

        /// <summary>
        /// Same pattern as ReplaceDataSourceReferences, matching parameter names case-sensitively
        /// and supplying newParameter.Name.
        /// </summary>
        public void ReplaceParameterReferences(string parameterName, Parameter newParameter)
        {
            if (parameterName == null)
                throw new ArgumentNullException(nameof(parameterName));
            if (newParameter == null)
                throw new ArgumentNullException(nameof(newParameter));

            var search = new DependencySearch();
            search.Scope.AddFormattedTextBlock(this);
            search.ParameterFound += (s, e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ParameterName, parameterName))
                {
                    e.ReplacementParameterName = newParameter.Name;
                }
            };
            search.Execute();
        }

        /// <summary>
        /// A null source leaves this block unchanged; an empty source clears it but leaves HasValue
        /// as it was.
        /// </summary>
        internal void CopyFrom(FormattedTextBlock other)
        {
            if (other == null)
                return;
            Clear();
            foreach (var otherSegment in other)
            {
                // Wraps the run returned by otherSegment.Save(), which first writes the source
                // segment's current state into that run.
                var copy = new FormattedTextSegment(this, otherSegment.Save(), _liveStyleResolver);
                copy.PropertyChanged += OnSegmentPropertyChanged;
                Add(copy);
            }
        }






        /// <summary>
        /// Merges each segment into its predecessor when either is empty or both resolve to equal
        /// styles, then drops a lone empty segment, so the result may hold no segments.
        /// </summary>
        public void SimplifySegments()
        {
            if (Count > 1)
            {
                // Walks backwards so removing segment i does not shift the unvisited indices below
                // it.
                for (int i = Count - 1; i > 0; i--)
                {
                    FormattedTextSegment currentSegment = this[i];
                    FormattedTextSegment prevSegment = this[i - 1];

                    if (string.IsNullOrEmpty(currentSegment.Content) || string.IsNullOrEmpty(prevSegment.Content) 
                        || FormattedTextStyleComparer.Instance.Equals(currentSegment.ResolveStyle(), prevSegment.ResolveStyle()))
                    {
                        // Merged text keeps prevSegment's style, including when prevSegment is
                        // empty. Example: bold "a", bold "b", plain "c": at i=2 the styles differ,
                        // at i=1 "b" joins "a", leaving bold "ab" and plain "c".
                        prevSegment.Content = prevSegment.Content + currentSegment.Content;
                        Remove(currentSegment);
                    }
                }
            }

            if (Count == 1 && string.IsNullOrEmpty(this[0].Content))
            {
                Remove(this[0]);
            }
        }

        /// <summary>
        /// Resolves variable references in the joined text against the sheet given at construction,
        /// which is null for the constructors that take none.
        /// </summary>
        public string RenderString()
        {
            FormattedTextVariableResolver parser = new FormattedTextVariableResolver(_sheet);
            return parser.Resolve(this.ToString());
        }
    }
}
