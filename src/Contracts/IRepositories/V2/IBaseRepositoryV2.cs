/*
 * Defines a generic repository contract built on the MongoDB driver for any entity type deriving
 * from BaseEntityV2. It offers synchronous and asynchronous forms of find, add, update, upsert,
 * delete, count and bulk write. Filters arrive either as LINQ expressions or as driver
 * FilterDefinition objects, and the V2 repository interfaces below inherit every one of these
 * members.
 */
using WelbeRex.Core.Infrastructure.Domain.V2;
using MongoDB.Driver;

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2
{
    public interface IBaseRepositoryV2<TEntity> where TEntity : BaseEntityV2
    {
        TEntity Find(string id);
        Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> filter);
        bool Update(TEntity model);
        Task<bool> UpdateAsync(TEntity model);
        Task UpsertOneAsync(Expression<Func<TEntity, bool>> filter, TEntity model);
        void Add(TEntity model);
        void Add(IEnumerable<TEntity> models);
        Task AddAsync(TEntity model);
        Task AddAsync(IEnumerable<TEntity> models, bool isOrdered = true);
        bool Delete(string id);
        Task<bool> DeleteAsync(string id);
        Task DeleteManyAsync(IEnumerable<string> ids);
        IEnumerable<TEntity> GetAll();
        IEnumerable<TEntity> GetAll(Expression<Func<TEntity, bool>> filter);
        /// <summary>
        /// Returns the driver's IFindFluent instead of materialized results, so the caller can
        /// still chain further options or execute it later. The sort field and direction are plain
        /// strings.
        /// </summary>
        IFindFluent<TEntity, TEntity> GetAllAndSortRaw(FilterDefinition<TEntity> filter, string sortField, string direction);
        Task<List<TEntity>> GetAllAsync();
        Task<List<TEntity>> GetAllAsync(Expression<Func<TEntity, bool>> filter);
        Task DeleteAllAsync(Expression<Func<TEntity, bool>> filter);
        Task<bool> AnyAsync();
        Task<bool> AnyAsync(Expression<Func<TEntity, bool>> filter);
        Task<long> CountAsync();
        /// <summary>
        /// Takes driver WriteModel instances, so inserts, updates and deletes can be mixed in one
        /// bulk call.
        /// </summary>
        Task WriteAsync(IList<WriteModel<TEntity>> models, bool isOrdered);
        Task<TEntity> GetFirstOrDefaultAsync(FilterDefinition<TEntity> filter);
    }
}
