/*
 * Base class for actions backed by a set of ActionLocalType XML elements. It answers Action's raw
 * name, caption, source and command queries by reading across every element of the set, in set
 * order. The constructor and IFfsXmlWrapper both assign the set through one setter. Copy clones
 * each element and passes the clones, with the destination workbook, to ActionFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType;
using ActionLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType;
using CommandLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType.CommandLocalType;

namespace Seldavex.PowerTools.Workbook.Actions
{
    public abstract class ActionLocalTypeBase : Action, IFfsXmlWrapper<ActionLocalType>
    {
        private IEnumerable<ActionLocalType> _ffsXmlSet;
        protected ActionLocalTypeBase(IEnumerable<ActionLocalType> ffsXmlSet, TableauFile workbook) : base(workbook)
        {
            FfsXmlSet = ffsXmlSet;
        }

        /// <summary>
        /// The value is checked by Guard.AgainstNullOrEmpty and then stored with ToArray, so later
        /// changes to the caller's collection don't alter the set. Null can never be stored,
        /// because ToArray throws on null.
        /// </summary>
        protected IEnumerable<ActionLocalType> FfsXmlSet { get => _ffsXmlSet; set { Guard.AgainstNullOrEmpty(value, nameof(value)); _ffsXmlSet = value.ToArray(); } }
        protected override IEnumerable<XFeatureFlagTypedAttributeList<string>> GetAllRawNames() => FfsXmlSet.Select(a => a.Name);
        protected override IEnumerable<XFeatureFlagTypedAttributeList<string>> GetAllRawCaptions() => FfsXmlSet.Select(a => a.Caption);
        /// <summary>
        /// SelectMany flattens the sources of all elements, so elements with 1 and 2 sources give
        /// 3.
        /// </summary>
        protected override IEnumerable<Physical.ActionListActionSourceGSource> GetAllRawSourceElements() => FfsXmlSet.SelectMany(a => a.Source);
        protected override IEnumerable<CommandLocalType> GetAllRawCommandElements() => FfsXmlSet.SelectMany(a => a.Command);
        protected override Action Copy(TableauFile destination)
        {
            Guard.AgainstNull(destination, nameof(destination));
            return ActionFactory.Create(FfsXmlSet.Select(a => (ActionLocalType)a.Clone()), destination);
        }

        /// <summary>
        /// The explicit interface view routes both get and set through the same checked protected
        /// property.
        /// </summary>
        IEnumerable<ActionLocalType> IFfsXmlWrapper<ActionLocalType>.FfsXmlSet { get => FfsXmlSet; set => FfsXmlSet = value; }
    }
}
