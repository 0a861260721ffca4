/*
 * Validation attribute limiting a Tableau workbook name to 256, with the limit exposed as a
 * reusable constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.DataAnnotations
{
    public class TableauWorkbookNameMaxLengthAttribute : MaxLengthAttribute
    {
        public const int MaxLength = 256;

        public TableauWorkbookNameMaxLengthAttribute()
            : base(MaxLength)
        {
        }
    }
}
