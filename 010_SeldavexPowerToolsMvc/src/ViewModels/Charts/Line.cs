namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	/// <summary>
	/// Describes a marker line at Value on the named axis.
	/// </summary>
	public class Line
	{
		public decimal Value { get; set; }

		public string Text { get; set; }

		/// <summary>
		/// Sort of axis on which this item resides
		/// </summary>
		public string Axis { get; set; }

		public string Position { get; set; }

		public string Class { get; set; }
	}
}
