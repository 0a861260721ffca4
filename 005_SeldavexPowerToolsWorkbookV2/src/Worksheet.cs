/*
 * Presents one worksheet as an object model, backed by one or more raw worksheet records and their
 * window records. The constructor copies the raw records into an array and builds every child part
 * over that same array: data sources, caption, annotations, analysis, and the rows and columns
 * shelves. The hidden state lives in the window records and is read and changed through
 * WorksheetHideShowManager using the workbook's product version.
 */
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
#pragma warning disable 1591
    internal class Worksheet : SheetBase<WorksheetLocalType>, IWorksheet
    {
        /// <summary>
        /// Workbook version captured at construction; its ProductVersion is passed to Analysis and
        /// to every hide or show call.
        /// </summary>
        private readonly ITableauFileVersion _version;

        public override bool CanHideOrShow { get; } = true;

        internal Worksheet(IEnumerable<WorksheetLocalType> worksheetFfsXmlSet, IEnumerable<WindowLocalType> windowFfsXmlSet, IWorkbookFile workbook, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer) : base(workbook, windowFfsXmlSet, worksheetFfsXmlSet)
        {
            Guard.AgainstNullOrEmpty(worksheetFfsXmlSet, nameof(worksheetFfsXmlSet));
            Guard.AgainstNull(workbook, nameof(workbook));
            Guard.AgainstNull(dataSourceFieldFactory, nameof(dataSourceFieldFactory));
            Guard.AgainstNull(renderer, nameof(renderer));

            _version = workbook.Version;

            // ToArray enumerates the input once, so every child part reads the same fixed set of
            // records rather than re-running a lazy query.
            RawWorksheets = worksheetFfsXmlSet.ToArray();
            DataSources = new WorksheetDataSourceCollection(this, workbook.DataSources, dataSourceFieldFactory, renderer);
            // The caption gets a new FormattedTextStringRenderer over the workbook and this sheet,
            // not the renderer passed in.
            Caption = new WorksheetCaption(RawWorksheets, new FormattedTextStringRenderer(workbook, this));
            Annotations = new InternalObjectModel.AnnotationCollection(RawWorksheets, renderer);
            Analysis = new WorksheetAnalysis(RawWorksheets, _version.ProductVersion);

            // Must follow the DataSources assignment, because the shelves receive DataSources. The
            // formula methods are passed as delegates, so the shelf text is read from the raw
            // records whenever the collection calls them.
            RowsShelf = new CalculationFieldInstanceCollection(DataSources, GetRowFormula);
            ColumnsShelf = new CalculationFieldInstanceCollection(DataSources, GetColumnFormula);
        }

        public IEnumerable<WorksheetLocalType> RawWorksheets { get; }

        public override SheetType SheetType { get; }

        public IWorksheetDataSourceCollection DataSources { get; }

        public IAnnotationCollection Annotations { get; }

        public override bool IsHidden
        {
            get { return WorksheetHideShowManager.GetIsHidden(_version.ProductVersion, RawWindows); }
            set
            {
                if (value)
                {
                    WorksheetHideShowManager.Hide(_version.ProductVersion, RawWindows);
                }
                else
                {
                    // Unhiding may create a window record; the callback replaces RawWindows with a
                    // one-element array holding it, so later reads see that window.
                    WorksheetHideShowManager.Unhide(_version.ProductVersion, RawWindows, Name, ParentWorkbookFile.Raw,
                        createdWindows => { RawWindows = new[] { createdWindows }; });
                }
            }
        }

        public IFormattedText Caption { get; }

        public IWorksheetAnalysis Analysis { get; }

        public IWorksheetFieldInstanceCollection RowsShelf { get; }
        /// <summary>
        /// Returns the first non-empty Rows value found, scanning raw worksheets, then their
        /// tables, then row entries, in order; null when none has text.
        /// </summary>
        private string GetRowFormula()
        {
            foreach (var worksheet in RawWorksheets)
            {
                foreach (var table in worksheet.Table)
                {
                    foreach (var rows in table.Rows)
                    {
                        if (!string.IsNullOrEmpty(rows.TypedValue))
                        {
                            return rows.TypedValue;
                        }
                    }
                }
            }
            return null;
        }

        public IWorksheetFieldInstanceCollection ColumnsShelf { get; }

        /// <summary>
        /// Same scan as GetRowFormula, over the Cols entries instead.
        /// </summary>
        private string GetColumnFormula()
        {
            foreach (var worksheet in RawWorksheets)
            {
                foreach (var table in worksheet.Table)
                {
                    foreach (var cols in table.Cols)
                    {
                        if (!string.IsNullOrEmpty(cols.TypedValue))
                        {
                            return cols.TypedValue;
                        }
                    }
                }
            }
            return null;
        }
    }
#pragma warning restore 1591
}
