/*
 * Reads text lines from a stream and feeds the bytes of every line it returns, plus any byte-order
 * preamble, into a hash. A caller thus gets a hash and a byte range covering exactly the lines it
 * consumed. ReadLine records the stream position on its first call and refills a character buffer
 * from ByteCountingStreamReader. It splits on CR, LF or CRLF, re-encodes each accepted line to
 * count and hash its bytes, and optionally trims the terminator afterwards. ComputeHash finalizes
 * the hash once, and ReadLine returns null from then on. The stream must be positioned before the
 * first ReadLine, because StartPosition is taken from it at that moment.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
   internal sealed class HashingLineReader : IDisposable
   {
      internal static readonly int CHAR_BUFFER_SIZE = 1024;
      internal static readonly int STREAM_BUFFER_SIZE = 1024;

      private const int UNINITIALIZED_POSITION = -1;

      private readonly ByteCountingStreamReader _reader;

      private readonly Encoder _encoder;
      private bool _preambleCounted;

      private readonly HashAlgorithm _hasher;
      private readonly char[] _readBuffer = new char[CHAR_BUFFER_SIZE];
      private readonly StringBuilder _lineBuffer = new();
      /// <summary>
      /// Sized by GetMaxByteCount for a full 1024-char piece, so one encoder call fits.
      /// </summary>
      private readonly byte[] _hashByteBuffer;
      private readonly char[] _hashCharBuffer = new char[CHAR_BUFFER_SIZE];
      private bool _hashStarted;
      private bool _hashComputed;
      private int _charsLastRead;
      private int _readBufferPos;

      private readonly bool _requireLineTerminator;
      private readonly bool _removeLineTerminator;

      public HashingLineReader(
         Stream stream,
         Func<HashAlgorithm> hashAlgorithmFactory,
         HashingLineReaderSettings settings = default)
      {
         if (stream == null) { throw new ArgumentNullException(nameof(stream)); }
         if (hashAlgorithmFactory == null) { throw new ArgumentNullException(nameof(hashAlgorithmFactory)); }
         if (settings.Encoding == null) { throw new ArgumentNullException($"{nameof(settings)}.{nameof(settings.Encoding)}"); }

         _reader = new ByteCountingStreamReader(
            stream,
            settings.Encoding,
            settings.DetectEncodingFromByteOrderMarks,
            STREAM_BUFFER_SIZE,
            settings.LeaveOpen);
         _encoder = settings.Encoding.GetEncoder();
         _requireLineTerminator = settings.RequireLineTerminator;
         _removeLineTerminator = settings.RemoveLineTerminators;
         _hasher = hashAlgorithmFactory() ?? throw new ApplicationException($"{nameof(hashAlgorithmFactory)} returned a null instance.");
         _hashByteBuffer = new byte[settings.Encoding.GetMaxByteCount(CHAR_BUFFER_SIZE)];
      }

      public long TotalBytesRead { get; private set; }
      public string Hash { get; private set; }
      public bool EndOfStream { get; private set; }

      public long StartPosition { get; private set; } = UNINITIALIZED_POSITION;

      /// <summary>
      /// Example: start 100, then UTF-8 lines "ab\n" and "c\r\n" add 3 and 3 bytes, giving
      /// EndPosition 106.
      /// </summary>
      public long EndPosition =>
         StartPosition == UNINITIALIZED_POSITION
         ? UNINITIALIZED_POSITION
         : StartPosition + TotalBytesRead;

      public string ReadLine()
      {
         if (_hashComputed) { return null; }

         // Set only once, so later calls keep the position where the first line began.
         if (StartPosition == UNINITIALIZED_POSITION) { StartPosition = _reader.BaseStream.Position; }

         // Declared outside the refill loop so a CR at the end of one buffer still pairs with an
         // LF at the start of the next.
         var foundCr = false;
         bool foundLineTerminator;
         do
         {
            foundLineTerminator = false;
            if (!HasUnreadCharsInBuffer)
            {
               _charsLastRead = _reader.Read(_readBuffer, 0, CHAR_BUFFER_SIZE);
               if (_charsLastRead <= 0)
               {
                  // A zero-byte block marks the hash as started, so ComputeHash still finalizes
                  // and yields the hash of empty input.
                  if (!_hashStarted)
                  {
                     // Processing an empty file
                     _hasher.TransformBlock(_hashByteBuffer, 0, 0, _hashByteBuffer, 0);
                     _hashStarted = true;
                  }

                  // Whatever partial line sits in _lineBuffer is judged below.
                  EndOfStream = true;
                  break;
               }
               _readBufferPos = 0;
            }

            if (!_preambleCounted && _reader.PreambleDone)
            {
               // Must handle ReadLine() being called multiple times, but counting the preamble only once.
               TotalBytesRead += _reader.PreambleLength;
               _preambleCounted = true;

               if (_reader.PreambleLength > 0)
               {
                  // Preamble bytes are hashed before any line bytes, matching their order in the
                  // stream.
                  _hasher.TransformBlock(_reader.PreambleBytes, 0, _reader.PreambleLength, _hashByteBuffer, 0);
                  _hashStarted = true;
               }
            }

            do
            {
               var ch = _readBuffer[_readBufferPos];

               if (foundCr && ch != '\n')
               {
                  // '\r', not followed by '\n', indicates a line terminated by CR.
                  foundCr = false;
                  foundLineTerminator = true;
                  break;
               }

               // The char after a lone CR never reaches here; it stays in the buffer to begin the
               // next call's line.
               _readBufferPos++;
               _lineBuffer.Append(ch);

               if (ch == '\r')
               {
                  foundCr = true;
               }
               else if (ch == '\n')
               {
                  foundLineTerminator = true;
               }
            } while (!foundLineTerminator && HasUnreadCharsInBuffer);
         }
         while (!foundLineTerminator);

         var line = _lineBuffer.ToString();
         _lineBuffer.Clear();

         // A trailing unterminated line is discarded before it is hashed or counted, so
         // EndPosition stays at the end of the last complete line.
         if (_requireLineTerminator && !line.EndsWith('\r') && !line.EndsWith('\n'))
         {
            return null;
         }

         // Only an end of stream with nothing read leaves an empty line here.
         if (line.Length == 0)
         {
            return null;
         }

         var bufferHashingPos = 0;
         using (var reader = new StringReader(line))
         {
            while (bufferHashingPos < line.Length)
            {
               var charsPulled = reader.Read(_hashCharBuffer, 0, CHAR_BUFFER_SIZE);
               bufferHashingPos += charsPulled;
               // flush is true on the last piece so no encoder state carries into the next line;
               // TotalBytesRead counts these re-encoded bytes.
               var byteCount = _encoder.GetBytes(_hashCharBuffer, 0, charsPulled, _hashByteBuffer, 0, bufferHashingPos == line.Length);
               TotalBytesRead += byteCount;
               _hasher.TransformBlock(_hashByteBuffer, 0, byteCount, _hashByteBuffer, 0);
               _hashStarted = true;
            }
         }

         // Trimming happens after hashing, so the hash and byte count still include the
         // terminators.
         return
            _removeLineTerminator
            ? line.TrimEnd('\r', '\n')
            : line;
      }

      private bool HasUnreadCharsInBuffer => _readBufferPos < _charsLastRead;

      public void ComputeHash()
      {
         if (_hashComputed) { return; }

         // Set first, so repeat calls do nothing; if nothing was ever hashed, Hash stays null.
         _hashComputed = true;

         // Prevents an exception from being raised in an empty file
         if (_hashStarted)
         {
            _hasher.TransformFinalBlock(_hashByteBuffer, 0, 0);
            Hash = new HexByteString(_hasher.Hash).ToString();
         }
      }

      public void Dispose()
      {
         _reader.Dispose();
         _hasher.Dispose();
      }
   }
}
