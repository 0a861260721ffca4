/*
 * Declares the field attribute whose Value EnumExtensions reads to map enum members to and from
 * their strings.
 */
using System;

namespace Seldavex.PowerTools
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SeldavexValueAttribute : Attribute
    {
        public SeldavexValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
