using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
#nullable disable

   /// <summary>
   /// The chunk from a file. 
   /// </summary>
   public struct FileChunk : IFileChunk
   {
      /// <summary>
      /// The chunks of a file as a list. 
      /// </summary>
      public IList<string> Chunk { get; set; }
      
      /// <summary>
      /// True, if this is the last chunk in the file. 
      /// </summary>
      public bool EndOfFileReached { get; set; }
      
      /// <summary>
      /// The info to open and operate on a portion of a file. 
      /// </summary>
      public IFileChunkInfo Info { get; set; }
   }
}
