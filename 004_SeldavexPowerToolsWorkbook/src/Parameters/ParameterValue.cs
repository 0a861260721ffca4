/*
 * Base for a single parameter value: an untyped `Value` plus an optional alias. Subclasses render
 * it as text, and the XML form defaults to that same text.
 */
namespace Seldavex.PowerTools.Workbook.Parameters;

public abstract class ParameterValue
{
	protected ParameterValue(string? alias)
	{
		this.Alias = alias;
	}

	public string? Alias { get; set; }
	internal object? Value { get; set; }
	internal abstract string? GetValueString();
	internal virtual string? GetValueStringForXml()
	{
		return GetValueString();
	}

	/// <summary>
	/// For value text "5" with alias "Five", this returns "5 (Alias: Five)"; with no alias, just
	/// "5".
	/// </summary>
	public override string ToString()
	{
		string result = GetValueString();
		if (this.Alias != null)
		{
			result = $"{result} (Alias: {Alias})";
		}
		return result;
	}
}
