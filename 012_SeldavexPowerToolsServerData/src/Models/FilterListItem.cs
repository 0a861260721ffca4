/*
 * Immutable name/ID pair with value equality, where Equals, GetHashCode and the == and !=
 * operators all compare both strings ordinally.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Data.Models
{
  public class FilterListItem
  {
    /// <summary>
    /// Null arguments become empty strings, so a null and an empty name give equal items.
    /// </summary>
    public FilterListItem (string name, string id)
    {
      Name = name ?? string.Empty;
      Id = id ?? string.Empty;
    }

    public string Name { get; }
    public string Id { get; }

    public override string ToString ()
    {
      return $"{Name} (ID: {Id})";
    }

    public override bool Equals (object obj)
    {
      return obj is FilterListItem item &&
             Name == item.Name &&
             Id == item.Id;
    }

    public override int GetHashCode ()
    {
      // Unchecked lets the multiplications wrap on overflow instead of throwing.
      unchecked
      {
        var hashCode = -2128831035;
        hashCode = (hashCode * 16777619) ^ (Name != null ? Name.GetHashCode(StringComparison.Ordinal) : 0);
        hashCode = (hashCode * 16777619) ^ (Id != null ? Id.GetHashCode(StringComparison.Ordinal) : 0);
        return hashCode;
      }
    }

    public static bool operator == (FilterListItem left, FilterListItem right)
    {
      // The default comparer handles nulls before calling Equals, so two null operands are equal
      // and null against an item is not.
      return EqualityComparer<FilterListItem>.Default.Equals(left, right);
    }

    public static bool operator != (FilterListItem left, FilterListItem right)
    {
      return !(left == right);
    }
  }
}
