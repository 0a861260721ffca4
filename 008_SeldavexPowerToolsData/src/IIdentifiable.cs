namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// An object with an identity; the key is boxed so callers need not know its type.
    /// </summary>
    public interface IIdentifiable
    {
        object Id { get; }

        /// <summary>
        /// True while the object has not been persisted yet.
        /// </summary>
        bool IsNew { get; }
    }

    /// <summary>
    /// An object identified by a key of type <typeparamref name="TKey"/>.
    /// </summary>
    public interface IIdentifiable<TKey> : IIdentifiable
    {
        new TKey Id { get; set; }
    }
}
