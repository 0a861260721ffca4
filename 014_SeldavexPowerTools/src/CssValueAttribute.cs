/*
 * Declares a field-only attribute, at most one per field, that holds a single string exposed
 * through Value.
 */
using System;

namespace Seldavex.PowerTools
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    internal class CssValueAttribute : Attribute
    {
        public CssValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
