using System;
using System.Reflection;
using System.Security.Cryptography;

namespace Seldavex.PowerTools.Security.Cryptography
{
    /// <summary>
    /// Creates hash algorithms from their type.
    /// </summary>
    public static class HashAlgorithmUtil
    {
        /// <summary>
        /// Creates an instance of the algorithm: through the type's own static <c>Create()</c> for the
        /// abstract algorithm classes (<see cref="SHA256"/>...), else through its public constructor.
        /// </summary>
        public static HashAlgorithm Create<TAlgorithm>() where TAlgorithm : HashAlgorithm
        {
            var type = typeof(TAlgorithm);
            if (type.IsAbstract)
            {
                var create = type.GetMethod("Create", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (create == null)
                {
                    throw new NotSupportedException($"The hash algorithm {type.Name} cannot be created.");
                }

                return (HashAlgorithm)create.Invoke(null, null);
            }

            return Activator.CreateInstance<TAlgorithm>();
        }

        /// <summary>
        /// The algorithm's name (SHA1, SHA256, MD5...): the name of the class directly below
        /// <see cref="HashAlgorithm"/> that the type derives from.
        /// </summary>
        public static string GetAlgorithmName<TAlgorithm>() where TAlgorithm : HashAlgorithm
        {
            var type = typeof(TAlgorithm);
            while (type.BaseType != null && type.BaseType != typeof(HashAlgorithm) && type.BaseType != typeof(KeyedHashAlgorithm))
            {
                type = type.BaseType;
            }

            return type.Name;
        }
    }
}
