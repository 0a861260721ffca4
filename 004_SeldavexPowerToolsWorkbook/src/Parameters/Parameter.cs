/*
 * Base for workbook parameters. It wraps one or more physical columns that are read when loading
 * and written back in place by Save. A parameter is built either from existing columns or from a
 * caption, in which case it starts with a single fresh column and a name derived from the caption.
 * Name drives Id and UniqueId. Caption is stored only when it differs from what the name implies;
 * otherwise it is derived from the bracketed name. Copying saves the columns, clones them, and
 * rebuilds an instance of the same runtime type through its non-public column constructor. CopyTo
 * then resolves caption clashes in the destination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook.Parameters
{
    public abstract class Parameter : ICopyable<Parameter>, IHasUniqueId
    {
        /// <summary>
        /// These are the backing columns. Save and the IsHidden setter modify them in place, and
        /// Save returns this same sequence.
        /// </summary>
        private readonly IEnumerable<Physical.Column> _ffsXmlSet;
        private string _name;
        /// <summary>
        /// Null means the caption is derived from Name in the Caption getter.
        /// </summary>
        private string _caption;

        /// <exception cref="ArgumentException"><paramref name="ffsXmlSet"/> does not contain any elements.</exception>
        protected internal Parameter(IEnumerable<Physical.Column> ffsXmlSet)
        {
            // Rejects null or empty input, so the First() calls below and in subclasses have an
            // element to read.
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));
            _ffsXmlSet = ffsXmlSet;

            var column = _ffsXmlSet.First();

            _caption = column.Caption.DefaultNonEmptyValue();

            // Name is kept without square brackets, and Save wraps it again.
            Name = column.Name.DefaultNonEmptyValue().UnwrapSquareBrackets();
            FolderName = column.GetFolderName();

            var commentStyleResolver = new ColumnCommentStyleResolver();

            // Only the first column's Desc decides whether descriptions are read. When it is
            // present, the formatted text of every column's descriptions is concatenated.
            if (column.Desc != null)
            {
                var paragraphs = ffsXmlSet.SelectMany(c => c.Desc.SelectMany(d => d.FormattedText));

                Comment = new FormattedTextBlock(paragraphs, commentStyleResolver, null, false);
            }
            // Comment is get-only, so it must be assigned here. This guarantees a non-null,
            // possibly empty, block.
            if (Comment == null)
            {
                Comment = new FormattedTextBlock(commentStyleResolver, null);
            }
        }
        protected Parameter(string caption)
        {
            ValidateCaption(caption);

            _caption = caption;
            _ffsXmlSet = new[] { new Physical.Column() };

            Comment = new FormattedTextBlock();
            // _caption is already set at this point, so the Name setter does not overwrite it.
            Name = Physical.Column.ConvertCaptionToName(caption).UnwrapSquareBrackets();
        }


        public abstract ColumnDataType DataType { get; }


        public string FolderName { get; }
        public ColumnReferenceString Id { get; private set; }
        public string Name
        {
            get => _name;
            internal set
            {
                // Validation runs before the equality check, so an invisible name throws even when
                // it equals the current one.
                if (!value.ContainsVisibleCharacters())
                {
                    throw new ArgumentException(paramName: nameof(value), message: "Name must contain at least one visible characters.");
                }

                if (value == _name)
                {
                    return;
                }
                
                // Before a rename, a derived caption is frozen from the old name so the visible
                // caption does not change. For example, name "Rate" with no stored caption keeps
                // the caption derived from "[Rate]" after renaming to "Rate2".
                if (_caption == null && _name != null)
                {
                    _caption = Physical.Column.ConvertNameToCaption(_name.WrapWithSquareBrackets());
                }

                _name = value;
                // Id is recomputed only when the name actually changes.
                Id = ColumnReferenceString.Parameter(value);
            }
        }

        public bool IsHidden
        {
            get
            {
                // The first column with an explicit hidden value decides. If no column has one,
                // the result is false.
                foreach (Physical.Column column in _ffsXmlSet)
                {
                    bool? columnIsHidden = column.Hidden.DefaultNonEmptyValue();
                    if (columnIsHidden != null)
                    {
                        return columnIsHidden.Value;
                    }
                }
                return false;
            }
            set
            {
                foreach (Physical.Column column in _ffsXmlSet)
                {
                    column.SetIsHidden(value);
                }
            }
        }

        public string Caption
        {
            // An explicit caption wins; otherwise the caption is derived from the bracketed Name.
            get => _caption ?? Physical.Column.ConvertNameToCaption(Name.WrapWithSquareBrackets());
            set
            {
                // Null, or a caption equal to Name, clears _caption so it is derived again. For
                // example, with Name "Profit", setting Caption to "Profit" leaves _caption null.
                if (value != null && Name != value)
                {
                    ValidateCaption(value);

                    _caption = value;
                }
                else
                {
                    _caption = null;
                }
            }
        }

        public FormattedTextBlock Comment { get; }


        internal virtual IEnumerable<Physical.Column> Save()
        {
            foreach (var column in _ffsXmlSet)
            {
                column.Caption.SetAllOrCreateSingle(_caption);

                column.DataType.SetAllOrCreateSingle(DataType.GetSeldavexValue());
                column.Name.SetAllOrCreateSingle(Name.WrapWithSquareBrackets());

                // Role is always written as measure, and Type is derived from DataType for that
                // role.
                column.Role.SetAllOrCreateSingle("measure");
                column.Type.SetAllOrCreateSingle(ColumnDataTypeHelper.GetNominalQuantitativeOrOrdinal(DataType, ColumnRole.Measure));

                // An empty comment removes any description element loaded earlier.
                if (!Comment.IsEmpty)
                {
                    column.Desc = new[] { new Physical.Column.DescLocalType { FormattedText = { Comment.Save() } } };
                }
                else
                {
                    column.Desc = null;
                }
            }

            return _ffsXmlSet;
        }


        public Parameter CopyTo(TableauFile destination, bool force = false) => CopyTo(destination, newCaption: Caption, force: force);
        /// <exception cref="InvalidOperationException"><paramref name="destination"/> already contains a parameter with caption <paramref name="newCaption"/> and <paramref name="force"/> equals false.</exception>
        public Parameter CopyTo(TableauFile destination, string newCaption, bool force = false)
        {
            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }
            if (newCaption == null)
            {
                throw new ArgumentNullException(nameof(newCaption));
            }

            // Copy runs Save first, so the clone reflects current in-memory edits. Setting Caption
            // then applies the same rules as the public setter.
            Parameter copy = Copy();
            copy.Caption = newCaption;

            Parameter existingParameter = destination.Parameters[copy.Caption];
            if (existingParameter != null)
            {
                // With force, the copy takes the existing parameter's Name, and so its Id, before
                // the existing one is removed.
                if (force)
                {
                    copy.Name = existingParameter.Name;
                    destination.Parameters.Remove(existingParameter);
                }
                else
                {
                    throw new InvalidOperationException("The destination workbook already contains a parameter with the caption \"" + copy.Caption + "\"");
                }
            }

            destination.Parameters.Add(copy);

            return copy;
        }


        private Parameter Copy()
        {
            // Each saved column is cloned so the copy does not share column objects with this
            // parameter.
            IEnumerable<Physical.Column> ffsXmlSet = Save().Select(c => (Physical.Column)c.Clone());

            // The runtime type is created through its non-public constructor that takes the column
            // sequence. Every concrete parameter type needs such a constructor.
            return (Parameter)Activator.CreateInstance(GetType(), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { ffsXmlSet }, null);
        }

        public override string ToString() => Caption;

        private void ValidateCaption(string caption)
        {
            // The message mentions null or empty, but any caption without a visible character is
            // rejected.
            if (!caption.ContainsVisibleCharacters())
            {
                throw new ArgumentException("Caption must not be null or empty.");
            }
        }

        /// <summary>
        /// The unique id is the bracket-free Name, the same value Id is built from.
        /// </summary>
        string IHasUniqueId.UniqueId => Name;
    }
}
