/*
 * Compares text styles by value over seven properties, so distinct style objects with matching
 * settings collapse in sets and dictionaries; Instance is a shared comparer.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook {
	public class FormattedTextStyleComparer : IEqualityComparer<IFormattedTextStyle> {
		public static FormattedTextStyleComparer Instance = new FormattedTextStyleComparer();

		public bool Equals(IFormattedTextStyle x, IFormattedTextStyle y) {
			if (ReferenceEquals(x, y)) return true;
			if (x == null || y == null) return false;

			// Font colours are compared by their ARGB integer, and two null colours count as
			// equal.
			return x.Alignment == y.Alignment && x.Bold == y.Bold && x.FontColor?.ToArgb() == y.FontColor?.ToArgb() && x.FontName == y.FontName && x.FontSize == y.FontSize && x.Italic == y.Italic && x.Underline == y.Underline;
		}

		public int GetHashCode(IFormattedTextStyle obj) {
			if (obj == null) return 0;
			
			// XORs the per-property hashes, hashing colour through ARGB just as Equals compares
			// it, and a null property adds 0.
			return GetHashCodeOrDefault(obj.Alignment, 0) ^ 
						 GetHashCodeOrDefault(obj.Bold, 0) ^ 
						 GetHashCodeOrDefault(obj.FontColor?.ToArgb(), 0) ^ 
						 GetHashCodeOrDefault(obj.FontName, 0) ^ 
						 GetHashCodeOrDefault(obj.FontSize, 0) ^ 
						 GetHashCodeOrDefault(obj.Italic, 0) ^ 
						 GetHashCodeOrDefault(obj.Underline, 0);
		}

		private int GetHashCodeOrDefault(object obj, int defaultHashCode = 0) {
			if (obj == null) return defaultHashCode;
			
			return obj.GetHashCode();
		}
	}
}
