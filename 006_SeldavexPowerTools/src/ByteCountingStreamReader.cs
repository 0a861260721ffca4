using System;
using System.IO;
using System.Text;

namespace Seldavex.PowerTools;

/// <summary>
/// Reads text from a stream like <see cref="StreamReader"/>, but keeps count of the bytes behind every
/// character, so a reader of log files can tell the exact byte offset where it stopped. It also tells
/// whether the stream began with a preamble (byte order mark) and which bytes that was.
/// </summary>
public sealed class ByteCountingStreamReader : IDisposable
{
    private const int DefaultBufferSize = 1024;

    private readonly bool _leaveOpen;
    private readonly byte[] _byteBuffer;
    private readonly char[] _charBuffer;
    // The number of bytes that made each decoded char; a char that completed a multi-byte sequence
    // carries all of its bytes, the first char of a surrogate pair carries none.
    private readonly int[] _charByteCounts;
    private Encoding _encoding;
    private Decoder _decoder;
    private bool _detectEncoding;
    private int _byteLength;
    private int _bytePosition;
    private int _charLength;
    private int _charPosition;
    private int _pendingBytes;
    private bool _preambleCounted;
    private bool _endOfBytes;
    private bool _disposed;

    public ByteCountingStreamReader(Stream stream, Encoding encoding)
        : this(stream, encoding, true, DefaultBufferSize, false)
    {
    }

    public ByteCountingStreamReader(Stream stream, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize, bool leaveOpen)
    {
        BaseStream = Guard.AgainstNull(stream, nameof(stream));
        _encoding = Guard.AgainstNull(encoding, nameof(encoding));
        Guard.AgainstNumbersLessThanOrEqualToZero(bufferSize, nameof(bufferSize));
        if (!stream.CanRead)
        {
            throw new ArgumentException("The stream cannot be read.", nameof(stream));
        }

        _decoder = encoding.GetDecoder();
        _detectEncoding = detectEncodingFromByteOrderMarks;
        _leaveOpen = leaveOpen;
        _byteBuffer = new byte[Math.Max(bufferSize, 4)];
        _charBuffer = new char[Math.Max(bufferSize, 4)];
        _charByteCounts = new int[_charBuffer.Length];
        PreambleBytes = Array.Empty<byte>();
    }

    /// <summary>The stream read from.</summary>
    public Stream BaseStream { get; }

    /// <summary>True once the start of the stream has been checked for a preamble.</summary>
    public bool PreambleDone { get; private set; }

    /// <summary>The number of preamble bytes found at the start (0 when there was none).</summary>
    public int PreambleLength => PreambleBytes.Length;

    /// <summary>The preamble bytes found at the start.</summary>
    public byte[] PreambleBytes { get; private set; }

    /// <summary>True when every char has been read.</summary>
    public bool EndOfStream => !FillChars();

    /// <summary>
    /// Reads up to <paramref name="count"/> chars into the buffer and returns how many were read,
    /// 0 at the end of the stream.
    /// </summary>
    public int Read(char[] buffer, int index, int count)
    {
        Guard.AgainstNull(buffer, nameof(buffer));
        if (index < 0 || count < 0 || index + count > buffer.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(count));
        }

        var read = 0;
        while (read < count && FillChars())
        {
            var available = Math.Min(_charLength - _charPosition, count - read);
            Array.Copy(_charBuffer, _charPosition, buffer, index + read, available);
            _charPosition += available;
            read += available;
        }

