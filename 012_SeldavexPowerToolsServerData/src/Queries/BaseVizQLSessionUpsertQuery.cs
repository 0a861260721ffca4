using System.Collections.Generic;
using System.Linq;

using Microsoft.EntityFrameworkCore;

using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;
using System;

using static Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.VizQLSessionRepository;

namespace Seldavex.PowerTools.Server.Data.Queries
{
    public abstract class BaseVizQLSessionUpsertQuery
    {
        protected readonly DbContext Context;

        protected readonly List<VizqlSessionUpsertStub> Stubs = new List<VizqlSessionUpsertStub>();

        protected BaseVizQLSessionUpsertQuery(IEnumerable<VizqlSessionUpsertStub> stubs, DbContext context)
        {
            stubs.AgainstNull(nameof(stubs));
            this.Context = context.AgainstNull(nameof(context));

            //Preprocess into parent child set, this is because we are filling in fake parents and they need to exist
            foreach(var stub in stubs.OrderByDescending(s => s.ParentVizqlSessionId.IsNullOrTableauEmpty())) {
                // Stubs with no Id are dropped.
                if(stub.Id.IsNullOrTableauEmpty()) {
                    continue;
                }

                // When a referenced parent is absent from the batch, a placeholder VizQL stub is
                // inserted, matched case-insensitively, so the child has a parent row to reference.
                if(!stub.ParentVizqlSessionId.IsNullOrTableauEmpty() && Stubs.Concat(stubs).All(s => !String.Equals(s.Id, stub.ParentVizqlSessionId, StringComparison.OrdinalIgnoreCase))) {
                    Stubs.Insert(0, new VizqlSessionUpsertStub(
                        stub.EnvId,
                        stub.ParentVizqlSessionId,
                        VizQLSessionType.VizQL
                    ));
                }

                Stubs.Add(stub);
            }

            // The final order puts root stubs ahead of child stubs, then sorts by EnvId and Id, so
            // parents are upserted before their children.
            Stubs = Stubs.OrderByDescending(s => s.ParentVizqlSessionId.IsNullOrTableauEmpty()).ThenBy(s => s.EnvId).ThenBy(s => s.Id)
                .ToList();
        }
    }
}
