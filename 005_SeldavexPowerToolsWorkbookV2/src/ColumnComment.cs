/*
 * Reads and writes a column comment as formatted text stored in the description elements of a set
 * of raw columns. Reading gathers the formatted text of every description of every column, and
 * writing replaces it in each.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
  internal class ColumnComment : FormattedText
  {
    private readonly IEnumerable<Physical.Column> _columnFfsXmlSet;

    public ColumnComment(IEnumerable<Physical.Column> columnFfsXmlSet, IFormattedTextStringRenderer renderer) :
      base(renderer)
    {
      _columnFfsXmlSet = columnFfsXmlSet;
    }

    protected override IEnumerable<Physical.FormattedText> GetExisting()
    {
      return _columnFfsXmlSet.SelectMany(c => c.Desc).SelectMany(d => d.FormattedText);
    }

    protected override void SetExisting(Physical.FormattedText ft)
    {
      foreach (Physical.Column column in _columnFfsXmlSet)
      {
        column.UpdateColumn(
          col =>
          {
            // A description always exists by the time the loop runs, so the lambda reports a
            // change on every call, even when the text is unchanged.
            const bool fieldChanged = true;
            bool modified = false;
            if (col.Desc.IsNullOrEmpty())
            {
              col.Desc = new[] { new Physical.Column.DescLocalType() };
              modified |= fieldChanged;
            }

            foreach (Physical.Column.DescLocalType desc in col.Desc)
            {
              // Each description gets its own clone, so no two elements share one formatted text
              // object.
              Physical.FormattedText newFt = (Physical.FormattedText)ft.Clone();
              desc.FormattedText = new[] { newFt };
              modified |= fieldChanged;
            }

            return modified;
          });
      }
    }
  }
}
