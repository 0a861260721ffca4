/*
 * Builds one SSAttribute through chained calls that each change the same instance and return the
 * builder, so a later setting overwrites an earlier one; ToSSAttribute hands out that instance.
 */
namespace Seldavex.PowerTools.SimpleSchemaV2.Builders
{
    public class SSAttributeBuilder
    {
        private readonly SSAttribute _attr;

        public SSAttributeBuilder()
        {
            _attr = new SSAttribute();
        }

        public SSAttributeBuilder LocalName(string name)
        {
            _attr.LocalName = name;
            return this;
        }

        public SSAttributeBuilder NamespaceUri(string uri)
        {
            _attr.NamespaceUri = uri;
            return this;
        }

        /// <summary>
        /// None drops the whole value, including any enum list or boolean tokens; any other type
        /// creates the value on demand, and Boolean also resets the tokens to "true" and "false".
        /// </summary>
        public SSAttributeBuilder DataType(SSDataType dataType)
        {
            if (dataType == SSDataType.None)
            {
                _attr.Value = null;
            }
            else
            {
                EnsureValue();
                _attr.Value.DataType = dataType;

                if (dataType == SSDataType.Boolean)
                {
                    _attr.Value.BoolTrueValue = "true";
                    _attr.Value.BoolFalseValue = "false";
                }
            }
            return this;
        }

        /// <summary>
        /// Runs DataType first so the value exists and is boolean, then replaces the default tokens
        /// with the given ones.
        /// </summary>
        public SSAttributeBuilder Boolean(string trueValue, string falseValue)
        {
            DataType(SSDataType.Boolean);
            _attr.Value.BoolTrueValue = trueValue;
            _attr.Value.BoolFalseValue = falseValue;
            return this;
        }

        /// <summary>
        /// Marks the value, not the attribute, as optional, creating the value if needed; Optional
        /// below marks the attribute itself.
        /// </summary>
        public SSAttributeBuilder Nillable()
        {
            EnsureValue();
            _attr.Value.IsOptional = true;
            return this;
        }

        public SSAttribute ToSSAttribute()
        {
            return _attr;
        }

        public SSAttributeBuilder Optional()
        {
            _attr.IsOptional = true;
            return this;
        }

        public SSAttributeBuilder Enum(params string[] enumValues)
        {
            EnsureValue();
            // Clearing first makes each call replace the earlier enum list rather than add to it;
            // a call with no arguments leaves no enum values.
            _attr.Value.EnumValues.Clear();
            foreach (string item in enumValues)
            {
                _attr.Value.AppendEnumValue(item, null);
            }
            return this;
        }

        void EnsureValue()
        {
            if (_attr.Value == null) { _attr.Value = new SSValue(); }
        }

        public override string ToString()
        {
            return _attr.ToString();
        }
    }
}