        return read;
    }

    /// <summary>
    /// Reads the next line and returns it without its terminator, or null at the end of the stream.
    /// <paramref name="lineWithFlush"/> is the line with the terminator ("\n", "\r\n" or "\r") that
    /// ended it, or empty when the stream ended before a terminator (a line still being written).
    /// <paramref name="positionAfterLine"/> is the number of bytes the line took in the stream,
    /// terminator included, and for the first line also the preamble; summed over the lines read it
    /// gives the offset where reading stopped.
    /// </summary>
    public string ReadLine(out string lineWithFlush, out long positionAfterLine)
    {
        lineWithFlush = null;
        positionAfterLine = 0;

        if (!FillChars())
        {
            return null;
        }

        if (!_preambleCounted)
        {
            positionAfterLine += PreambleLength;
            _preambleCounted = true;
        }

        var line = new StringBuilder();
        string terminator = null;
        while (terminator == null && FillChars())
        {
            var ch = _charBuffer[_charPosition];
            positionAfterLine += _charByteCounts[_charPosition];
            _charPosition++;

            if (ch == '\n')
            {
                terminator = "\n";
            }
            else if (ch == '\r')
            {
                terminator = "\r";
                if (FillChars() && _charBuffer[_charPosition] == '\n')
                {
                    positionAfterLine += _charByteCounts[_charPosition];
                    _charPosition++;
                    terminator = "\r\n";
                }
            }
            else
            {
                line.Append(ch);
            }
        }

        var text = line.ToString();
        lineWithFlush = terminator == null ? string.Empty : text + terminator;
        return text;
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        if (!_leaveOpen)
        {
            BaseStream.Dispose();
        }
    }

    /// <summary>
    /// Makes sure at least one decoded char is waiting; false at the end of the stream.
    /// </summary>
    private bool FillChars()
    {
        if (_disposed)
        {
            throw new ObjectDisposedException(nameof(ByteCountingStreamReader));
        }

        while (_charPosition >= _charLength)
        {
            _charPosition = 0;
            _charLength = 0;

            if (_bytePosition >= _byteLength)
            {
                if (_endOfBytes)
                {
                    return false;
                }

                _bytePosition = 0;
                _byteLength = BaseStream.Read(_byteBuffer, 0, _byteBuffer.Length);
                if (!PreambleDone)
                {
                    // Read on until the longest preamble (4 bytes) can be compared.
                    while (_byteLength < 4)
                    {
                        var more = BaseStream.Read(_byteBuffer, _byteLength, _byteBuffer.Length - _byteLength);
                        if (more == 0)
                        {
                            break;
                        }

                        _byteLength += more;
                    }

                    CheckPreamble();
                }

                if (_byteLength == 0)
                {
                    _endOfBytes = true;
                    FlushDecoder();
                    return _charLength > 0;
                }
            }

            // Decode one byte at a time to know which bytes made which char.
            while (_bytePosition < _byteLength && _charLength <= _charBuffer.Length - 2)
            {
                _decoder.Convert(_byteBuffer, _bytePosition, 1, _charBuffer, _charLength, 2, false, out _, out var charsUsed, out _);
                _bytePosition++;
                _pendingBytes++;
                AddDecodedChars(charsUsed);
            }
        }

        return true;
    }

    private void FlushDecoder()
    {
        if (_pendingBytes == 0)
        {
            return;
        }

        // Bytes left over from an incomplete sequence become replacement chars.
        _decoder.Convert(Array.Empty<byte>(), 0, 0, _charBuffer, 0, _charBuffer.Length, true, out _, out var charsUsed, out _);
        AddDecodedChars(charsUsed);
    }

    private void AddDecodedChars(int charsUsed)
    {
        if (charsUsed == 0)
        {
            return;
        }

        for (var i = 0; i < charsUsed; i++)
        {
            _charByteCounts[_charLength + i] = i == charsUsed - 1 ? _pendingBytes : 0;
        }

        _charLength += charsUsed;
        _pendingBytes = 0;
    }

    private void CheckPreamble()
    {
        PreambleDone = true;

        if (_detectEncoding)
        {
            var detected = DetectEncoding();
            if (detected != null)
            {
                _encoding = detected;
                _decoder = detected.GetDecoder();
            }
        }

        var preamble = _encoding.GetPreamble();
        if (preamble.Length > 0 && _byteLength >= preamble.Length && _byteBuffer.AsSpan(0, preamble.Length).SequenceEqual(preamble))
        {
            PreambleBytes = preamble;
            _bytePosition = preamble.Length;
        }
    }

    private Encoding DetectEncoding()
    {
        var bytes = _byteBuffer.AsSpan(0, _byteLength);
        if (bytes.StartsWith(new byte[] { 0xFF, 0xFE, 0x00, 0x00 }))
        {
            return new UTF32Encoding(false, true);
        }

        if (bytes.StartsWith(new byte[] { 0xFF, 0xFE }))
        {
            return new UnicodeEncoding(false, true);
        }

        if (bytes.StartsWith(new byte[] { 0xFE, 0xFF }))
        {
            return new UnicodeEncoding(true, true);
        }

        if (bytes.StartsWith(new byte[] { 0xEF, 0xBB, 0xBF }))
        {
            return new UTF8Encoding(true);
        }

        return null;
    }
}
