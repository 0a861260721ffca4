namespace Seldavex.PowerTools.Workbook
{
    // This doesn't contain the "percent" option because that's not something you can "replace"
    public static class TableauVariables
    {
        /// <summary>
        /// Every variable is wrapped in angle brackets, for example "&lt;Sheet Name&gt;".
        /// </summary>
        private const string Prefix = "<";
        private const string Suffix = ">";

        public const string WorkbookName = Prefix + "Workbook Name" + Suffix;
        public const string SheetName = Prefix + "Sheet Name" + Suffix;
        public const string DataConnectionName = Prefix + "Data Connection Name" + Suffix;
        public const string DataUpdateTime = Prefix + "Data Update Time" + Suffix;
        public const string DefaultCaption = Prefix + "Default Caption" + Suffix;
        public const string DefaultTitle = Prefix + "Default Title" + Suffix;
        /// <summary>
        /// FullName and UserName stay for older text and have newer equivalents.
        /// </summary>
        public const string FullName = Prefix + "Full Name" + Suffix;   // Legacy: Use <User Display Name> instead.
        public const string UserName = Prefix + "User Name" + Suffix;   // Legacy: Use <Username> instead.
        public const string PageCount = Prefix + "Page Count" + Suffix;
        public const string PageNumber = Prefix + "Page Number" + Suffix;
        public const string PageName = Prefix + "Page Name" + Suffix;

        /// <summary>
        /// Attribute name, not a variable, so it has no brackets.
        /// </summary>
        public const string SheetAttributeName = "name";
    }
}
