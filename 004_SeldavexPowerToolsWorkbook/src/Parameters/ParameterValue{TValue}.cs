/*
 * Typed view over the base `Value`: the setter stores the value as an object, and the getter casts
 * it back to `TValue`.
 */
namespace Seldavex.PowerTools.Workbook.Parameters;

public abstract class ParameterValue<TValue> : ParameterValue
{
	protected ParameterValue(TValue value, string? alias)
		: base(alias)
	{
		this.Value = value;
	}

	public new TValue Value
	{
		get { return (TValue)base.Value!; }
		set { base.Value = value; }
	}
}
