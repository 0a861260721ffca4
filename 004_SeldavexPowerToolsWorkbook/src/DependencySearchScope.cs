/*
 * Collects the sheets, data sources, actions, windows, formatted text blocks, columns and
 * parameters that a dependency or impact analysis should cover. The Add methods expand containers
 * into their parts: AddWorkbook adds every parameter, action, data source and sheet of a workbook,
 * AddDataSource adds the source's known columns, and AddSheet recurses into child sheets and adds
 * their windows. Each kind of item is held in a HashSet, so adding an equal entry again has no
 * effect. The internal properties expose these sets for the search to enumerate. Null arguments
 * are rejected with ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Parameters;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Defines a scope for a dependency or impact analysis.
    /// </summary>
    public sealed class DependencySearchScope
    {
        private readonly HashSet<Sheet> _sheets;
        private readonly HashSet<DataSource> _dataSources;
        private readonly HashSet<Action> _actions;
        private readonly HashSet<Window> _windows;
        private readonly HashSet<FormattedTextBlock> _formattedTextBlocks;
        private readonly HashSet<ColumnBase> _columns;
        /// <summary>
        /// Each parameter is stored together with the workbook it belongs to. Tuple equality
        /// compares both items, so the same parameter paired with a different workbook counts as a
        /// separate entry.
        /// </summary>
        private readonly HashSet<Tuple<Parameter, TableauFile>> _parameters;
        /// <summary>
        /// Workbooks whose actions' data sources are to be searched; in the shown code only
        /// AddWorkbook adds to this set, and AddAction does not.
        /// </summary>
        private readonly HashSet<TableauFile> _searchActionDataSources;

        public DependencySearchScope()
        {
            _sheets = new HashSet<Sheet>();
            _dataSources = new HashSet<DataSource>();
            _windows = new HashSet<Window>();
            _formattedTextBlocks = new HashSet<FormattedTextBlock>();
            _columns = new HashSet<ColumnBase>();
            _actions = new HashSet<Action>();
            _parameters = new HashSet<Tuple<Parameter, TableauFile>>();
            _searchActionDataSources = new HashSet<TableauFile>();
        }


        public void AddWorkbook(TableauFile workbook)
        {
            if(workbook == null)
            {
                throw new ArgumentNullException("workbook");
            }

            foreach(var parameter in workbook.Parameters)
            {
                AddParameter(workbook, parameter);
            }

            foreach(var action in workbook.Actions)
            {
                AddAction(action);
            }

            foreach(var dataSource in workbook.DataSources)
            {
                AddDataSource(dataSource);
            }

            foreach(var sheet in workbook.Sheets)
            {
                AddSheet(sheet);
            }

            // The workbook is recorded only after all its parts are added. If AddParameter throws,
            // the workbook is left out of this set, but the parts added before the failure stay in
            // the scope.
            _searchActionDataSources.Add(workbook);
        }

        public void AddParameter(TableauFile workbook, Parameter parameter)
        {
            if(workbook == null)
            {
                throw new ArgumentNullException("workbook");
            }
            if(parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            // Membership is checked so that a parameter can never be paired with a workbook that
            // does not contain it. Before the ArgumentException is thrown, the log entry lists
            // every parameter of that workbook by caption and name.
            if(!workbook.Parameters.Contains(parameter))
            {
                Logger.Error(null, "Workbook doesn't contain expected parameter.\r\n" +
                    "Workbook (File Name): \"{0}\"\r\n" +
                    "Parameter (Caption, Name): \"{1}\", \"{2}\"\r\n" +
                    "Workbook Parameters:\r\n{3}\r\n", 
                    workbook.FileName, 
                    parameter.Caption,
                    parameter.Name,
                    string.Join(Environment.NewLine, workbook.Parameters.Select(x=> string.Format(@"- ""{0}"", ""{1}""", x.Caption, x.Name))));

                throw new ArgumentException("parameter isn't part of the workbook", "parameter");
            }

            var entry = Tuple.Create(parameter, workbook);

            _parameters.Add(entry);
        }

        public void AddAction(Action action)
        {
            if(action == null)
            {
                throw new ArgumentNullException("action");
            }
            _actions.Add(action);
        }

        public void AddDataSource(DataSource dataSource)
        {
            if(dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            // Only KnownColumns are added, and they are added before the data source itself.
            foreach(var column in dataSource.KnownColumns)
            {
                AddColumn(column);
            }

            _dataSources.Add(dataSource);
        }

        public void AddColumn(ColumnBase column)
        {
            if(column == null)
            {
                throw new ArgumentNullException("column");
            }
            _columns.Add(column);
        }

        public void AddSheet(Sheet sheet)
        {
            if(sheet == null)
            {
                throw new ArgumentNullException("sheet");
            }

            // Children are added recursively before the parent, so adding a nested sheet brings in
            // its whole subtree.
            foreach (var child in sheet.GetChildSheets())
            {
                AddSheet(child);
            }
            // A sheet without a window adds nothing to the window set.
            if(sheet.Window != null)
            {
                _windows.Add(sheet.Window);
            }
            _sheets.Add(sheet);
        }

        /// <summary>
        /// Formatted text blocks and windows can also be added one at a time, but only from inside
        /// this assembly; AddWorkbook never adds text blocks.
        /// </summary>
        internal void AddFormattedTextBlock(FormattedTextBlock formattedTextBlock)
        {
            if(formattedTextBlock == null)
            {
                throw new ArgumentNullException("formattedTextBlock");
            }
            _formattedTextBlocks.Add(formattedTextBlock);
        }

        internal void AddWindow(Window window)
        {
            if(window == null)
            {
                throw new ArgumentNullException("window");
            }
            _windows.Add(window);
        }

        /// <summary>
        /// These properties return the live sets typed as IEnumerable. Adding to the scope while
        /// one of them is being enumerated makes the HashSet enumerator throw.
        /// </summary>
        internal IEnumerable<Sheet> Sheets { get { return _sheets; } }
        internal IEnumerable<DataSource> DataSources { get { return _dataSources; } }
        internal IEnumerable<Action> Actions { get { return _actions; } }
        internal IEnumerable<Window> Windows { get { return _windows; } }
        internal IEnumerable<FormattedTextBlock> FormattedTextBlocks { get { return _formattedTextBlocks; } }
        internal IEnumerable<ColumnBase> Columns { get { return _columns; } }
        internal IEnumerable<Tuple<Parameter, TableauFile>> Parameters { get { return _parameters; } }
        internal IEnumerable<TableauFile> SearchActionDataSources { get { return _searchActionDataSources; } }
    }
}
