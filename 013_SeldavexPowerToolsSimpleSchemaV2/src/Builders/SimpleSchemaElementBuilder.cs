/*
 * Holds the value-related settings shared by element builders and applies them to the
 * ISimpleSchemaElement given at construction; its members return void, so subclasses hide them
 * with chaining versions.
 */
using System;

namespace Seldavex.PowerTools.SimpleSchemaV2.Builders
{
    public abstract class SimpleSchemaElementBuilder
    {
        private readonly ISimpleSchemaElement _el;

        protected ISimpleSchemaElement Element { get { return _el; } }

        public SimpleSchemaElementBuilder(ISimpleSchemaElement element)
        {
            if (element == null) { throw new ArgumentNullException(nameof(element)); }

            _el = element;
        }

        /// <summary>
        /// None removes the value entirely; any other type creates it through the virtual
        /// EnsureValue, and Boolean also sets the default tokens "true" and "false".
        /// </summary>
        public void DataType(SSDataType dataType)
        {
            if (dataType == SSDataType.None)
            {
                _el.Value = null;
            }
            else
            {
                EnsureValue();
                _el.Value.DataType = dataType;

                if (dataType == SSDataType.Boolean)
                {
                    _el.Value.BoolTrueValue = "true";
                    _el.Value.BoolFalseValue = "false";
                }
            }
        }

        /// <summary>
        /// Clears first, so repeated calls replace rather than accumulate; an empty array leaves an
        /// empty list.
        /// </summary>
        protected void Enum(params string[] enumValues)
        {
            EnsureValue();
            _el.Value.EnumValues.Clear();
            foreach (string item in enumValues)
            {
                _el.Value.AppendEnumValue(item, null);
            }
        }

        /// <summary>
        /// Virtual so that subclasses can add side effects; SSElementBuilder uses it to clear the
        /// fragment name.
        /// </summary>
        protected virtual void EnsureValue()
        {
            if (_el.Value == null)
            {
                _el.Value = new SSValue();
            }
        }

        /// <summary>
        /// Overwrites the default tokens that DataType sets.
        /// </summary>
        public void Boolean(string trueValue, string falseValue)
        {
            DataType(SSDataType.Boolean);
            _el.Value.BoolTrueValue = trueValue;
            _el.Value.BoolFalseValue = falseValue;
        }

        public void AnyElements()
        {
            _el.AnyElements = true;
        }

        public void AnyAttributes()
        {
            _el.AnyAttributes = true;
        }
    }

}
