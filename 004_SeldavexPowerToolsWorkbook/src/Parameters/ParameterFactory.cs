/*
 * Picks the `Parameter` subclass for a group of columns. The choice comes from the first column
 * whose data-type attribute parses to a `ColumnDataType`, and the whole group is passed to that
 * subclass. A null or empty group is rejected by the guard. A group with no parsable type, or with
 * a type outside the six handled, throws `InvalidOperationException`.
 */
using System.Collections;

namespace Seldavex.PowerTools.Workbook.Parameters;

static class ParameterFactory
{
	[System.Reflection.Obfuscation(Exclude = true)]
	public static Parameter Create(IEnumerable<Physical.Column> ffsXmlSet)
	{
		Guard.AgainstNullOrEmpty((IEnumerable) ffsXmlSet, nameof(ffsXmlSet));
		ColumnDataType? dataType = null;
		// If the first column lacks a data type and the second says integer, the loop stops there
		// and an `IntegerParameter` is built.
		foreach(Physical.Column column in ffsXmlSet)
		{
			dataType = column.DataType.DefaultParsableValue<ColumnDataType>();
			if (dataType.HasValue)
			{
				break;
			}
		}
		
		if (dataType.HasValue)
		{
			switch (dataType.Value)
			{
				case ColumnDataType.Boolean:
					return new BooleanParameter(ffsXmlSet);
				case ColumnDataType.Float:
					return new FloatParameter(ffsXmlSet);
				case ColumnDataType.Integer:
					return new IntegerParameter(ffsXmlSet);
				case ColumnDataType.String:
					return new StringParameter(ffsXmlSet);
				case ColumnDataType.Date:
					return new DateParameter(ffsXmlSet);
				case ColumnDataType.DateTime:
					return new DateTimeParameter(ffsXmlSet);
			}
		}
		throw new InvalidOperationException(@$"Data type not supported. {dataType}");
	}
}
