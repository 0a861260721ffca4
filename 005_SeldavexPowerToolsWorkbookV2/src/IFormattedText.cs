using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Rich text made of runs (segments), edited like a string.
    /// </summary>
    public interface IFormattedText : IEnumerable<IFormattedTextSegment>
    {
        string Content { get; }

        IEnumerable<Physical.FormattedText> Raw { get; }

        bool IsEmpty { get; }

        void ResetToDefault();

        IFormattedTextSegment Add(string content);

        int IndexOf(char value);

        int IndexOf(string value);

        int IndexOf(char value, int startIndex);

        int IndexOf(string value, int startIndex);

        int IndexOf(string value, StringComparison comparisonType);

        int IndexOf(char value, int startIndex, int count);

        int IndexOf(string value, int startIndex, int count);

        int IndexOf(string value, int startIndex, StringComparison comparisonType);

        int IndexOf(string value, int startIndex, int count, StringComparison comparisonType);

        int LastIndexOf(char value);

        int LastIndexOf(string value);

        int LastIndexOf(char value, int startIndex);

        int LastIndexOf(string value, int startIndex);

        int LastIndexOf(string value, StringComparison comparisonType);

        int LastIndexOf(char value, int startIndex, int count);

        int LastIndexOf(string value, int startIndex, int count);

        int LastIndexOf(string value, int startIndex, StringComparison comparisonType);

        int LastIndexOf(string value, int startIndex, int count, StringComparison comparisonType);

        void Replace(char oldChar, char newChar);

        void Replace(string oldValue, string newValue, StringComparison comparisonType = StringComparison.CurrentCulture);

        void Insert(int startIndex, string value);

        void Remove(int startIndex, int count);

        void SimplifySegments();

        string RenderString();

        void Clear();
    }
}
