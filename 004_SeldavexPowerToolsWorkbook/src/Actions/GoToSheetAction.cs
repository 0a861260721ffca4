/*
 * Go-to-sheet action that wraps one of two XML element kinds, ActionLocalType or
 * NavActionLocalType, chosen by which constructor runs. Each raw query checks whether the
 * ActionLocalType set is present and reads it if so, otherwise the NavActionLocalType set. So the
 * action form wins whenever both sets have been assigned through the two IFfsXmlWrapper views.
 * Commands come only from the action form, and Copy clones whichever set is in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using ActionLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType;
using NavActionLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.NavActionLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType;

namespace Seldavex.PowerTools.Workbook.Actions
{
    public sealed class GoToSheetAction : Action, IFfsXmlWrapper<ActionLocalType>, IFfsXmlWrapper<NavActionLocalType>
    {
        /// <summary>
        /// Each constructor fills one of these two fields and leaves the other null, and that null
        /// is what every query branches on.
        /// </summary>
        private IEnumerable<ActionLocalType> _actionFfsXmlSet;
        private IEnumerable<NavActionLocalType> _navFfsXmlSet;
        public override ActionType ActionType { get; } = ActionType.GoToSheet;
        internal GoToSheetAction(IEnumerable<ActionLocalType> ffsXmlSet, TableauFile workbook) : base(workbook)
        {
            ActionFfsXmlSet = ffsXmlSet;
        }
        internal GoToSheetAction(IEnumerable<NavActionLocalType> ffsXmlSet, TableauFile workbook) : base(workbook)
        {
            NavFfsXmlSet = ffsXmlSet;
        }
        private IEnumerable<ActionLocalType> ActionFfsXmlSet { get => _actionFfsXmlSet; set { Guard.AgainstNullOrEmpty(value, nameof(value)); _actionFfsXmlSet = value.ToArray(); } }
        private IEnumerable<NavActionLocalType> NavFfsXmlSet { get => _navFfsXmlSet; set { Guard.AgainstNullOrEmpty(value, nameof(value)); _navFfsXmlSet = value.ToArray(); } }


        protected override IEnumerable<XFeatureFlagTypedAttributeList<string>> GetAllRawNames()
        {
            // ActionFfsXmlSet can be null only if it was never assigned, because its setter calls
            // ToArray, which throws on null. So null here means the nav form.
            if (ActionFfsXmlSet == null)
            {
                return NavFfsXmlSet.Select(n => n.Name);
            }
            return ActionFfsXmlSet.Select(a => a.Name);
        }
        protected override IEnumerable<XFeatureFlagTypedAttributeList<string>> GetAllRawCaptions()
        {
            if (ActionFfsXmlSet == null)
            {
                return NavFfsXmlSet.Select(n => n.Caption);
            }
            return ActionFfsXmlSet.Select(a => a.Caption);
        }
        protected override IEnumerable<Physical.ActionListActionSourceGSource> GetAllRawSourceElements()
        {
            if (ActionFfsXmlSet == null)
            {
                return NavFfsXmlSet.SelectMany(n => n.Source);
            }
            return ActionFfsXmlSet.SelectMany(a => a.Source);
        }
        protected override IEnumerable<Physical.Workbook.ActionsLocalType.ActionLocalType.CommandLocalType> GetAllRawCommandElements()
        {
            // The nav form yields null rather than an empty sequence, so callers must check for
            // null.
            if (ActionFfsXmlSet == null)
            {
                return null;
            }
            return ActionFfsXmlSet.SelectMany(a => a.Command);
        }
        protected override Action Copy(TableauFile destination)
        {
            Guard.AgainstNull(destination, nameof(destination));
            Action action;

            // Only the set in use is cloned and passed on, so the copy is built from the same
            // element kind as this action.
            if (ActionFfsXmlSet != null)
            {
                action = ActionFactory.Create(ActionFfsXmlSet.Select(xa => (ActionLocalType)xa.Clone()), destination);
            }
            else
            {
                action = ActionFactory.Create(NavFfsXmlSet.Select(xn => (NavActionLocalType)xn.Clone()), destination);
            }
            return action;
        }

        /// <summary>
        /// Both interface views share the checked setters. Assigning the action view on a nav-form
        /// instance switches every query to the action set.
        /// </summary>
        IEnumerable<ActionLocalType> IFfsXmlWrapper<ActionLocalType>.FfsXmlSet { get => ActionFfsXmlSet; set => ActionFfsXmlSet = value; }

        IEnumerable<NavActionLocalType> IFfsXmlWrapper<NavActionLocalType>.FfsXmlSet { get => NavFfsXmlSet; set => NavFfsXmlSet = value; }
    }
}
