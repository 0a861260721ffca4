/*
 * Wraps a fixed-length digest produced by a HashAlgorithm type, whose byte length is fixed once
 * per closed generic type in the static constructor. Instances come from raw bytes, hex bytes,
 * encoded strings, or from GetHash, which computes a digest with a new algorithm instance for each
 * call. Equality and hashing compare the bytes. The ++ operator and Clone let a caller step
 * through digest values without touching the shared Empty instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Security.Cryptography
{
    public class SHAHash<TAlgorithm> : ICloneable
        where TAlgorithm : HashAlgorithm
    {
        public static readonly SHAHash<TAlgorithm> Empty;
        public static readonly string AlgorithmName;

        public static int DataLength { get; private set; }

        public byte[] Data { get; private set; }
        public bool IsEmpty { get { return this == Empty; } }

        /// <summary>
        /// DataLength must be set before Empty is built, because Empty's constructor sizes its
        /// array from it. For example, a 160-bit algorithm gives 160 / 8 = 20 bytes.
        /// </summary>
        static SHAHash()
        {
            AlgorithmName = HashAlgorithmUtil.GetAlgorithmName<TAlgorithm>();
            using (HashAlgorithm hashAlgorithm = HashAlgorithmUtil.Create<TAlgorithm>())
            {
                DataLength = hashAlgorithm.HashSize / 8;
            }
            Empty = new SHAHash<TAlgorithm>(string.Empty, BinaryStringFormat.HexString);
        }

        internal SHAHash()
        {
            this.Data = new byte[DataLength];
        }

        /// <summary>
        /// The array made by this() is always replaced. Input of exactly DataLength bytes is stored
        /// as given without a copy, so a later ++ also changes the caller's array.
        /// </summary>
        public SHAHash(byte[] data) : this()
        {
            if (data == null)
            {
                throw new ArgumentNullException("data", "hash data cannot be null");
            }

            // see if they are hex-encoded
            if (data.Length == DataLength * 2)
            {
                this.Data = new HexByteString(data).ToByteArray();
            }
            else if (data.Length != DataLength)
            {
                throw new ArgumentException(string.Format("SHAHash expects {0} bytes", DataLength), "data");
            }
            else
            {
                this.Data = data;
            }
        }

        public SHAHash(string data, BinaryStringFormat format = BinaryStringFormat.Base64) : this()
        {
            // Blank or whitespace input yields a new array rather than the shared Empty instance,
            // so incrementing it never affects Empty.
            if (string.IsNullOrWhiteSpace(data))
            {
                this.Data = new byte[DataLength];
                return;
            }
            this.Data = format.ConvertFromString(data);
            if (this.Data.Length != DataLength)
            {
                throw new ArgumentException(string.Format("SHAHash expects {0} bytes", DataLength), "data");
            }
        }

        public static SHAHash<TAlgorithm> GetHash(string dataToHash)
        {
            // Only null or "" map to Empty. A whitespace-only string is still hashed.
            if (string.IsNullOrEmpty(dataToHash))
            {
                return SHAHash<TAlgorithm>.Empty;
            }
            // Encoding.Unicode is UTF-16 little-endian, so the same text hashed as UTF-8 elsewhere
            // gives a different digest.
            byte[] input = Encoding.Unicode.GetBytes(dataToHash);
            return SHAHash<TAlgorithm>.GetHash(input);
        }

        public static SHAHash<TAlgorithm> GetHash(byte[] dataToHash)
        {
            // A zero-length array is hashed normally. Only null returns Empty.
            if (dataToHash == null)
            {
                return SHAHash<TAlgorithm>.Empty;
            }
            using (HashAlgorithm hashAlgorithm = HashAlgorithmUtil.Create<TAlgorithm>())
            {
                return new SHAHash<TAlgorithm>(hashAlgorithm.ComputeHash(dataToHash));
            }
        }

        public override bool Equals(object obj)
        {
            SHAHash<TAlgorithm> shaHash = obj as SHAHash<TAlgorithm>;
            if (shaHash == null)
            {
                return false;
            }
            return this == shaHash;
        }

        public override int GetHashCode()
        {
            // Folds every byte so that equal byte sequences give equal codes, matching ==. For the
            // bytes 01 02, the result is 17*31+1 = 528, then 528*31+2 = 16370. Since ++ mutates
            // Data, the code changes after an increment.
            int hash = 17;
            foreach (byte b in this.Data)
            {
                hash = unchecked(hash * 31 + b);
            }
            return hash;
        }

        public override string ToString()
        {
            return this.ToString(BinaryStringFormat.HexString);
        }

        public string ToString(BinaryStringFormat format)
        {
            return format.ConvertToString(this.Data);
        }

        public static bool operator ==(SHAHash<TAlgorithm> a, SHAHash<TAlgorithm> b)
        {
            if ((object)a == (object)b) // make sure they aren't the exact same object (saves comparing the bytes)
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return a.Data.SequenceEqual(b.Data);
        }

        public static bool operator !=(SHAHash<TAlgorithm> a, SHAHash<TAlgorithm> b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Steps the digest in place and returns the same instance (a copy when given Empty), so every holder of it sees the
        /// change. Bytes are big-endian: ...01 FF FF becomes ...02 00 00.
        /// </summary>
        public static SHAHash<TAlgorithm> operator ++(SHAHash<TAlgorithm> a)
        {
            if ((object)a == (object)Empty)
            {
                a = new SHAHash<TAlgorithm>((byte[])a.Data.Clone());
            }
            // increment the last byte
            for (int i = a.Data.Length - 1; i >= 0; i--)
            {
                unchecked
                {
                    // increment except at max value
                    if (a.Data[i] != Byte.MaxValue)
                    {
                        a.Data[i]++;
                        // zero out the remaining bytes
                        for (int j = (i + 1); j < a.Data.Length; j++)
                        {
                            a.Data[j] = 0;
                        }
                        return a;
                    }
                }
            }

            throw new OverflowException("SHA1 is at max value, overflow detected");
        }

        public virtual object Clone()
        {
            // The array is copied, so incrementing the clone leaves this instance unchanged.
            return new SHAHash<TAlgorithm>((byte[])this.Data.Clone());
        }
    }
}
