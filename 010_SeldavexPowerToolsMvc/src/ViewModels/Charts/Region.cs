namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	/// <summary>
	/// A band from Start to End on the named axis.
	/// </summary>
	public class Region
	{
		public decimal Start { get; set; }

		public decimal End { get; set; }

		/// <summary>
		/// Sort of axis on which this item resides
		/// </summary>
		public string Axis { get; set; }

		public string Class { get; set; }
	}
}
