/*
 * Copies REST view records into new objects that keep the Id, Name and ContentUrl, with new
 * workbook and owner reference objects. One instance remembers every copy it makes, so cloning the
 * same view again returns the earlier result. Views that point at the same workbook or owner end
 * up sharing one copied reference. Reuse a single instance across related calls to get this
 * sharing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Server.Rest.Serialization.Workbooks;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class RestViewCloner
    {
        /// <summary>
        /// Maps each source view to its copy, so repeat calls return the same object.
        /// </summary>
        private readonly Dictionary<ViewsType.ViewType, ViewsType.ViewType> _viewCloneMap =
            new Dictionary<ViewsType.ViewType, ViewsType.ViewType>();
        /// <summary>
        /// Workbook copies indexed by non-empty Id, so different source objects with one Id share a
        /// copy.
        /// </summary>
        private readonly Dictionary<Guid, ViewsType.ViewType.WorkbookIdType> _workbookIdMap =
            new Dictionary<Guid, ViewsType.ViewType.WorkbookIdType>();
        /// <summary>
        /// Workbook copies indexed by source object; this is the only index for workbooks whose Id
        /// is an empty Guid.
        /// </summary>
        private readonly Dictionary<ViewsType.ViewType.WorkbookIdType, ViewsType.ViewType.WorkbookIdType> _workbookCloneMap =
            new Dictionary<ViewsType.ViewType.WorkbookIdType, ViewsType.ViewType.WorkbookIdType>();
        private readonly Dictionary<Guid, ViewsType.ViewType.OwnerIdType> _ownerIdMap =
            new Dictionary<Guid, ViewsType.ViewType.OwnerIdType>();
        private readonly Dictionary<ViewsType.ViewType.OwnerIdType, ViewsType.ViewType.OwnerIdType> _ownerCloneMap =
            new Dictionary<ViewsType.ViewType.OwnerIdType, ViewsType.ViewType.OwnerIdType>();

        internal RestViewCloner()
        {
        }

        public ViewsType.ViewType Clone(ViewsType.ViewType view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            if (!this._viewCloneMap.TryGetValue(view, out var result))
            {
                var body = view;
                result = new ViewsType.ViewType
                {
                    Id = body.Id,
                    Name = body.Name,
                    ContentUrl = body.ContentUrl
                };
                // The view is stored before its workbook and owner are copied; the copy is
                // returned with them already attached.
                this._viewCloneMap[view] = result;
                if (body.Workbook != null)
                {
                    result.Workbook = this.CloneWorkbook(body.Workbook);
                }

                if (body.Owner != null)
                {
                    result.Owner = this.CloneOwner(body.Owner);
                }
            }

            return result;
        }

        public IEnumerable<ViewsType.ViewType> Clone(IEnumerable<ViewsType.ViewType> views)
        {
            if (views == null)
            {
                throw new ArgumentNullException(nameof(views));
            }

            // The select is deferred, so views are cloned only when the result is enumerated.
            // Enumerating again returns the remembered copies. Only the null check runs at call
            // time.
            return
                from x in views
                select this.Clone(x);
        }

        private ViewsType.ViewType.WorkbookIdType CloneWorkbook(ViewsType.ViewType.WorkbookIdType workbook)
        {
            if (workbook == null)
            {
                throw new ArgumentNullException(nameof(workbook));
            }

            // Example: workbooks A and B have the same non-empty Id. A creates the copy and
            // indexes it by Id, so B finds it in the Id map and reuses it.
            if (!this._workbookIdMap.TryGetValue(workbook.Id, out var result) && !this._workbookCloneMap.TryGetValue(workbook, out result))
            {
                result = new ViewsType.ViewType.WorkbookIdType
                {
                    Id = workbook.Id
                };
                this._workbookCloneMap[workbook] = result;
                // An empty Guid is not indexed by Id, so such workbooks share a copy only when the
                // same source object recurs.
                if (workbook.Id != Guid.Empty)
                {
                    this._workbookIdMap[workbook.Id] = result;
                }
            }

            return result;
        }

        private ViewsType.ViewType.OwnerIdType CloneOwner(ViewsType.ViewType.OwnerIdType owner)
        {
            if (owner == null)
            {
                throw new ArgumentNullException(nameof(owner));
            }

            if (!this._ownerIdMap.TryGetValue(owner.Id, out var result) && !this._ownerCloneMap.TryGetValue(owner, out result))
            {
                result = new ViewsType.ViewType.OwnerIdType
                {
                    Id = owner.Id
                };
                this._ownerCloneMap[owner] = result;
                if (owner.Id != Guid.Empty)
                {
                    this._ownerIdMap[owner.Id] = result;
                }
            }

            return result;
        }
    }
}
