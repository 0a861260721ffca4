using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
   /// <summary>
   /// Lines read from a file in one pass, and where they came from.
   /// </summary>
   public interface IFileChunk
   {
      /// <summary>The lines read.</summary>
      IList<string> Chunk { get; }

      /// <summary>True, if the read reached the end of the file.</summary>
      bool EndOfFileReached { get; }

      /// <summary>Position and hash of the part read.</summary>
      IFileChunkInfo Info { get; }
   }
}
