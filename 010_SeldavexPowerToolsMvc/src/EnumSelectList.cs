using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNetCore.Mvc.Rendering;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// A select list of enum values, shown by their display names.
    /// </summary>
    public class EnumSelectList : SelectList
    {
        private readonly Enum[] _values;

        /// <summary>
        /// All values of <paramref name="enumType"/> except <paramref name="excluded"/>.
        /// </summary>
        public EnumSelectList(Type enumType, params Enum[] excluded)
            : this(Enum.GetValues(enumType).Cast<Enum>().Where(v => !excluded.Contains(v)).ToArray())
        {
        }

        /// <summary>
        /// The given values, in this order.
        /// </summary>
        public EnumSelectList(params Enum[] values)
            : base(values)
        {
            _values = values;
        }

        /// <summary>
        /// The text shown for a value; its display name by default.
        /// </summary>
        protected virtual string GetDisplayValue(Enum value) => value.DisplayName();

        public override IEnumerator<SelectListItem> GetEnumerator()
        {
            return _values.Select(v => new SelectListItem(GetDisplayValue(v), v.ToString(), Equals(v, SelectedValue)))
                .GetEnumerator();
        }
    }
}
