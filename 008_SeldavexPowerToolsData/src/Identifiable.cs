using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// An implementation of <see cref="IIdentifiable{TKey}"/>.
    /// Entity Framework conventions will automatically map this base class to a primary key field.
    /// </summary>
    public abstract class Identifiable<TKey> : IIdentifiable<TKey>
        where TKey : struct
    {
        /// <summary>
        /// A value used to identify the object.
        /// By default, since <typeparamref name="TKey"/> is a <see langword="value-type"/>, the
        /// <see href="https://docs.microsoft.com/en-us/ef/core/modeling/generated-properties#client-vs-database-generation">
        /// value generation strategy</see> will be <see langword="identity"/>.
        /// This can be changed by Entity Framework Fluent API,
        /// see: <seealso href="https://docs.microsoft.com/en-us/ef/core/modeling/value-generation">Value Generation</seealso>.
        /// </summary>
        public abstract TKey Id { get; set; }

        /// <summary>
        /// Boxes the key so the non-generic interface can expose it.
        /// </summary>
        object IIdentifiable.Id => Id;

        /// <summary>
        /// Attribute to designate entity as new if it hasn't yet been persisted.
        /// </summary>
        /// <remarks>If identity field is not numeric, this should be updated to return true if any unsaved changes have been made.</remarks>
        [NotMapped]
        public bool IsNew
        {
            get
            {
                // The default value, e.g. 0 or Guid.Empty, always counts as new.
                if (Id.Equals(default(TKey))) return true;

                // For signed keys a negative value also counts as new, e.g. Id = -1 gives true.
                if (typeof(TKey) == typeof(long))
                    return ((long)((IIdentifiable)this).Id) <= 0;

                if (typeof(TKey) == typeof(int))
                    return ((int)((IIdentifiable)this).Id) <= 0;

                if (typeof(TKey) == typeof(short))
                    return ((short)((IIdentifiable)this).Id) <= 0;

                if (typeof(TKey) == typeof(byte))
                    return ((byte)((IIdentifiable)this).Id) <= 0;

                // Unsigned keys can only be new at zero, which the default check above already
                // covers.
                if (typeof(TKey) == typeof(ulong))
                    return ((ulong)((IIdentifiable)this).Id) == 0;

                if (typeof(TKey) == typeof(uint))
                    return ((uint)((IIdentifiable)this).Id) == 0;

                if (typeof(TKey) == typeof(ushort))
                    return ((ushort)((IIdentifiable)this).Id) <= 0;

                if (typeof(TKey) == typeof(sbyte))
                    return ((sbyte)((IIdentifiable)this).Id) <= 0;

                // Any other struct key that is not its default, e.g. a non-empty Guid, counts as
                // persisted.
                return false;
            }
        }
    }
}
