/*
 * Wraps one or more parallel XML window elements of a workbook as a single window, reading each
 * property from the set and writing every setter to all elements so they stay in step. Reads pick
 * a value from the elements in order (first parsed class, first name, any maximized flag, first
 * toolbar entry) and fall back to a default when nothing is found. Renaming data source and
 * parameter references runs a DependencySearch scoped to this window and answers its events.
 * Copying clones the XML elements into a new window for another workbook, registers it in that
 * workbook's window collection and carries the matching thumbnail along by name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType;
using Seldavex.PowerTools.Workbook.Validation;

namespace Seldavex.PowerTools.Workbook
{
    [ExcludeFromCodeCoverage]
    internal sealed class Window :
        IFfsXmlWrapper<WindowLocalType>,
        ICopyable<Window>,
        IHasUniqueId,
        IDataSourceDependencies,
        IParameterDependencies
    {
        /// <summary>
        /// Holds the array made by the FfsXmlSet setter; the constructor goes through that setter,
        /// so this is never a lazy query.
        /// </summary>
        private IEnumerable<WindowLocalType> _ffsXmlSet;

        /// <summary>
        /// Gets the workbook.
        /// </summary>
        /// <value>The workbook.</value>
        public TableauFile Workbook { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Window" /> class.
        /// </summary>
        /// <param name="ffsXmlSet">The FFS variable set.</param>
        /// <param name="workbook">The workbook.</param>
        internal Window(IEnumerable<WindowLocalType> ffsXmlSet, TableauFile workbook)
        {
            Workbook = Guard.AgainstNull(workbook, nameof(workbook));
            // Goes through the property setter so the incoming sequence is guarded and copied to
            // an array; Copy relies on this so that each element is cloned exactly once.
            FfsXmlSet = ffsXmlSet;
        }

        #region XMLDocument properties

        internal IEnumerable<WindowLocalType> FfsXmlSet
        {
            get
            {
                return _ffsXmlSet;
            }
            set
            {
                Guard.AgainstNullOrEmpty(value, nameof(value));
                // ToArray fixes the elements: Copy passes a lazy Select over Clone, and without
                // the array each enumeration would make fresh clones, so edits such as the
                // renaming in CopyTo would be lost.
                _ffsXmlSet = value.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the class.
        /// </summary>
        /// <value>The class.</value>
        public WindowClass Class
        {
            get
            {
                // Parses each element's class in order and takes the first that parses; with two
                // elements where only the second holds a recognized class, the second one's value
                // is returned, and if neither parses the result is Dashboard.
                return FfsXmlSet.Select(x => x.Class.DefaultParsableValue<WindowClass>()).FirstOrDefault(x => x.HasValue) ?? WindowClass.Dashboard;
            }
            internal set
            {
                // Checked against the owning workbook's product version before any element
                // changes, so a rejected value leaves the XML untouched; only the message of the
                // validation result is carried into the ArgumentException.
                var validationException = ObsoleteWindowClassRule.ValidateWindowClass(this.Workbook.Version.ProductVersion, value);
                if (validationException != null)
                {
                    throw new ArgumentException(validationException.Message);
                }

                foreach (var x in FfsXmlSet)
                {
                    // Every element gets the value, so the getter returns it whichever element it
                    // reads first.
                    x.Class.SetAllOrCreateSingle(value.GetSeldavexValue());
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window needs to be marked as maximized for it to be loaded and displayed properly within Tableau.
        /// </summary>
        /// <value><c>true</c> if the report is maximized; otherwise, <c>false</c>.</value>
        public bool Maximized
        {
            get
            {
                // True as soon as any element holds true; one maximized element out of three is
                // enough.
                return FfsXmlSet.Select(x => x.Maximized.DefaultNonEmptyValue()).Any(x => x == true);
            }
            internal set
            {
                foreach (var x in FfsXmlSet)
                {
                    x.Maximized.SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                // Read from the first element only; First throws on an empty set.
                return FfsXmlSet.Select(x => x.Name.DefaultNonEmptyValue()).First();
            }
            private set
            {
                // Also used by CopyTo to rename a copy, so a copy cannot be given a blank or
                // whitespace-only name.
                if (!value.ContainsVisibleCharacters())
                {
                    throw new ArgumentException("Name must contain visible characters.", nameof(value));
                }

                foreach (var x in FfsXmlSet)
                {
                    x.Name.SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// Gets the thumbnail.
        /// </summary>
        /// <value>The thumbnail.</value>
        public Thumbnail Thumbnail
        {
            get
            {
                // Matched against the workbook's thumbnails by exact, case-sensitive name, so it
                // follows the window's current name and is null when no thumbnail has that name.
                return this.Workbook.Thumbnails.FirstOrDefault(x => x.Name == this.Name);
            }
        }

        /// <summary>
        /// Gets or sets the zoom controls.
        /// </summary>
        /// <value>The zoom controls.</value>
        public FloatingToolbarVisibility ZoomControls
        {
            get
            {
                // Looking for the first one which exists and has possible a value.
                foreach (var window in FfsXmlSet)
                {
                    if (window.Viewpoint.IsNullOrEmpty())
                    {
                        continue;
                    }

                    // Elements and their viewpoints are scanned in order and the first toolbar
                    // entry found wins; later entries, even with other values, are ignored.
                    foreach (var viewpoint in window.Viewpoint)
                    {
                        if (viewpoint.FloatingToolbarVisibility.IsNullOrEmpty())
                        {
                            continue;
                        }

                        // This attribute may be an array; just select the first one.
                        foreach (var floatingToolbar in viewpoint.FloatingToolbarVisibility)
                        {
                            var val = floatingToolbar.Value.DefaultNonEmptyValue();
                            // The stored number is cast to the enum as it stands.
                            return (FloatingToolbarVisibility)val;
                        }
                    }
                }

                // The default.
                return FloatingToolbarVisibility.Automatic;
            }
            set
            {
                // Special case .. if Automatic, we will simply remove from each element.
                if ((byte)value == 0)
                {
                    // Elements without viewpoints are skipped, since there is nothing to clear; a
                    // nulled array makes the getter fall through to Automatic.
                    foreach (var window in FfsXmlSet)
                    {
                        if (window.Viewpoint.IsNullOrEmpty())
                        {
                            continue;
                        }

                        foreach (var viewpoint in window.Viewpoint)
                        {
                            viewpoint.FloatingToolbarVisibility = null;
                        }
                    }
                }
                else
                {
                    // Missing viewpoint and toolbar arrays are created on the way so that every
                    // element ends up carrying the value.
                    foreach (var window in FfsXmlSet)
                    {
                        if (window.Viewpoint.IsNullOrEmpty())
                        {
                            window.Viewpoint = new[] { new VisualDocViewpoint() };
                        }

                        foreach (var viewpoint in window.Viewpoint)
                        {
                            if (viewpoint.FloatingToolbarVisibility.IsNullOrEmpty())
                            {
                                viewpoint.FloatingToolbarVisibility = new[] { new VisualDocViewpoint.FloatingToolbarVisibilityLocalType() };
                            }

                            foreach (var floatingToolbarVisibility in viewpoint.FloatingToolbarVisibility)
                            {
                                // Stored as the enum's byte value, which the getter casts back.
                                floatingToolbarVisibility.Value.SetAllOrCreateSingle((byte)value);
                            }
                        }
                    }
                }
            }
        }

        #endregion XMLDocument properties

        #region Dependencies

        void IDataSourceDependencies.ReplaceDataSourceReferences(string dataSourceName, DataSource newDataSource)
        {
            if (dataSourceName == null)
            {
                throw new ArgumentNullException(nameof(dataSourceName));
            }

            if (newDataSource == null)
            {
                throw new ArgumentNullException(nameof(newDataSource));
            }

            // The replacement must already belong to this window's own workbook.
            if (!this.Workbook.DataSources.Contains(newDataSource))
            {
                throw new ArgumentException("Data Source must be in the same workbook.", nameof(newDataSource));
            }

            // An identical name, compared ordinally, leaves nothing to rename, so the search is
            // skipped.
            if (dataSourceName.Equals(newDataSource.Name, StringComparison.Ordinal))
            {
                return;
            }

            var dependencies = new DependencySearch();

            // The scope holds only this window, so references elsewhere in the workbook stay as
            // they are.
            dependencies.Scope.AddWindow(this);

            // Must be subscribed before Execute; setting ReplacementDataSourceName on the event
            // args is what requests the rename, so replacing "A" with a source named "B" makes
            // each found "A" report "B".
            dependencies.DataSourceFound +=
                (s, e) =>
                    {
                        if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.DataSourceName, dataSourceName))
                        {
                            e.ReplacementDataSourceName = newDataSource.Name;
                        }
                    };

            dependencies.Execute();
        }

        void IParameterDependencies.ReplaceParameterReferences(string parameterName, Parameters.Parameter newParameter)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException(nameof(parameterName));
            }

            if (newParameter == null)
            {
                throw new ArgumentNullException(nameof(newParameter));
            }

            // Same rule as for data sources: the new parameter must be one of this workbook's
            // parameters.
            if (!this.Workbook.Parameters.Contains(newParameter))
            {
                throw new ArgumentException("Parameter must be in the same workbook.", nameof(newParameter));
            }

            if (parameterName.Equals(newParameter.Name, StringComparison.Ordinal))
            {
                return;
            }

            var dependencies = new DependencySearch();

            dependencies.Scope.AddWindow(this);

            // Subscribed before Execute; a found name equal to parameterName is answered with the
            // new parameter's name.
            dependencies.ParameterFound +=
                (s, e) =>
                    {
                        if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ParameterName, parameterName))
                        {
                            e.ReplacementParameterName = newParameter.Name;
                        }
                    };

            dependencies.Execute();
        }

        #endregion Dependencies

        #region Copy

        /// <summary>
        /// Keeps the current name, so copying into a workbook that already has this name needs
        /// force.
        /// </summary>
        public Window CopyTo(TableauFile destination, bool force = false)
        {
            return CopyTo(destination, this.Name, force);
        }

        public Window CopyTo(TableauFile destination, string newName, bool force = false)
        {
            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }

            if (newName == null)
            {
                throw new ArgumentNullException(nameof(newName));
            }

            var copy = Copy(destination);
            // Renamed before the duplicate lookup so the check uses the name the copy will have in
            // the destination.
            copy.Name = newName;

            var duplicate = destination.Windows[copy.Name];
            if (duplicate != null)
            {
                // With force the existing window is removed first, which through
                // WindowCollection.Remove also drops its thumbnail; Add would otherwise throw on
                // the repeated name.
                if (force)
                {
                    destination.Windows.Remove(duplicate);
                }
                else
                {
                    throw new InvalidOperationException(
                        "The destination workbook already contains a window with the name \"" +
                        copy.Name + "\".");
                }
            }

            // Added before the thumbnail is copied; the thumbnail is found through this window's
            // name in its own workbook and stored under the copy's name with the same force flag.
            destination.Windows.Add(copy);

            // Now need to try and copy the thumbnail also
            this.Thumbnail?.CopyTo(destination, copy.Name, force);

            return copy;
        }

        private Window Copy(TableauFile destination)
        {
            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }

            // Each XML element is cloned so the copy shares no element with the source; the lazy
            // Select is turned into an array by the FfsXmlSet setter.
            return new Window(FfsXmlSet.Select(xw => (WindowLocalType)xw.Clone()), destination);
        }

        #endregion Copy

        #region Object overrides

        public override string ToString()
        {
            return Name;
        }

        #endregion Object overrides

        #region IFfsXmlWrapper<WindowLocalType> Members

        /// <summary>
        /// Forwards to the internal property so interface callers get the same guard and array
        /// copy.
        /// </summary>
        IEnumerable<WindowLocalType> IFfsXmlWrapper<WindowLocalType>.FfsXmlSet
        {
            get
            {
                return this.FfsXmlSet;
            }
            set
            {
                this.FfsXmlSet = value;
            }
        }

        #endregion IFfsXmlWrapper<WindowLocalType> Members

        #region IHasUniqueId Members

        string IHasUniqueId.UniqueId
        {
            // The id is the name, which WindowCollection.Add keeps unique within a workbook.
            get { return this.Name; }
        }

        #endregion IHasUniqueId Members

        #region Cleanup helpers

        /// <summary>
        /// Clears the focus.
        /// </summary>
        internal void ClearFocus()
        {
            foreach (var window in this.FfsXmlSet)
            {
                foreach (var active in window.Active)
                {
                    // Each Active id is set to -1 unless it already reads -1, so cleared elements
                    // are not rewritten.
                    if (active.Id.DefaultNonEmptyValue() != -1)
                    {
                        active.Id.SetAllOrCreateSingle(-1);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selections.
        /// </summary>
        internal void ClearSelections()
        {
            foreach (var window in this.FfsXmlSet)
            {
                // Walks GetAllViewpoints rather than the Viewpoint array used by ZoomControls, and
                // drops each non-empty selection collection by setting it to null.
                foreach (var viewpoint in window.GetAllViewpoints())
                {
                    if (!viewpoint.SelectionCollection.IsNullOrEmpty())
                    {
                        viewpoint.SelectionCollection = null;
                    }
                }
            }
        }
        #endregion
    }
}
