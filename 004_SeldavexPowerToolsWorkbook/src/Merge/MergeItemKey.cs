/*
 * Value key that groups artifacts from different workbooks as one merge item, made of a name, an
 * item type and, for column keys only, a parent key. Each constructor takes the name from the
 * wrapped object's Caption or Name and fixes the type. Equality and hashing use all three parts,
 * so two keys built separately from objects with the same name and type match. The == operator
 * compares by value too, which makes parent chains compare recursively.
 */
using System;

using Seldavex.PowerTools.Workbook.Parameters;

namespace Seldavex.PowerTools.Workbook.Merge
{
    /// <summary>
    /// Represents a unique key that identifies one or more <see cref="MergeItemArtifact"/> objects.
    /// </summary>
    public sealed class MergeItemKey
    {
        public readonly MergeItemKey Parent;
        public readonly string Name;
        public readonly MergeItemType Type;

        /// <summary>
        /// Leaves Name and Parent null and Type at its default value.
        /// </summary>
        public MergeItemKey() { }

        public MergeItemKey(DataSource dataSource)
        {
            Name = dataSource.Caption;
            Type = MergeItemType.DataSource;
        }

        public MergeItemKey(MapSource mapSource)
        {
            Name = mapSource.Name;
            Type = MergeItemType.MapSource;
        }

        public MergeItemKey(Shape shape)
        {
            Name = shape.Name;
            Type = MergeItemType.Shape;
        }

        public MergeItemKey(PackagedFile packagedFile)
        {
            Name = packagedFile.Name;
            Type = MergeItemType.PackagedFile;
        }

        public MergeItemKey(Action action)
        {
            Name = action.Caption;
            Type = MergeItemType.Action;
        }

        public MergeItemKey(Parameter parameter)
        {
            Name = parameter.Caption;
            Type = MergeItemType.Parameter;
        }

        public MergeItemKey(ISheet sheet)
        {
            Name = sheet.Name;
            Type = MergeItemType.Sheet;
        }

        /// <summary>
        /// The only public constructor that sets Parent, so column keys of the same caption under
        /// different parents stay distinct.
        /// </summary>
        public MergeItemKey(MergeItemKey parent, ColumnBase column)
        {
            Parent = parent;
            Name = column.Caption;
            Type = MergeItemType.Column;
        }

        internal MergeItemKey(string name, MergeItemType type)
        {
            Name = name;
            Type = type;
        }

        /// <summary>
        /// Parent is compared with the overloaded ==, which calls Equals in turn, so nested parents
        /// compare by value; Name uses string == and so is ordinal and case-sensitive.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || (obj as MergeItemKey) == null)
                return false;

            MergeItemKey objAsType = (MergeItemKey)obj;

            return Parent == objAsType.Parent &&
                Name == objAsType.Name &&
                Type == objAsType.Type;
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0; equal keys have equal name, type and parent, so they
            // produce equal hashes.
            int myName = Name != null ? Name.GetHashCode(StringComparison.Ordinal) : 0;

            return (Parent != null ? Parent.GetHashCode() : 0) ^ myName ^ Type.GetHashCode();
        }

        public override string ToString() => string.Format("[{0}] {1}", Type, Name);

        /// <summary>
        /// The reference check covers both sides being null; the casts to object avoid calling this
        /// operator again.
        /// </summary>
        public static bool operator ==(MergeItemKey a, MergeItemKey b)
        {
            // if they're both the same
            if (ReferenceEquals(a, b)) return true;

            // if one is null but not both, return false. (if both were null, would have returned true earlier)
            if (((object)a == null) || ((object)b == null))
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(MergeItemKey a, MergeItemKey b) => !(a == b);
    }
}
