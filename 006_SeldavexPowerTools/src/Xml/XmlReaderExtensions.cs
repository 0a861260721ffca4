using System;
using System.Xml;

namespace Seldavex.PowerTools.Xml
{
    public static class XmlReaderExtensions
    {
        /// <summary>
        /// Helper that advances to the next element.
        /// Similar to <see cref="XmlReader.MoveToContent"/>
        /// but with the intention of skipping all non element.
        /// Unlike <see cref="XmlReader.MoveToContent"/> it 
        /// will read to the end of the XML document.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static bool MoveToNextElement(this XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));
            do
            {
                // At least one Read always happens, so a reader that is already on an element
                // moves to the next one. It returns false at the end of the document.
                if (!reader.Read()) return false;
            }
            while (reader.NodeType != XmlNodeType.Element);
            return true;
        }
    }
}
