/*
 * Tags a connection class with the string token that names its connection type.
 */
using System;

namespace Seldavex.PowerTools.Workbook.Connections
{
    internal class SeldavexConnectionTypeAttribute : Attribute
    {
        public SeldavexConnectionTypeAttribute(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }
}
