/*
 * Presents all actions of a workbook as one collection by joining three wrapper collections, one
 * for generic action elements, one for edit-group actions and one for navigation actions. Add and
 * Remove dispatch on the item's runtime subclass, and Add first renames the item until its Name is
 * unique across all three. Enumeration lists generic actions, then edit-group actions, then
 * navigation actions, and caption and name lookups take the first ordinal match in that order.
 * Each wrapper collection reads element lists from every actions block in the workbook XML, groups
 * elements sharing a name into one wrapper built by ActionFactory, and can create an empty actions
 * block when the XML has none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents a collection of Tableau actions types in a Tableau workbook.
    /// </summary>
    /// <remarks>
    /// This collection contains all the action types in a Tableau workbook, and automatically syncs its contents into the workbook XML document.
    /// </remarks>
    public sealed class ActionCollection : IEnumerable<Action>
    {
        /// <summary>
        /// Holds the generic action elements, exposed through the XML wrapper interface.
        /// </summary>
        private readonly ActionLocalTypeBaseXmlWrapperCollection _actionLocalTypeCollection;
        private readonly EditGroupActionXmlWrapperCollection _editGroupActionCollection;
        private readonly NavActionXmlWrapperCollection _navActionCollection;

        internal ActionCollection(TableauFile workbook)
        {
            workbook.AgainstNull(nameof(workbook));
            _actionLocalTypeCollection = new ActionLocalTypeBaseXmlWrapperCollection(workbook);
            _editGroupActionCollection = new EditGroupActionXmlWrapperCollection(workbook);
            _navActionCollection = new NavActionXmlWrapperCollection(workbook);
        }

        /// <summary>
        /// Gets the <see cref="Action"/> with the specified caption.
        /// </summary>
        public Action this[string caption] =>
            this.FirstOrDefault(x => string.Equals(x.Caption, caption, StringComparison.Ordinal));

        /// <summary>
        /// Determines whether the <see cref="ActionCollection"/> contains an action with the specified caption.
        /// </summary>
        public bool Contains(string caption)
        {
            return this.Any(x => string.Equals(x.Caption, caption, StringComparison.Ordinal));
        }

        /// <summary>
        /// The total is the sum of the three wrapper collections, matching what enumeration yields.
        /// </summary>
        public int Count => _actionLocalTypeCollection.Count + _editGroupActionCollection.Count + _navActionCollection.Count;

        public bool Contains(Action item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            // Items that do not implement the wrapper interface skip this check and are looked for
            // in the other two collections.
            if (item is IFfsXmlWrapper<ActionLocalType> wrapper && _actionLocalTypeCollection.Contains(wrapper))
                return true;

            if (_editGroupActionCollection.Contains(item))
                return true;

            if (_navActionCollection.Contains(item))
                return true;

            return false;
        }

        /// <summary>
        /// Searches for the specified action by name and returns the first occurrence.
        /// </summary>
        public Action FindByName(string name)
        {
            return this.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        internal void Add(Action item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            // Checks the whole collection, not just the item's own kind; e.g. adding a second
            // action named like an existing one keeps changing its name through
            // IncrementConflictBuster until FindByName finds no match. The rename happens before
            // the type check, so an unsupported item can be renamed and then rejected.
            while (FindByName(item.Name) != null)
                item.Name = item.Name.IncrementConflictBuster();

            // The first matching subclass decides which wrapper collection receives the item; any
            // other type throws.
            if (item is Actions.ActionLocalTypeBase actionLocalTypeAction)
                _actionLocalTypeCollection.Add(actionLocalTypeAction);
            else if (item is Actions.EditGroupAction editGroupAction)
                _editGroupActionCollection.Add(editGroupAction);
            else if (item is Actions.GoToSheetAction goToSheetAction)
                _navActionCollection.Add(goToSheetAction);
            else
                throw new Exception("Action type is not supported. Type: " + item.GetType().FullName);
        }

        /// <summary>
        /// Returns the wrapper collection's result, but an unsupported type throws instead of
        /// returning false.
        /// </summary>
        internal bool Remove(Action item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            if (item is Actions.ActionLocalTypeBase actionLocalTypeAction)
                return _actionLocalTypeCollection.Remove(actionLocalTypeAction);

            if (item is Actions.EditGroupAction editGroupAction)
                return _editGroupActionCollection.Remove(editGroupAction);

            if (item is Actions.GoToSheetAction goToSheetAction)
                return _navActionCollection.Remove(goToSheetAction);

            throw new Exception("Action type is not supported. Type: " + item.GetType().FullName);
        }

        public IEnumerator<Action> GetEnumerator()
        {
            // Generic actions are cast to Action; the other two collections already hold Action
            // subclasses.
            return _actionLocalTypeCollection.Cast<Action>()
                .Concat(_editGroupActionCollection)
                .Concat(_navActionCollection)
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal sealed class ActionLocalTypeBaseXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<IFfsXmlWrapper<ActionLocalType>, ActionLocalType>
    {
        public ActionLocalTypeBaseXmlWrapperCollection(TableauFile workbook) : base(workbook, true)
        {
        }

        protected override IEnumerable<IList<ActionLocalType>> GetAllXmlCollections()
        {
            // A null actions array yields null rather than an empty sequence.
            return WorkbookXml.Actions?.Select(a => a?.Action);
        }

        protected override void InitializeXmlCollection()
        {
            var workbook = WorkbookXml;

            // When the XML has no actions block, a single empty one is created so items have
            // somewhere to go.
            if (workbook.Actions.IsNullOrEmpty())
                workbook.Actions = new[] {new ActionsLocalType()};

            foreach (var actions in workbook.Actions)
            {
                // Empty lists are replaced with fresh ones too, so every block ends up with a
                // non-null mutable list.
                if (actions.Action.IsNullOrEmpty())
                    actions.Action = new List<ActionLocalType>();
            }
        }

        /// <summary>
        /// Elements sharing a name, with the default non-empty value as key, become one group and
        /// so one wrapper.
        /// </summary>
        protected override IEnumerable<IEnumerable<ActionLocalType>> GroupByFfs(IEnumerable<ActionLocalType> xmlItems)
        {
            return xmlItems
                .GroupBy(a => a.Name.DefaultNonEmptyValue());
        }

        protected override IFfsXmlWrapper<ActionLocalType> CreateItemFromFfsGroup(IEnumerable<ActionLocalType> ffsXmlGroup)
        {
            // The cast yields null when the factory returns an action that does not implement the
            // wrapper interface.
            return Actions.ActionFactory.Create(ffsXmlGroup, Workbook) as IFfsXmlWrapper<ActionLocalType>;
        }
    }

    internal sealed class EditGroupActionXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<Actions.EditGroupAction, EditGroupActionLocalType>
    {
        public EditGroupActionXmlWrapperCollection(TableauFile workbook) : base(workbook, true)
        {
        }

        protected override IEnumerable<IList<EditGroupActionLocalType>> GetAllXmlCollections()
        {
            // Reads the edit-group list of every actions block in the workbook XML.
            return WorkbookXml.Actions?.Select(a => a.EditGroupAction);
        }

        protected override void InitializeXmlCollection()
        {
            var workbook = WorkbookXml;

            // Makes sure at least one actions block exists, each holding non-null action and
            // edit-group lists.
            if (workbook.Actions.IsNullOrEmpty())
                workbook.Actions = new[] {new ActionsLocalType()};

            foreach (var actions in workbook.Actions)
            {
                if (actions.Action.IsNullOrEmpty())
                    actions.Action = new List<ActionLocalType>();
                // The generic action list is also prepared here, matching what the generic
                // collection's initializer does.
                if (actions.EditGroupAction.IsNullOrEmpty())
                    actions.EditGroupAction = new List<EditGroupActionLocalType>();
            }
        }

        protected override IEnumerable<IEnumerable<EditGroupActionLocalType>> GroupByFfs(IEnumerable<EditGroupActionLocalType> xmlItems)
        {
            // As with generic actions, elements sharing a name form one edit-group wrapper.
            return xmlItems
                .GroupBy(a => a.Name.DefaultNonEmptyValue());
        }

        protected override Actions.EditGroupAction CreateItemFromFfsGroup(IEnumerable<EditGroupActionLocalType> ffsXmlGroup)
        {
            // The cast yields null when the factory returns a type other than EditGroupAction.
            return Actions.ActionFactory.Create(ffsXmlGroup, Workbook) as Actions.EditGroupAction;
        }
    }

    internal sealed class NavActionXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<Actions.GoToSheetAction, NavActionLocalType>
    {
        public NavActionXmlWrapperCollection(TableauFile workbook) : base(workbook, true)
        {
        }

        protected override IEnumerable<IList<NavActionLocalType>> GetAllXmlCollections()
        {
            // Reads the navigation list of every actions block in the workbook XML.
            return WorkbookXml.Actions?.Select(a => a.NavAction);
        }

        protected override void InitializeXmlCollection()
        {
            var workbook = WorkbookXml;

            // Makes sure at least one actions block exists, each holding non-null action and
            // navigation lists.
            if (workbook.Actions.IsNullOrEmpty())
                workbook.Actions = new[] {new ActionsLocalType()};

            foreach (var actions in workbook.Actions)
            {
                if (actions.Action.IsNullOrEmpty())
                    actions.Action = new List<ActionLocalType>();
                // Navigation lists get the same empty-list initialization as the edit-group ones.
                if (actions.NavAction.IsNullOrEmpty())
                    actions.NavAction = new List<NavActionLocalType>();
            }
        }

        protected override IEnumerable<IEnumerable<NavActionLocalType>> GroupByFfs(IEnumerable<NavActionLocalType> xmlItems)
        {
            return xmlItems
                .GroupBy(a => a.Name.DefaultNonEmptyValue());
        }

        protected override Actions.GoToSheetAction CreateItemFromFfsGroup(IEnumerable<NavActionLocalType> ffsXmlGroup)
        {
            // Navigation elements become GoToSheetAction wrappers; any other factory result yields
            // null.
            return Actions.ActionFactory.Create(ffsXmlGroup, Workbook) as Actions.GoToSheetAction;
        }
    }

}
