/*
 * Merge item for parameters, tracked as dependencies by parameter name. After a merge it runs the
 * dependency renaming step, which relies on ReplaceDependencyReferences to repoint references from
 * an old parameter name to the merged parameter's name.
 */
using System;
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Parameters;

namespace Seldavex.PowerTools.Workbook.Merge
{
    internal class ParameterMergeItem : DependencyMergeItem<Parameter>
    {
        internal ParameterMergeItem(MergeItemKey key, MergeCoordinator coordinator) : base(key, coordinator) { }
        protected internal override MergeItemKey GenerateKey(Parameter obj) => new MergeItemKey(obj);

        internal override bool WorkbookHasName(TableauFile destination, string name)
        {
            return destination.Parameters[name] != null;
        }

        protected internal override void Remove(TableauFile workbook, Parameter objectToRemove)
        {
            workbook.Parameters.Remove(objectToRemove);
        }

        /// <summary>
        /// Runs a DependencySearch over the given scope and, for each parameter reference it
        /// reports, sets a replacement name when the reference matches oldId.
        /// </summary>
        protected override void ReplaceDependencyReferences(DependencySearchScope searchScope, string oldId, Parameter newDependency)
        {
            if (searchScope == null) throw new ArgumentNullException("searchScope");
            if (oldId == null) throw new ArgumentNullException("oldId");
            if (newDependency == null) throw new ArgumentNullException("newDependency");

            DependencySearch search = new DependencySearch(searchScope);
            search.ParameterFound += (object sender, DependencySearch.ParameterFoundEventArgs e) =>
            {
                // Match is case-sensitive, so a reference differing only in case from oldId is
                // left alone.
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(oldId, e.ParameterName))
                    e.ReplacementParameterName = newDependency.Name;
            };

            search.Execute();
        }

        protected override string GetDependencyId(Parameter dependency) => dependency.Name;
        /// <summary>
        /// The base hook runs first, then references to renamed parameters are updated.
        /// </summary>
        internal override void MergeCompleted()
        {
            base.MergeCompleted();

            HandleDependencyRenaming();
        }
    }
}
