/*
 * Presents one formatted-text element as a single editable string spread over an ordered list of
 * runs, while subclasses decide where the element is stored through GetExisting and SetExisting.
 * Reads go through GetView. It uses the first stored element or, when nothing is stored, a fresh
 * implicit default that is kept only once a write passes it to SetExisting. Insert, Remove and
 * Replace map a position in the joined Content onto a run and an offset with FindRunForStartIndex,
 * change that run's TypedValue and write the view back. Enumeration exposes each run as a
 * FormattedTextSegment, and RenderString passes Content to the injected renderer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal abstract class FormattedText : IFormattedText
    {
        /// <summary>
        /// Turns the plain Content into display text in RenderString; no editing method uses it.
        /// </summary>
        private readonly IFormattedTextStringRenderer _renderer;
        /// <summary>
        /// Only the first stored element is read by GetView, Content and the position-based edits,
        /// while Replace(char), SimplifySegments and Clear walk all of them.
        /// </summary>
        protected abstract IEnumerable<Physical.FormattedText> GetExisting();

        /// <summary>
        /// ResetToDefault passes null here to drop what is stored, so later reads fall back to
        /// GetImplicitDefault.
        /// </summary>
        protected abstract void SetExisting(Physical.FormattedText element);

        protected FormattedText(IFormattedTextStringRenderer renderer)
        {
            _renderer = renderer;
        }

        /// <summary>
        /// Used when nothing is stored: one run holding an empty string, so Content is empty.
        /// Overrides must not return null, because GetView throws on that.
        /// </summary>
        protected virtual Physical.FormattedText GetImplicitDefault() =>
            new Physical.FormattedText { Run = { new Physical.FormattedText.RunLocalType { TypedValue = string.Empty } } };

        public string Content => GetStringContent(GetView());

        /// <summary>
        /// Joins the TypedValue of each run in order, treating a null value as empty; a null
        /// element or a null run list gives an empty string. Runs "ab" and "cd" give "abcd".
        /// </summary>
        protected static string GetStringContent(Physical.FormattedText xml) =>
            xml?.Run == null
                ? string.Empty
                : string.Join(string.Empty, xml.Run.Select(x => x.TypedValue ?? string.Empty).ToArray());

        /// <summary>
        /// A new default is built on each call when nothing is stored, so changes made to it are
        /// lost unless that same instance is handed to SetExisting.
        /// </summary>
        private Physical.FormattedText GetView() =>
            GetExisting().FirstOrDefault()
            ?? (GetImplicitDefault()
                ?? throw new InvalidOperationException(GetType().Name + ".GetImplicitDefault() returned a null value which is not allowed."));

        /// <summary>
        /// The query is deferred, so segments are created during enumeration; each wraps the live
        /// run object, so editing a segment changes this text.
        /// </summary>
        private IEnumerable<IFormattedTextSegment> GetSegments()
        {
            var xml = GetView();
            return xml.Run == null
                ? Enumerable.Empty<IFormattedTextSegment>()
                : from x in xml.Run select (IFormattedTextSegment)new FormattedTextSegment(x, this);
        }


        /// <summary>
        /// Returns only stored elements and not the implicit default, so it is empty while Content
        /// is read from the default.
        /// </summary>
        public IEnumerable<Physical.FormattedText> Raw => GetExisting();

        /// <inheritdoc />
        public void ResetToDefault()
        {
            // Nothing is written when nothing is stored, which avoids a needless SetExisting call.
            if (GetExisting().IsNullOrEmpty() == false)
            {
                SetExisting(default);
            }
        }

        /// <inheritdoc />
        public IFormattedTextSegment Add(string content)
        {
            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }
            // The segment wraps the same run object that was added to the view, so later edits
            // through it reach this text.
            return new FormattedTextSegment(AddRun(content), this);
        }

        /// <summary>
        /// Appends a new run at the end of the current view and creates the run list first if it is
        /// missing.
        /// </summary>
        private Physical.FormattedText.RunLocalType AddRun(string content)
        {
            var xml = GetView();
            var item = new Physical.FormattedText.RunLocalType() { TypedValue = content };
            if (xml.Run == null)
            {
                xml.Run = new List<Physical.FormattedText.RunLocalType>();
            }
            xml.Run.Add(item);

            // When GetView returned the implicit default, this call is what keeps that element and
            // the new run; without it the added run would be discarded.
            SetExisting(xml);
            return item;
        }

        /// <inheritdoc />
        public bool IsEmpty
        {
            get
            {
                var xml = GetView();
                // Empty means that no run has text and no run's Untyped object has attributes; a
                // run with no text but with attributes still counts as content.
                return xml == null || xml.Run.Any(x => x.TypedValue.Length > 0 || x.Untyped.HasAttributes) == false;
            }
        }

        /// <summary>
        /// Position of the run object in the current view's list as found by List.IndexOf, or -1
        /// when there is no run list.
        /// </summary>
        private int IndexOf(Physical.FormattedText.RunLocalType run) => GetView()?.Run?.IndexOf(run) ?? -1;

        #region Overloaded string methods

        /// <summary>
        /// Every search overload works on a snapshot of Content, so positions refer to the joined
        /// text across runs and not to one run. String overloads without a StringComparison use
        /// ordinal comparison.
        /// </summary>
        public int IndexOf(char value) => Content.IndexOf(value, StringComparison.Ordinal);

        public int IndexOf(string value) => Content.IndexOf(value, StringComparison.Ordinal);

        /// <summary>
        /// The char overloads take no comparison and match by character code, so they agree with
        /// the ordinal string overloads.
        /// </summary>
        public int IndexOf(char value, int startIndex) => Content.IndexOf(value, startIndex);

        public int IndexOf(string value, int startIndex) => Content.IndexOf(value, startIndex, StringComparison.Ordinal);

        public int IndexOf(string value, StringComparison comparisonType) => Content.IndexOf(value, comparisonType);

        public int IndexOf(char value, int startIndex, int count) => Content.IndexOf(value, startIndex, count);

        public int IndexOf(string value, int startIndex, int count) =>
            Content.IndexOf(value, startIndex, count, StringComparison.Ordinal);

        public int IndexOf(string value, int startIndex, StringComparison comparisonType) =>
            Content.IndexOf(value, startIndex, comparisonType);

        public int IndexOf(string value, int startIndex, int count, StringComparison comparisonType) =>
            Content.IndexOf(value, startIndex, count, comparisonType);

        public int LastIndexOf(char value) => Content.LastIndexOf(value);

        public int LastIndexOf(string value) => Content.LastIndexOf(value, StringComparison.Ordinal);

        public int LastIndexOf(char value, int startIndex) => Content.LastIndexOf(value, startIndex);

        public int LastIndexOf(string value, int startIndex) =>
            Content.LastIndexOf(value, startIndex, StringComparison.Ordinal);

        public int LastIndexOf(string value, StringComparison comparisonType) =>
            Content.LastIndexOf(value, comparisonType);

        public int LastIndexOf(char value, int startIndex, int count) => Content.LastIndexOf(value, startIndex, count);

        public int LastIndexOf(string value, int startIndex, int count) =>
            Content.LastIndexOf(value, startIndex, count, StringComparison.Ordinal);

        public int LastIndexOf(string value, int startIndex, StringComparison comparisonType) =>
            Content.LastIndexOf(value, startIndex, comparisonType);

        public int LastIndexOf(string value, int startIndex, int count, StringComparison comparisonType) =>
            Content.LastIndexOf(value, startIndex, count, comparisonType);

        /// <summary>
        /// Changes the character in every run of every stored element, then writes back the view.
        /// </summary>
        public void Replace(char oldChar, char newChar)
        {
            var container = GetExisting();
            foreach (var x in container)
            {
                foreach (var f in x.Run)
                {
                    f.TypedValue = f.TypedValue.Replace(oldChar, newChar);
                }
            }
            SetExisting(GetView());
        }

        public void Replace(string oldValue, string newValue, StringComparison comparisonType = StringComparison.CurrentCulture)
        {
            if (oldValue == null) throw new ArgumentNullException(nameof(oldValue));
            if (oldValue == string.Empty) throw new ArgumentException("String cannot be of zero length.", nameof(oldValue));

            // A null or empty newValue leaves the length at zero, which turns each match into a
            // plain removal.
            var newValueLength = 0;
            if (string.IsNullOrEmpty(newValue) == false)
            {
                newValueLength = newValue.Length;
            }


            var index = IndexOf(oldValue, comparisonType); //Set start index to first occurance of old value
            while (index != -1)
            {
                // Each match is removed and the new text is inserted at the same spot, so run
                // boundaries are kept. For example, "aXbX" with old "X" and new "YY" becomes
                // "aYYbX", the next search starts at 3 and finds the X at 4, and the result is
                // "aYYbYY". Searching from just past the inserted text keeps a newValue that
                // contains oldValue from matching again.
                Remove(index, oldValue.Length);
                if (newValueLength > 0)
                {
                    Insert(index, newValue);
                }

                // Slice out and continue. We have to do it this was as StringComparision.OrdinalIgnoreCase
                // is not a valid argument of String.Replace.
                index = IndexOf(oldValue, index + newValueLength, comparisonType);
            }

            SetExisting(GetView());
        }

        public void Insert(int startIndex, string value)
        {
            if (startIndex < 0) { throw new ArgumentOutOfRangeException(nameof(startIndex)); }
            if (value == null) { throw new ArgumentNullException(nameof(value)); }
            // Bounds are checked against the joined text, so startIndex equal to its length is
            // allowed and appends to the run that ends there.
            var str = ToString();
            if (startIndex > str.Length){throw new ArgumentOutOfRangeException(nameof(startIndex), "startIndex must be less than length of string.");}


            Physical.FormattedText.RunLocalType run;
            if (startIndex == 0 && IsEmpty)
            {
                // if the fromatted text is empty then allow the first insert to go in to any empty run,
                // otherwise we have a run matching index zero (first run) with the an empty string (no position)
                run = AddRun(string.Empty);
            }
            else
            {
                // Find run with startIndex
                var result = FindRunForStartIndex(startIndex);
                // With runs "ab" and "cd", index 2 maps to offset 2 of the first run and index 3
                // to offset 1 of the second, so text inserted at a boundary joins the earlier run.
                run = result.Run;
                startIndex = result.Position;
            }

            run.TypedValue = run.TypedValue.Insert(startIndex, value);

            SetExisting(GetView());
        }

        public void Remove(int startIndex, int count)
        {
            if (startIndex < 0) { throw new ArgumentOutOfRangeException(nameof(startIndex)); }
            if (count < 0) { throw new ArgumentOutOfRangeException(nameof(count), "Count cannot be less than zero."); }

            var str = ToString();
            if (startIndex > str.Length) { throw new ArgumentOutOfRangeException(nameof(startIndex), "startIndex must be less than length of string."); }
            if (startIndex + count > str.Length) { throw new ArgumentOutOfRangeException(nameof(count), "startIndex and count must refer to a location within the string."); }

            // Get the starting and stopping runs with their position indexes 
            var start = FindRunForStartIndex(startIndex);
            // The stop run comes from the end offset. With runs "ab" and "cde", Remove(1, 3) gets
            // start run 0 at offset 1 and stop run 1 at offset 2.
            var stop = FindRunForStartIndex(startIndex + count);

            // reset the starting index to the position within run where we will start removing
            startIndex = start.Position;

            // Get the view as we are going to operate on many runs
            var xml = GetView();

            // cache run indexes
            var startIndexRuns = IndexOf(start.Run);
            var stopIndexRuns = IndexOf(stop.Run);

            // keep track of empty runs for adding 
            var emptyRuns = new List<Physical.FormattedText.RunLocalType>(stopIndexRuns + 1 - startIndexRuns);

            // Iterate through runs in between and update as we progress
            for (var index = startIndexRuns; index <= stopIndexRuns; index++)
            {
                var run = xml.Run[index];
                // The number of characters available in this run from the current offset; after
                // the first run the offset is 0, so take is the whole run length.
                var take = run.TypedValue.Length - startIndex;

                // this check is here to catch an edge case where 
                // one run could exactly match the removal boundaries;
                // leading up to meaningless remove calls and in the end unnecessary enumeration
                if (take > 0)
                {
                    int toTake;
                    // Continuing the example, run "ab" gives take 1, which is less than 3, so one
                    // character goes and count drops to 2. Run "cde" then gives take 3, which is
                    // not less than 2, so two characters go, leaving "a" and "e".
                    if (take < count)
                    {
                        toTake = take;
                        count -= take;
                    }
                    else
                    {
                        toTake = count;
                    }
                    run.TypedValue = run.TypedValue.Remove(startIndex, toTake);
                }

                // reset to zero offset.
                startIndex = 0;

                // collect empty
                if (string.IsNullOrEmpty(run.TypedValue))
                {
                    emptyRuns.Add(run);
                }
            }


            // remove empty
            foreach (var run in emptyRuns)
            {
                // Drops each emptied run through its Untyped object before the element is written
                // back.
                run.Untyped.Remove();
            }

            SetExisting(xml);
        }

        public void SimplifySegments()
        {
            foreach (var xml in GetExisting())
            {
                if (xml?.Run == null)
                {
                    // A stored element without a run list ends the whole method, not only this
                    // element.
                    return;
                }
                if (xml.Run.Count > 1)
                {
                    // The walk goes from last to first, so merging into the run at index - 1
                    // leaves the lower indexes in place.
                    for (int index = xml.Run.Count - 1; index > 0; --index)
                    {
                        var toMerge = xml.Run[index];
                        var mergeInto = xml.Run[index - 1];

                        // Only pairs where one side is empty are merged. Runs "a", "", "b" merge
                        // the pair ("", "b") into "b"; then "a" and "b" both hold text and stay
                        // apart.
                        if (string.IsNullOrEmpty(toMerge.TypedValue) || string.IsNullOrEmpty(mergeInto.TypedValue))
                        {
                            mergeInto.TypedValue += toMerge.TypedValue;
                            toMerge.Untyped.Remove();
                        }
                    }
                }

                // A lone empty run left after merging is dropped too.
                if (xml.Run.Count == 1 && string.IsNullOrEmpty(xml.Run[0].TypedValue))
                {
                    xml.Run[0].Untyped.Remove();
                }
            }
        }

        #endregion

        public string RenderString() => _renderer.Render(Content);

        public void Clear()
        {
            var container = GetExisting();
            if (container.IsNullOrEmpty() == false)
            {
                // Stored elements are emptied in place from a snapshot array. A new empty element
                // is stored only when nothing was stored before.
                foreach (var xml in container.ToArray())
                {
                    xml.Untyped.RemoveAll();
                }
                return;
            }

            SetExisting(new Physical.FormattedText());
        }

        public IEnumerator<IFormattedTextSegment> GetEnumerator() => GetSegments().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();


        /// <summary>
        /// Returns the first run whose end, counted from the start of the joined text, is at or
        /// past startIndex, together with the offset inside that run. Both tests hold exactly when
        /// startIndex is at most accumulator plus the run length.
        /// </summary>
        private IndexOfResult FindRunForStartIndex(int startIndex)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(startIndex));
            }

            var accumulator = 0;

            var xml = GetView();
            if (xml != null)
            {
                foreach (var f in xml.Run)
                {
                    var run = f.TypedValue.Length;
                    // handle start == 0 run
                    // check if this is  index is part in this run segment

                    var check1 = accumulator;
                    var check2 = accumulator + run;
                    if (check1 >= startIndex || startIndex <= check2)
                    {
                        // With runs "ab" and "cd" and startIndex 3, the first run ends at 2 and is
                        // skipped; the second ends at 4, so the offset is 3 - 2 = 1.
                        return new IndexOfResult(f, startIndex - accumulator);
                    }

                    accumulator += run;
                }
            }

            // Reached when startIndex is past the total length or the run list is empty. For that
            // reason, Insert at 0 on empty text adds a run first.
            throw new ArgumentOutOfRangeException(nameof(startIndex), "startIndex must be less than length of string.");
        }


        public override string ToString() => Content;


        /// <summary>
        /// Simple structure
        /// </summary>
        private class IndexOfResult : IEquatable<IndexOfResult>
        {
            /// <summary>
            /// The run chosen by FindRunForStartIndex, with the offset inside that run's
            /// TypedValue.
            /// </summary>
            private readonly Physical.FormattedText.RunLocalType _run;

            private readonly int _position;


            internal IndexOfResult(Physical.FormattedText.RunLocalType run, int position)
            {
                _run = run;
                _position = position;
            }

            public Physical.FormattedText.RunLocalType Run => _run;

            public int Position => _position;

            public static bool operator !=(IndexOfResult a, IndexOfResult b) => !(a == b);

            public static bool operator ==(IndexOfResult a, IndexOfResult b)
            {
                if (ReferenceEquals(a, b))
                {
                    return true;
                }
                if (a is null || b is null)
                {
                    return false;
                }
                return a.Equals(b);
            }

            /// <summary>
            /// Two results are equal when their positions match and their run fields compare equal
            /// under the run type's != operator.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is null) return false;
                var test = obj as IndexOfResult;
                if (test == null) return false;
                if (test._position != _position) return false;
                if (test._run != _run) return false;

                return test._position == _position && test._run == _run;
            }

            public bool Equals(IndexOfResult other) => Equals((object)other);

            /// <summary>
            /// XORs the run's hash, or 0 for no run, with the position, which covers the same two
            /// fields that Equals compares.
            /// </summary>
            public override int GetHashCode() => ((_run != null ? _run.GetHashCode() : 0) ^ _position.GetHashCode());
        }
    }
}
