/*
 * Turns a worksheet's serialized action XML into action objects. GetActionType reads the command
 * attributes of only the first element and picks a kind from them. Create checks that the set is
 * not null or empty, then wraps the whole set, with the workbook, in the matching action class.
 * Edit-group and navigation XML skip type detection and go through their own overloads.
 */
using ActionLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType;

namespace Seldavex.PowerTools.Workbook.Actions
{
    static class ActionFactory
    {
        internal static ActionType GetActionType(IEnumerable<ActionLocalType> ffsXmlSet)
        {
            // Only the first element decides the type for the whole set. First throws on an empty
            // sequence, so callers guard against that beforehand, as Create does.
            return GetActionType(ffsXmlSet.First());
        }

        internal static ActionType GetActionType(ActionLocalType xml)
        {
            Guard.AgainstNull(xml, nameof(xml));

            // An action with no command elements at all is treated as a URL action.
            if (xml.Command.IsNullOrEmpty())
            {
                return ActionType.Url;
            }

            // Commands are scanned in document order, and the first recognised text wins.
            // Unrecognised texts are skipped rather than rejected.
            foreach (ActionLocalType.CommandLocalType command in xml.Command)
            {
                foreach (string commandText in command.Command.NonEmptyAttributeValues())
                {
                    switch (commandText)
                    {
                        case "tsc:tsl-filter":
                            return ActionType.Filter;
                        case "tsc:brush":
                            return ActionType.Highlight;
                        case "tabdoc:goto-sheet":
                            return ActionType.GoToSheet;
                    }
                }
            }

            // This is reached only when commands exist but none of their texts is one of the three
            // known values.
            throw new ArgumentException("Unknown action type for XML: " + xml.ToString());
        }

        internal static EditGroupAction Create(IEnumerable<Physical.Workbook.ActionsLocalType.EditGroupActionLocalType> ffsXmlSet, TableauFile workbook)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            return new EditGroupAction(ffsXmlSet, workbook);
        }

        internal static GoToSheetAction Create(IEnumerable<Physical.Workbook.ActionsLocalType.NavActionLocalType> ffsXmlSet, TableauFile workbook)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            return new GoToSheetAction(ffsXmlSet, workbook);
        }

        internal static Action Create(IEnumerable<ActionLocalType> ffsXmlSet, TableauFile workbook)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            // For example, a first element whose command is "tsc:brush" yields Highlight, so a
            // HighlightAction is built over every element of the set.
            ActionType actionType = GetActionType(ffsXmlSet);
            switch (actionType)
            {
                case ActionType.Filter:
                    return new FilterAction(ffsXmlSet, workbook);
                case ActionType.Highlight:
                    return new HighlightAction(ffsXmlSet, workbook);
                case ActionType.Url:
                    return new UrlAction(ffsXmlSet, workbook);
                case ActionType.GoToSheet:
                    return new GoToSheetAction(ffsXmlSet, workbook);
                default:
                    // GetActionType returns only the four kinds handled above, so this branch
                    // fires only if it gains a new kind.
                    throw new InvalidOperationException("Action type not supported. Type = " + actionType.ToString());
            }
        }
    }
}
