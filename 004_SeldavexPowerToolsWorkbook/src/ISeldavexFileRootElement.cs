using System.Collections.Generic;
using System.IO.Compression;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook;

/// <summary>
/// Contract for the object that sits at the top of a workbook file's XML tree, so callers can
/// release it without knowing the concrete type.
/// </summary>
public interface ISeldavexFileRootElement
{
    /// <summary>
    /// Declared here as well as on the implementing types so the root can be released through this
    /// interface alone.
    /// </summary>
    void Dispose();

    /// <summary>The root's XML element (the typed wrapper's <c>Untyped</c>).</summary>
    XElement Untyped { get; }

    /// <summary>The document format version attribute ("version").</summary>
    XFeatureFlagTypedAttributeList<string> Version { get; }

    /// <summary>The document-format-change-manifest children.</summary>
    IList<DocumentManifest> DocumentFormatChangeManifest { get; }
}
