/*
 * Adapts the untyped MergeItem hooks to one element type T. Each override casts its object or
 * IHasUniqueId argument to T and forwards it to a typed abstract member or to the generic
 * CopyArtifact<T>, so subclasses only implement removal and key generation for T.
 */
using System.Reflection;

namespace Seldavex.PowerTools.Workbook.Merge
{
    abstract class CopyableMergeItem<T> : MergeItem
        where T : ICopyable<T>, IHasUniqueId
    {
        [Obfuscation(Exclude = true)]
        protected internal abstract void Remove(TableauFile workbook, T objectToRemove);

        protected internal abstract MergeItemKey GenerateKey(T obj);

        protected CopyableMergeItem(MergeItemKey key, MergeCoordinator coordinator) : base(key, coordinator)
        {
        }

        protected internal override void Remove(TableauFile workbook, object objectToRemove)
        {
            // An argument that is not a T throws InvalidCastException at this cast.
            Remove(workbook, (T)objectToRemove);
        }

        protected override IHasUniqueId CopyArtifact(TableauFile destination, MergeItemArtifact artifact)
        {
            return CopyArtifact<T>(destination, artifact);
        }

        protected override MergeItemKey GenerateKey(IHasUniqueId named)
        {
            return GenerateKey((T) named);
        }
    }
}
