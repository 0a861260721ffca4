/*
 * Wraps a set of EditGroupActionLocalType XML elements as an action that reports ChangeSetValues.
 * Names, captions and sources are read across every element in set order. The constructor and
 * IFfsXmlWrapper both assign the set through one checking setter. Copy clones each element for a
 * destination workbook via ActionFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType;
using EditGroupActionLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.EditGroupActionLocalType;
using CommandLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType.CommandLocalType;

namespace Seldavex.PowerTools.Workbook.Actions
{
    public class EditGroupAction : Action, IFfsXmlWrapper<EditGroupActionLocalType>
    {
        private IEnumerable<EditGroupActionLocalType> _ffsXmlSet;
        public override ActionType ActionType { get; } = ActionType.ChangeSetValues;
        internal EditGroupAction(IEnumerable<EditGroupActionLocalType> ffsXmlSet, TableauFile workbook) : base(workbook)
        {
            FfsXmlSet = ffsXmlSet;
        }

        /// <summary>
        /// The value is checked by Guard.AgainstNullOrEmpty and stored as an array, so later
        /// changes to the caller's collection are not seen.
        /// </summary>
        protected IEnumerable<EditGroupActionLocalType> FfsXmlSet { get => _ffsXmlSet; set { Guard.AgainstNullOrEmpty(value, nameof(value)); _ffsXmlSet = value.ToArray(); } }

        protected override IEnumerable<XFeatureFlagTypedAttributeList<string>> GetAllRawNames() => FfsXmlSet.Select(a => a.Name);
        protected override IEnumerable<XFeatureFlagTypedAttributeList<string>> GetAllRawCaptions() => FfsXmlSet.Select(x => x.Caption);
        protected override IEnumerable<Physical.ActionListActionSourceGSource> GetAllRawSourceElements() => FfsXmlSet.SelectMany(a => a.Source);
        protected override IEnumerable<CommandLocalType> GetAllRawCommandElements()
        {
            // No command elements are read from this set, and callers get null here rather than an
            // empty sequence, so they must test for it.
            return null;
        }
        protected override Action Copy(TableauFile destination)
        {
            Guard.AgainstNull(destination, nameof(destination));
            return ActionFactory.Create(FfsXmlSet.Select(a => (EditGroupActionLocalType)a.Clone()), destination);
        }

        IEnumerable<EditGroupActionLocalType> IFfsXmlWrapper<EditGroupActionLocalType>.FfsXmlSet { get => FfsXmlSet; set => FfsXmlSet = value; }
    }
}
