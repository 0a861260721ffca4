using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
	/// <summary>
	/// Describes options to use when traversing an object tree.
	/// </summary>
	public struct TraversalOptions
	{
		/// <summary>
		/// The traversal order.
		/// </summary>
		public TraversalStyle Style { get; set; }

		/// <summary>
		/// Whether or not duplicate nodes should be visited.
		/// </summary>
		public bool IncludeDuplicates { get; set; }
	}
}
