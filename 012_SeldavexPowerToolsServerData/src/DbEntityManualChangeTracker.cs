/*
 * Sets EF Core's IsModified flag on single properties or reference navigations of an entity's
 * entry in the injected MasterServiceDbContext. A later SaveChanges on that context then writes or
 * leaves out those members.
 */
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Data.Interfaces;

namespace Seldavex.PowerTools.Server.Data
{
    public class DbEntityManualChangeTracker : IDbEntityManualChangeTracker
    {
        private MasterServiceDbContext _dbContext;

        public DbEntityManualChangeTracker(MasterServiceDbContext masterServiceDbContext)
        {
            _dbContext = Guard.AgainstNull(masterServiceDbContext, nameof(masterServiceDbContext));
        }
        
        public void MarkPropertyModified<TEntity, TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> propertyExpression, bool isModified)
            where TEntity : class
        {
            // The expression must select a mapped scalar property of the entity; navigations go
            // through MarkReferenceModified.
            _dbContext.Entry(entity).Property(propertyExpression).IsModified = isModified;
        }
        
        public void MarkReferenceModified<TEntity, TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> propertyExpression, bool isModified)
            where TEntity : class
            where TProperty : class
        {
            // Reference targets a single-valued navigation, which is why TProperty is constrained
            // to a class.
            _dbContext.Entry(entity).Reference(propertyExpression).IsModified = isModified;
        }
    }
}
