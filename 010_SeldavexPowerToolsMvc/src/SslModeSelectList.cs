/*
 * A sealed TLS-mode select list that shows Prefer and Require under fixed labels. It leaves every
 * other mode, Disable included, to the base class's display text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

using Microsoft.AspNetCore.Mvc.Rendering;

using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Mvc
{
    public sealed class SslModeSelectList : TlsConnectionModeSelectList
    {
        protected override string GetDisplayValue(Enum value)
        {
            switch((TlsConnectionMode)value)
            {
                case TlsConnectionMode.Prefer:
                    return "Prefer";

                case TlsConnectionMode.Require:
                    return "Require";

                default: 
                    return base.GetDisplayValue(value);
            }
        }
    }
}
