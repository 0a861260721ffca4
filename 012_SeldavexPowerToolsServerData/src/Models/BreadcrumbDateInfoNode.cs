/*
 * Breadcrumb node labelled by a date, which is formatted on each read after non-local values are
 * converted to local time.
 */
using System;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Models;

public class BreadcrumbDateInfoNode : IBreadcrumbInfoNode
{
    public BreadcrumbDateInfoNode(DateTime? date, long? id)
    {
        Date = date;
        Id = id;
    }

    public DateTime? Date { get; }

    public long? Id { get; }

    public string Name {
        get {
            // ConvertTimeFromUtc rejects Local-kind values, so those values and null skip
            // conversion. Only this branch passes the Id text, or an empty string when Id is null.
            if (Date == null || Date.Value.Kind == DateTimeKind.Local) return Date.ToDisplayString(Id?.ToString() ?? "");
            return TimeZoneInfo.ConvertTimeFromUtc(Date.Value, TimeZoneInfo.Local).ToDisplayString("");
        }
    }
}
