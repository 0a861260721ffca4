/*
 * Exception for an unsupported feature or product version. The version overloads build a message
 * with the product and build versions on separate lines. A decimal version is first turned into a
 * string with XmlCulture. The protected constructor supports serialization.
 */
using System;
using System.Runtime.Serialization;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Workbook
{
   [Serializable()]
   public sealed class FeatureNotSupportedException : Exception
   {
      public FeatureNotSupportedException() { }
      public FeatureNotSupportedException(string message) : base(message) { }
      public FeatureNotSupportedException(string message, Exception inner) : base(message, inner) { }
      public FeatureNotSupportedException(decimal version, string buildVersion) 
         : this(version.ToString(TableauCulture.XmlCulture), buildVersion) { }
      public FeatureNotSupportedException(string version, string buildVersion)
         : base(string.Format("The Tableau version is not supported.{0}Product version: {1}{0}Build version: {2}", Environment.NewLine, version ?? "<null>", buildVersion ?? "<null>"))
      { }
      
      protected FeatureNotSupportedException(
         System.Runtime.Serialization.SerializationInfo info, 
         System.Runtime.Serialization.StreamingContext context) 
         : base(info, context) { }
   }
}
