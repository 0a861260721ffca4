/*
 * Options for HashingLineReader, with every flag false by default.
 */
using System.Text;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
   internal struct HashingLineReaderSettings
   {
      private Encoding _encoding;
      /// <summary>
      /// An unset or null encoding reads back as UTF-8.
      /// </summary>
      public Encoding Encoding { get => _encoding ?? Encoding.UTF8; set => _encoding = value; }
      public bool LeaveOpen { get; set; }
      public bool DetectEncodingFromByteOrderMarks { get; set; }
      public bool RequireLineTerminator { get; set; }
      public bool RemoveLineTerminators { get; set; }
   }
}
