using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    /// <summary>
    /// The state an attached entity takes in the session.
    /// </summary>
    public enum AttachState
    {
        /// <summary>
        /// As EF's Attach: unchanged, or added when its key is not set yet.
        /// </summary>
        Unchanged,
        Added,
    }

    /// <summary>
    /// A repository over one entity set of the session's DbContext.
    /// </summary>
    public abstract class DbContextRepository<TEntity> : EntityFrameworkBaseRepository, IRepository<TEntity>
        where TEntity : class, new()
    {
        protected DbContextRepository(IDbContextRepositoryArgs args)
            : base(Guard.AgainstNull(args, nameof(args)).Session, args.Logger)
        {
            Context = (Session as IDbContextSession)?.DbContext
                ?? throw new ArgumentException("The session of a DbContext repository must be a DbContextSession.", nameof(args));
        }

        protected DbContext Context { get; }

        protected DbSet<TEntity> DbSet => Context.Set<TEntity>();

        /// <summary>
        /// Starts a query on the entity set and applies each eager-loading function in order.
        /// </summary>
        protected IQueryable<TEntity> BuildQuery(params Func<IQueryable<TEntity>, IQueryable<TEntity>>[] eagerLoading)
        {
            IQueryable<TEntity> query = DbSet;
            if (eagerLoading != null)
            {
                foreach (var load in eagerLoading)
                {
                    query = load(query);
                }
            }

            return query;
        }

        public virtual TEntity Create()
        {
            var entity = new TEntity();
            DbSet.Add(entity);
            return entity;
        }

        protected void Attach(TEntity entity, AttachState state = AttachState.Unchanged)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));

            if (state == AttachState.Added)
            {
                DbSet.Add(entity);
            }
            else
            {
                DbSet.Attach(entity);
            }
        }

        protected void Delete(TEntity entity)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));

            DbSet.Remove(entity);
        }

        public virtual async Task<IList<TEntity>> GetAllAsync(CancellationToken cancel, ISorter<TEntity>? orderBy = null, params Func<IQueryable<TEntity>, IQueryable<TEntity>>[] eagerLoading)
        {
            return await GetResults(BuildQuery(eagerLoading), orderBy).ToListAsync(cancel);
        }
    }

    /// <summary>
    /// A repository of entities identified by a key of type <typeparamref name="TKey"/>.
    /// </summary>
    public abstract class DbContextRepository<TEntity, TKey> : DbContextRepository<TEntity>, IIdentifiableRepository<TEntity, TKey>
        where TEntity : class, IIdentifiable<TKey>, new()
        where TKey : IEquatable<TKey>
    {
        protected DbContextRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }

        public virtual Task<TEntity?> GetByIdAsync(TKey id, CancellationToken cancel, params Func<IQueryable<TEntity>, IQueryable<TEntity>>[] eagerLoading)
        {
            return BuildQuery(eagerLoading).SingleOrDefaultAsync(IdEquals(id), cancel);
        }

        /// <summary>
        /// An unknown key deletes nothing.
        /// </summary>
        public virtual async Task DeleteAsync(TKey id, CancellationToken cancel)
        {
            var entity = await GetByIdAsync(id, cancel);
            if (entity != null)
            {
                Delete(entity);
            }
        }

        /// <summary>
        /// x => x.Id == id on the entity's own Id property, with the key captured so the query
        /// sends it as a parameter.
        /// </summary>
        private static Expression<Func<TEntity, bool>> IdEquals(TKey id)
        {
            var entity = Expression.Parameter(typeof(TEntity), "x");
            var key = Expression.Property(Expression.Constant(new KeyHolder(id)), nameof(KeyHolder.Id));
            return Expression.Lambda<Func<TEntity, bool>>(
                Expression.Equal(Expression.Property(entity, nameof(IIdentifiable<TKey>.Id)), key), entity);
        }

        private sealed class KeyHolder
        {
            public KeyHolder(TKey id) => Id = id;
            public TKey Id { get; }
        }
    }

    /// <summary>
    /// The identifiable repository base under its explicit name.
    /// </summary>
    public abstract class DbContextIdentifiableRepository<TEntity, TKey> : DbContextRepository<TEntity, TKey>
        where TEntity : class, IIdentifiable<TKey>, new()
        where TKey : IEquatable<TKey>
    {
        protected DbContextIdentifiableRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
