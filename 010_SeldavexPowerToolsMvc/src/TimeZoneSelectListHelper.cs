/*
 * Builds a select list of the host's system time zones, using each zone's Id as the value and
 * DisplayName as the text.
 */
using System;

using Microsoft.AspNetCore.Mvc.Rendering;

namespace Seldavex.PowerTools.Mvc
{
    public static class TimeZoneSelectListHelper
    {
        public static SelectList GetSelectList()
        {
            return new SelectList(TimeZoneInfo.GetSystemTimeZones(), nameof(TimeZoneInfo.Id), "DisplayName");
        }        
    }
}
