/*
 * Typed base for keyed settings: it reads a value from a dictionary by Key, passes through values
 * already of T, and turns strings into T through the subclass's Parse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Seldavex.PowerTools.Configuration
{
    public abstract class Setting<T>: Setting, ISetting<T>
    {
        protected Setting(string key, [AllowNull] T defaultValue = default) : base(key, defaultValue)
        {
            
        }

        public override object Deserialize(object value)
        {
            if (value == null) return null;

            var type = value.GetType();
            // For T = int?, a boxed int matches Nullable.GetUnderlyingType and is returned as-is.
            if (type == typeof(T) || type == Nullable.GetUnderlyingType(typeof(T))) return value;
            else if (type == typeof(string)) return Parse((string) value);
            else throw new ArgumentException($"Could not deserialize object of type {type}, expected {typeof(T)} or a string to parse from.");
        }

        public override object DeserializeProperty(IDictionary<string, object> values)
        {
            // A missing dictionary or key yields DefaultValue, but a key stored with null returns
            // null.
            if (values == null) return DefaultValue;
            if (!values.ContainsKey(Key)) return DefaultValue;
            return Deserialize(values[Key]);
        }

        protected abstract T Parse(string text);

        /// <summary>
        /// Hides the base property and casts it to T.
        /// </summary>
        public new T DefaultValue
        {
            [return: MaybeNull]
            get => (T) base.DefaultValue;
        }

        public virtual object Serialize(T value)
        {
            return base.Serialize(value);
        }
    }
}
