/*
 * Models a true/false parameter. The constructor reads the current value and optional display
 * aliases for true and false from the first stored column. Save rewrites every column the base
 * class produces, writing a list domain, the current value as both value and formula, a fixed
 * two-member list, and an aliases element only when an alias exists. GetCurrentValueString and
 * GetCurrentValueAlias supply the per-value text that Save writes.
 */
using System.Collections.Generic;
using System.Linq;
namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class BooleanParameter : Parameter
    {
        public string TrueValueAlias
        {
            get;
            set;
        }

        public string FalseValueAlias
        {
            get;
            set;
        }

        public bool CurrentValue
        {
            get;
            set;
        }

        public override ColumnDataType DataType
        {
            get { return ColumnDataType.Boolean; }
        }

        public BooleanParameter(string name)
            : base(name)
        {
        }

        internal BooleanParameter(IEnumerable<Physical.Column> ffsXmlSet)
            : base(ffsXmlSet)
        {
            // Only the first column of the set is read; the value is true when ContainsValue
            // reports "true" in it, and false otherwise.
            var xml = ffsXmlSet.First();
            CurrentValue = xml.Value.ContainsValue("true");
            var aliases = xml.Aliases;
            if (aliases != null)
            {
                // Searches every aliases element and takes the first alias whose key holds "true";
                // when there is none, TrueValueAlias stays null.
                var trueAlias = aliases
                    .SelectMany(a => a.Alias.Where(x => x.Key.ContainsValue("true")))
                    .FirstOrDefault();
                if (trueAlias != null)
                {
                    TrueValueAlias = trueAlias.Value.DefaultNonEmptyValue();
                }

                var falseAlias = aliases
                    .SelectMany(a => a.Alias.Where(x => x.Key.ContainsValue("false")))
                    .FirstOrDefault();
                if (falseAlias != null)
                {
                    FalseValueAlias = falseAlias.Value.DefaultNonEmptyValue();
                }
            }
        }

        internal override IEnumerable<Physical.Column> Save()
        {
            var xmlSet = base.Save();
            foreach (var xml in xmlSet)
            {
                // The domain is always written as a list, because the parameter can only take the
                // two members added below.
                xml.ParamDomainType.SetAllOrCreateSingle(AllowedValues.List.GetSeldavexValue());
                xml.Alias.SetAllOrCreateSingle(GetCurrentValueAlias());
                xml.Value.SetAllOrCreateSingle(GetCurrentValueString());
                xml.DefaultFormat.Clear();

                // The formula is the bare literal true or false that matches CurrentValue, tagged
                // with the class value tableau.
                var calculation = new Physical.Column.CalculationLocalType();
                calculation.Class.SetSingleValue("tableau");
                calculation.Formula.SetSingleValue(GetCurrentValueString());
                xml.Calculation = new Physical.Column.CalculationLocalType[] { calculation };

                // Members are always written true first, then false, each carrying its alias
                // property as it currently stands.
                var trueMember = new Physical.Column.MembersLocalType.MemberLocalType();
                trueMember.Alias.SetSingleValue(TrueValueAlias);
                trueMember.Value.SetSingleValue("true");

                var falseMember = new Physical.Column.MembersLocalType.MemberLocalType();
                falseMember.Alias.SetSingleValue(FalseValueAlias);
                falseMember.Value.SetSingleValue("false");

                xml.Members = new Physical.Column.MembersLocalType[] {
                    new Physical.Column.MembersLocalType()
                    {
                        Member = { trueMember, falseMember }
                    }
                };

                // An aliases element is written only when at least one alias is set, with one
                // entry per non-null alias; when neither alias is set, the property is nulled so
                // the column carries no aliases element.
                if (TrueValueAlias != null || FalseValueAlias != null)
                {
                    var aliases = new List<Physical.DataSourceAliases.AliasLocalType>(2);
                    if (TrueValueAlias != null)
                    {
                        var item = new Physical.DataSourceAliases.AliasLocalType();
                        item.Key.SetSingleValue("true");
                        item.Value.SetSingleValue(TrueValueAlias);
                        aliases.Add(item);
                    }
                    if (FalseValueAlias != null)
                    {
                        var item = new Physical.DataSourceAliases.AliasLocalType();
                        item.Key.SetSingleValue("false");
                        item.Value.SetSingleValue(FalseValueAlias);
                        aliases.Add(item);
                    }
                    xml.Aliases = new Physical.DataSourceAliases[] {
                        new Physical.DataSourceAliases() {
                            Alias = aliases
                        }
                    };
                }
                else
                {
                    xml.Aliases = null;
                }
            }

            return xmlSet;
        }

        private string GetCurrentValueString()
        {
            return CurrentValue ? "true" : "false";
        }

        /// <summary>
        /// Returns null when the alias for the current value was never set.
        /// </summary>
        private string GetCurrentValueAlias()
        {
            return CurrentValue ? TrueValueAlias : FalseValueAlias;
        }
    }
}
