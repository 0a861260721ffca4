/*
 * Holds one styled piece of a FormattedTextBlock: its text plus optional local font name, size,
 * bold, italic, underline, alignment and color, read from a physical run in the constructor and
 * written back into that same run object by Save. Each property setter raises PropertyChanged only
 * when the stored value changes, and the parent block relays this as its Changed event. A leading
 * "Æ" on the stored text is hidden from Content and restored on Save. ResolveStyle hands the
 * segment to the resolver supplied by the parent to compute its effective style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook
{
    public class FormattedTextSegment : IFormattedTextStyle, INotifyPropertyChanged
    {
        /// <summary>
        /// A null run is replaced by an empty one, so Save always has a run to write into. Setters
        /// here fire before the parent subscribes, so construction raises no Changed on the block.
        /// </summary>
        internal FormattedTextSegment(FormattedTextBlock parent, Physical.FormattedText.RunLocalType nonFfsRun, IFormattedTextStyleResolver liveStyleResolver)
        {
            nonFfsRun = nonFfsRun ?? new Physical.FormattedText.RunLocalType();
            _nonFfsRun = nonFfsRun;
            Parent = Guard.AgainstNull(parent, nameof(parent));
            _liveStyleResolver = Guard.AgainstNull(liveStyleResolver, nameof(liveStyleResolver));
            FontName = nonFfsRun.FontName.DefaultNonEmptyValue();
            var fontSize = nonFfsRun.FontSize.DefaultNonEmptyValue();
            // Non-positive sizes from the run become null and go straight into the field, because
            // the FontSize setter would throw for them.
            if (fontSize != null && fontSize <= 0)
            {
                _fontSize = null;
            }
            else
            {
                _fontSize = fontSize;
            }

            Bold = nonFfsRun.Bold.DefaultNonEmptyValue();
            Italic = nonFfsRun.Italic.DefaultNonEmptyValue();
            Underline = nonFfsRun.Underline.DefaultNonEmptyValue();
            // Alignment is set only when the stored value parses as a FontAlignment; otherwise it
            // stays null.
            var alignment = nonFfsRun.FontAlignment.DefaultParsableValue<FontAlignment>();
            if (alignment.HasValue)
            {
                Alignment = alignment;
            }

            var tableauColor = nonFfsRun.FontColor.DefaultNonEmptyValue();
            if (tableauColor != null)
            {
                this.FontColor = SeldavexColorTranslator.FromSeldavex(tableauColor).Value;
            }

            // The Content setter turns a null value into an empty string, so the prefix check
            // always has a string; the prefix is stripped from Content and remembered in
            // _hasAEPrefix for Save.
            Content = nonFfsRun.Untyped.Value;
            _hasAEPrefix = Content.StartsWith(AE, StringComparison.Ordinal);
            if (_hasAEPrefix)
                Content = Content.Substring(AE.Length);
        }
        private readonly Physical.FormattedText.RunLocalType _nonFfsRun;
        private readonly IFormattedTextStyleResolver _liveStyleResolver;
        private readonly bool _hasAEPrefix;
        private const string AE = "Æ";
        private string _fontName;
        public String FontName
        {
            get { return _fontName; }
            set
            {
                string internalValue;
                // Blank or whitespace-only names are stored as null, meaning no local font name.
                if (string.IsNullOrWhiteSpace(value))
                {
                    internalValue = null;
                }
                else
                {
                    internalValue = value;
                }
                if (_fontName != internalValue)
                {
                    _fontName = internalValue;
                    RaisePropertyChanged(() => this.FontName);
                }
            }
        }



        private Int32? _fontSize;
        public Int32? FontSize
        {
            get { return _fontSize; }
            set
            {
                // A null value passes this check, since a lifted comparison with null is false,
                // and clears the local size; zero or negative values throw.
                if (value < 1)
                {
                    throw new ArgumentException("FontSize must be greater than zero.");
                }
                if (_fontSize != value)
                {
                    _fontSize = value;
                    RaisePropertyChanged(() => this.FontSize);
                }
            }
        }

        private Boolean? _bold;
        public Boolean? Bold
        {
            get { return _bold; }
            set
            {
                if (_bold != value)
                {
                    _bold = value;
                    RaisePropertyChanged(() => this.Bold);
                }
            }
        }

        private Boolean? _italic;
        public Boolean? Italic
        {
            get { return _italic; }
            set
            {
                if (_italic != value)
                {
                    _italic = value;
                    RaisePropertyChanged(() => this.Italic);
                }
            }
        }

        private Boolean? _underline;
        public Boolean? Underline
        {
            get { return _underline; }
            set
            {
                if (_underline != value)
                {
                    _underline = value;
                    RaisePropertyChanged(() => this.Underline);
                }
            }
        }
        private FontAlignment? _alignment;

        public FontAlignment? Alignment
        {
            get { return _alignment; }
            set
            {
                if (_alignment != value)
                {
                    _alignment = value;
                    RaisePropertyChanged(() => this.Alignment);
                }
            }
        }


        private Color? _fontColor;
        public Color? FontColor
        {
            get { return _fontColor; }
            set
            {
                if (_fontColor != value)
                {
                    _fontColor = value;
                    RaisePropertyChanged(() => this.FontColor);
                }
            }
        }

        /// <summary>
        /// Returns whatever the resolver computes for this segment; SimplifySegments compares these
        /// results rather than the local properties.
        /// </summary>
        public IFormattedTextStyle ResolveStyle()
        {
            return _liveStyleResolver.Resolve(this);
        }

        public FormattedTextBlock Parent { get; }

        private string _content = string.Empty;
        public string Content
        {
            get { return _content; }
            set
            {
                // Null is stored as an empty string, so Content is never null; the block's length
                // and offset arithmetic relies on this.
                string internalValue = value ?? string.Empty;
                if (_content != internalValue)
                {
                    _content = internalValue;
                    RaisePropertyChanged(() => this.Content);
                }
            }
        }
        /// <summary>
        /// Mutates and returns the run kept from construction, so data on that run not written here
        /// stays as it was; FormattedTextBlock.Save clones the result.
        /// </summary>
        internal Physical.FormattedText.RunLocalType Save()
        {
            _nonFfsRun.FontName.SetAllOrCreateSingle(FontName);
            _nonFfsRun.FontSize.SetAllOrCreateSingle(FontSize);
            _nonFfsRun.Bold.SetAllOrCreateSingle(Bold);
            _nonFfsRun.Italic.SetAllOrCreateSingle(Italic);
            _nonFfsRun.Underline.SetAllOrCreateSingle(Underline);
            // The string from GetSeldavexValue is parsed as a byte before storing; a null alignment
            // writes null.
            _nonFfsRun.FontAlignment.SetAllOrCreateSingle((int?)(Alignment != null? byte.Parse(Alignment.Value.GetSeldavexValue()):(byte?)null));
            _nonFfsRun.FontColor.SetAllOrCreateSingle(SeldavexColorTranslator.ToSeldavex(FontColor));
            _nonFfsRun.Untyped.Value = Content;

            // Restores the prefix stripped in the constructor.
            if (_hasAEPrefix)
                _nonFfsRun.Untyped.Value = AE + _nonFfsRun.Untyped.Value;

            return _nonFfsRun;
        }

        public override string ToString()
        {
            return Content;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The lambda is turned into the property name by GetPropertyNameFromExpression, and
        /// nothing is raised when no handler is attached.
        /// </summary>
        protected void RaisePropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(this.GetPropertyNameFromExpression(property)));
        }
        #endregion
    }
}
