/*
 * Generic MongoDB repository. The constructor binds one named collection, and derived repositories
 * pass their own collection name and run their specific queries through the protected Collection.
 * Members that work by id compare against Id, which BaseEntityV2 stores as an ObjectId, so an id
 * string must be a valid ObjectId. Most operations come in a blocking form and a Task form that
 * call the matching driver methods.
 */
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.Domain.V2;

namespace WelbeRex.Core.Infrastructure.Mongo
{
    /// <summary>
    /// Serves IBaseRepositoryV2 over one MongoDB collection, each member one driver call.
    /// </summary>
    public abstract class BaseRepositoryV2<TEntity> : IBaseRepositoryV2<TEntity> where TEntity : BaseEntityV2
    {
        /// <summary>
        /// Bound once, at construction, and shared by every member here and by the query methods of
        /// derived repositories.
        /// </summary>
        protected readonly IMongoCollection<TEntity> Collection;

        protected BaseRepositoryV2(IMongoDatabase database, string collectionName)
        {
            Collection = database.GetCollection<TEntity>(collectionName);
        }

        /// <summary>
        /// Returns null when no document has that id.
        /// </summary>
        public TEntity Find(string id) => Collection.Find(x => x.Id == id).FirstOrDefault();

        public Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> filter) => Collection.Find(filter).FirstOrDefaultAsync();

        /// <summary>
        /// True only when the replace changed a document. A missing id gives false, and so does
        /// replacing a document with identical content, because ModifiedCount is then 0.
        /// </summary>
        public bool Update(TEntity model) => Collection.ReplaceOne(x => x.Id == model.Id, model).ModifiedCount > 0;

        public async Task<bool> UpdateAsync(TEntity model) => (await Collection.ReplaceOneAsync(x => x.Id == model.Id, model)).ModifiedCount > 0;

        /// <summary>
        /// With IsUpsert, the model is inserted when the filter matches nothing; otherwise the
        /// first matching document is replaced.
        /// </summary>
        public Task UpsertOneAsync(Expression<Func<TEntity, bool>> filter, TEntity model) => Collection.ReplaceOneAsync(filter, model, new ReplaceOptions { IsUpsert = true });

        public void Add(TEntity model) => Collection.InsertOne(model);

        public void Add(IEnumerable<TEntity> models) => Collection.InsertMany(models);

        public Task AddAsync(TEntity model) => Collection.InsertOneAsync(model);

        /// <summary>
        /// Ordered inserts stop at the first failing document, such as one with a duplicate Id.
        /// Unordered inserts attempt the rest as well. In both cases the driver reports the
        /// failures as an exception.
        /// </summary>
        public Task AddAsync(IEnumerable<TEntity> models, bool isOrdered = true) => Collection.InsertManyAsync(models, new InsertManyOptions { IsOrdered = isOrdered });

        public bool Delete(string id) => Collection.DeleteOne(x => x.Id == id).DeletedCount > 0;

        public async Task<bool> DeleteAsync(string id) => (await Collection.DeleteOneAsync(x => x.Id == id)).DeletedCount > 0;

        /// <summary>
        /// The id list becomes an $in filter, so an empty list deletes nothing.
        /// </summary>
        public Task DeleteManyAsync(IEnumerable<string> ids) => Collection.DeleteManyAsync(x => ids.Contains(x.Id));

        public IEnumerable<TEntity> GetAll() => Collection.Find(FilterDefinition<TEntity>.Empty).ToList();

        public IEnumerable<TEntity> GetAll(Expression<Func<TEntity, bool>> filter) => Collection.Find(filter).ToList();

        /// <summary>
        /// Only the exact string "desc" sorts descending; "DESC" or "descending" sort ascending.
        /// The query is returned without being run, so the caller can add Skip or Limit first.
        /// </summary>
        public IFindFluent<TEntity, TEntity> GetAllAndSortRaw(FilterDefinition<TEntity> filter, string sortField, string direction) =>
            Collection.Find(filter).Sort(direction == "desc" ? Builders<TEntity>.Sort.Descending(sortField) : Builders<TEntity>.Sort.Ascending(sortField));

        public Task<List<TEntity>> GetAllAsync() => Collection.Find(FilterDefinition<TEntity>.Empty).ToListAsync();

        public Task<List<TEntity>> GetAllAsync(Expression<Func<TEntity, bool>> filter) => Collection.Find(filter).ToListAsync();

        public Task DeleteAllAsync(Expression<Func<TEntity, bool>> filter) => Collection.DeleteManyAsync(filter);

        /// <summary>
        /// Checks only whether at least one document exists, without loading the whole collection.
        /// </summary>
        public Task<bool> AnyAsync() => Collection.Find(FilterDefinition<TEntity>.Empty).AnyAsync();

        public Task<bool> AnyAsync(Expression<Func<TEntity, bool>> filter) => Collection.Find(filter).AnyAsync();

        /// <summary>
        /// Counts by running a query over the documents rather than reading collection metadata.
        /// </summary>
        public Task<long> CountAsync() => Collection.CountDocumentsAsync(FilterDefinition<TEntity>.Empty);

        /// <summary>
        /// isOrdered has the same meaning as in AddAsync: an ordered bulk write stops at the first
        /// failing operation.
        /// </summary>
        public Task WriteAsync(IList<WriteModel<TEntity>> models, bool isOrdered) => Collection.BulkWriteAsync(models, new BulkWriteOptions { IsOrdered = isOrdered });

        public Task<TEntity> GetFirstOrDefaultAsync(FilterDefinition<TEntity> filter) => Collection.Find(filter).FirstOrDefaultAsync();
    }
}
