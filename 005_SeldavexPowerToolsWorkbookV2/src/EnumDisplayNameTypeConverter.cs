using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace Seldavex.PowerTools.ComponentModel
{
    /// <summary>
    /// Converts enum values to and from their display names: the Name of a [Display] attribute on
    /// the member where there is one, the member name otherwise.
    /// </summary>
    internal class EnumDisplayNameTypeConverter : EnumConverter
    {
        public EnumDisplayNameTypeConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
            {
                var field = EnumType.GetField(Enum.GetName(EnumType, value) ?? string.Empty);
                var display = field?.GetCustomAttribute<DisplayAttribute>();
                if (display?.GetName() != null)
                    return display.GetName();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                foreach (var field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var display = field.GetCustomAttribute<DisplayAttribute>();
                    if (display?.GetName() != null && string.Equals(display.GetName(), text, StringComparison.Ordinal))
                        return field.GetValue(null);
                }
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
