using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// Finds the UTC span a log file covers from the first parseable timestamp near its start and
    /// the last one near its end, without reading the whole of a large file.
    /// </summary>
    public class LogRangeParser
    {
        private readonly ILogger _logger;

        public LogRangeParser(ILogger logger)
        {
            _logger = Guard.AgainstNull(logger, nameof(logger));
        }

        /// <summary>
        /// Returns null whenever the range can't be established (no timestamp, a parse failure,
        /// cancellation or an I/O error). Callers then include the source instead of filtering it
        /// out.
        /// </summary>
        public DateRange? TryParseDateRangeUtcFromFile<TLogMessage>(ILogSource source, ILogParser<TLogMessage> parser, CancellationToken cancel) where TLogMessage : ILogMessage
        {
            try
            {
                // Step 1: Read the head of the file in search of the timestamp (limit scan to n lines)
                const int headLineLimit = 100;

                var headLineCount = 0;
                DateTime? timestampHead = null;
                Exception? parseExceptionHead = null;

                // Step 2: Once the head scan has finished, seek to the end, and limit that scan
                //         to the last n bytes.
                const int tailByteLimit = 100000;
                const int tailLineLimit = 100;
                
                var tailSeeked = false;
                var tailLines = new Queue<string>(tailLineLimit); // This collects lines we read at the end of the file, before we finished finding the timestamp

                // Open in read-only mode and read all lines
                using (var rawStream = source.FileName.GetReadOnlyFileStream(FileShare.Read, _logger))
                using (var stream = new StreamReader(rawStream))
                {
                    // Read lines until we reach the end or find the timestamp
                    string line;
                    while ((line = stream.ReadLine()) != null)
                    {
                        if (cancel.IsCancellationRequested)
                            return null;

                        // Head lines that fail to parse fall through into the tail buffer. The
                        // line that yields the head timestamp is skipped by the continue, so it is
                        // never buffered.
                        if (timestampHead == null && headLineCount < headLineLimit)
                        {
                            // Scan the head of the file searching for the timestamp
                            try
                            {
                                timestampHead = parser.TryParseTimestampUtc(line, source);
                                if (timestampHead != null)
                                {
                                    // A later successful parse clears an earlier exception. Only
                                    // an exception with no successful line after it is rethrown.
                                    parseExceptionHead = null;
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                parseExceptionHead = ex;
                            }

                            headLineCount++;
                        }
                        else if (!tailSeeked)
                        {
                            // The head scan is finished, so seek to the end of the file and
                            // rewind by a defined number of bytes where we will resume the scan
                            
                            tailSeeked = true;
                            // Files of at most 100000 bytes are never seeked. Reading just carries
                            // on, and every remaining line goes into the tail buffer.
                            if (rawStream.Length > tailByteLimit)
                            {
                                // The line in hand is dropped by the continue. The new position
                                // usually falls mid-line, so the next line read may be a fragment.
                                // It is the oldest buffered line, so it is parsed only if every
                                // newer line fails.
                                rawStream.Position = rawStream.Length - tailByteLimit;
                                stream.DiscardBufferedData(); // Discard internal buffer allowing us to seek
                                continue;
                            }
                        }

                        // It is possible that we reached the end of file while searching the
                        // head of the file for the timestamp. We need to buffer the last line we
                        // read, and at the very end, use it as the end timestamp (using the last
                        // line and the head timestamp found above).
                        if (tailLines.Count > tailLineLimit)
                            tailLines.Dequeue();
                        // The oldest line drops out first, so only the lines nearest the end of
                        // the file are kept.
                        tailLines.Enqueue(line);
                    }
                }

                // There was a parse exception while scanning the head and the tail wasn't searched.
                if (parseExceptionHead != null)
                {
                    throw parseExceptionHead;
                }
                
                if (timestampHead == null)
                {
                    // We never found a timestamp for this file, so return an empty range. This
                    // means it will be included in results as a sort of "catch all" or
                    // "unsupported log file".
                    return null;
                }

                // Walk backwards through the tail lines and parse them, ignoring all parsing
                // errors. Just keep walking backwards until we find a timestamp. Typically we
                // expect to find as we are reading JSON and usually we are just reading the
                // closing brace of the JSON doc.
                
                DateTime? timestampTail = null;

                // Also reached when the head timestamp came from the very last line, because that
                // line is never buffered.
                if (tailLines.Count == 0)
                {
                    // There were too few lines in the log file image to seek to the end of it and
                    // so the stream never reached the end of the file and we never populated the
                    // last lines buffer.
                    timestampTail = timestampHead; // We don't want to read the file twice, so we'll just guess the range is just one line.
                }
                else
                {
                    // Attempt to parse the last lines we buffered
                    Exception? parseExceptionTail = null;
                    // Newest first, so the timestamp found is the latest parseable one. A parse
                    // failure on a newer line is forgiven if an older line parses.
                    foreach (var tailLine in tailLines.Reverse())
                    {
                        if (cancel.IsCancellationRequested)
                            return null;

                        try
                        {
                            timestampTail = parser.TryParseTimestampUtc(tailLine, source);
                            if (timestampTail != null)
                            {
                                parseExceptionTail = null;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            parseExceptionTail = ex;
                        }
                    }

                    if (parseExceptionTail != null)
                        throw parseExceptionTail;
                    
                    if (timestampTail == null)
                    {
                        // Couldn't find a timestamp in the tail either
                        return null;
                    }
                }

                // This isn't likely to matter since logs are in strict time order, but just in
                // case the file is internally corrupt, we need to make sure we return in order
                
                var min = DateTimeHelper.Min(timestampHead.Value, timestampTail.Value);
                var max = DateTimeHelper.Max(timestampHead.Value, timestampTail.Value);
                return new DateRange(min, max);
            }
            catch (Exception ex)
            {
                // Cancellation isn't logged as an error, but it still returns null, the same as an
                // unknown range.
                if (!(ex is OperationCanceledException)) 
                    _logger.LogError(ex, "Error parsing the head/tail timestamp range of log source {file}. Log source will be included.", source.FileName);

                // There was an error finding the range from this file, entire range is unknown and
                // should be included.
                return null;
            }
        }
    }
}
