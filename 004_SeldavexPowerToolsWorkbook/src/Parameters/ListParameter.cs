/*
 * Holds a parameter whose values form a typed collection with one selected current value. When
 * loading, the collection is filled from the first column, and the stored current value is matched
 * against the items by its alias and value string. Removing an item from the collection clears the
 * selection if that item was current, through the ValueRemoved subscription made in both
 * constructors. On save, every column gets the current alias and value plus a single calculation.
 * The member list and aliases are written only when the SaveValueList flag, set by subclasses
 * before this save runs, is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Parameters
{
    public abstract class ListParameter<TValueCollection, TValueCollectionItem, TInnerValue> : Parameter
        where TValueCollection : ParameterValueCollection<TValueCollectionItem, TInnerValue>
        where TValueCollectionItem : ParameterValue<TInnerValue>
    {
        /// <summary>
        /// This is the explicit selection. When it is null, the CurrentValue getter falls back to
        /// the first item.
        /// </summary>
        private TValueCollectionItem _currentItem;

        protected ListParameter(string name) : base(name)
        {
            Values.ValueRemoved += OnValueRemoved;
        }
        protected internal ListParameter(IEnumerable<Physical.Column> ffsXmlSet) : base(ffsXmlSet)
        {
            var column = ffsXmlSet.First();
            // Values comes from the first column only, and it is loaded before the event
            // subscription, so no removal events fire for the initial load.
            Values.Load(column);
            Values.ValueRemoved += OnValueRemoved;

            if (!column.Value.IsNullOrEmpty())
            {
                var currentAlias = column.Alias;
                var currentValue = column.Value;

                // An item matches when both sides have no alias, or the column's alias values
                // contain the item's alias. The column's values must also contain the item's XML
                // value string. For example, an item with no alias and value "5" matches a column
                // with no non-empty alias and value "5".
                var currentItem = Values.FirstOrDefault(x => (string.IsNullOrEmpty(x.Alias) && !currentAlias.NonEmptyAttributeValues().Any()
                || currentAlias.ContainsValue(x.Alias)) && currentValue.ContainsValue(x.GetValueStringForXml()));
                // With no match, _currentItem stays null, so CurrentValue falls back to the first
                // item.
                if (currentItem != null)
                {
                    CurrentValue = currentItem;
                }
            }
        }


        private void OnValueRemoved(object sender, ParameterValueItemRemovedEventArgs<TValueCollectionItem> e)
        {
            // Comparing with the getter means a removed first item that was only the fallback also
            // resets _currentItem. That is harmless, since it is already null.
            if (e.RemovedItem == CurrentValue)
            {
                CurrentValue = default(TValueCollectionItem);
            }
        }


        public abstract TValueCollection Values { get; }

        public TValueCollectionItem CurrentValue
        {
            // An empty collection with no explicit selection yields null.
            get => _currentItem ?? Values.FirstOrDefault();
            set
            {
                // Null is accepted so the selection can be cleared. Any non-null value must
                // already be in Values.
                if (value != null && !Values.Contains(value))
                {
                    throw new ArgumentException("Value not in the Values collection.", nameof(value));
                }

                _currentItem = value;
            }
        }

        internal bool SaveValueList { get; set; }


        internal override IEnumerable<Physical.Column> Save()
        {
            var ffsXmlSet = base.Save();

            foreach (var column in ffsXmlSet)
            {
                // Going through the getter means the first item is saved as the current value when
                // nothing was chosen explicitly.
                TValueCollectionItem currentValue = CurrentValue;

                if (currentValue != null)
                {
                    column.Alias.SetAllOrCreateSingle(currentValue.Alias);
                    column.Value.SetAllOrCreateSingle(currentValue.GetValueStringForXml());
                }
                else
                {
                    // With no values at all, the alias and value attributes are removed from the
                    // column.
                    column.Alias = null;
                    column.Value = null;
                }

                // The calculation is replaced on every save. Its formula is set only when there is
                // a current value.
                var calculation = new Physical.Column.CalculationLocalType();
                calculation.Class.SetSingleValue("tableau");
                if (currentValue != null)
                {
                    calculation.Formula.SetSingleValue(currentValue.GetValueStringForXml());
                }
                column.Calculation = new[] { calculation };

                // When SaveValueList is false, Members and Aliases are left as they were loaded
                // rather than cleared.
                if (SaveValueList)
                {
                    var members = new List<Physical.Column.MembersLocalType.MemberLocalType>(Values.Count);
                    var aliases = new List<DataSourceAliases.AliasLocalType>(Values.Count);

                    foreach (TValueCollectionItem memberValue in Values)
                    {
                        var member = new Physical.Column.MembersLocalType.MemberLocalType();
                        // The member alias is set even when null, while alias entries below are
                        // created only for items that have an alias.
                        member.Alias.SetSingleValue(memberValue.Alias);
                        member.Value.SetSingleValue(memberValue.GetValueStringForXml());
                        members.Add(member);

                        if (memberValue.Alias != null)
                        {
                            var alias = new DataSourceAliases.AliasLocalType();
                            // Each alias entry is keyed by the item's XML value string, the same
                            // string written into the member value.
                            alias.Key.SetSingleValue(memberValue.GetValueStringForXml());
                            alias.Value.SetSingleValue(memberValue.Alias);
                            aliases.Add(alias);
                        }
                    }

                    column.Members = new[] { new Physical.Column.MembersLocalType { Member = members } };
                    // When no item has an alias, Aliases is set to null instead of an empty list.
                    if (aliases.Count > 0)
                    {
                        column.Aliases = new[] { new DataSourceAliases { Alias = aliases } };
                    }
                    else
                    {
                        column.Aliases = null;
                    }
                }
            }

            return ffsXmlSet;
        }
    }
}
