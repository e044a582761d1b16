// Stand-in for the EF Core repository of Abp.EntityFrameworkCore, a package that is not served:
// IRepository<T> over the request's GddDbContext; GddUnitOfWork saves its writes.
using System.Linq;
using System.Threading.Tasks;
using Abp.Domain.Entities;
using Abp.Domain.Repositories;
using Peltafen.Compliance.GddModule.Host;

namespace Peltafen.Compliance.GddModule.Stubs
{
    public class GddRepository<TEntity> : AbpRepositoryBase<TEntity, int>, IRepository<TEntity>
        where TEntity : class, IEntity<int>
    {
        private readonly GddDbContext _context;

        public GddRepository(GddDbContext context)
        {
            _context = context;
        }

        public override IQueryable<TEntity> GetAll()
        {
            return _context.Set<TEntity>();
        }

        public override Task<IQueryable<TEntity>> GetAllAsync()
        {
            return Task.FromResult(GetAll());
        }

        public override TEntity Insert(TEntity entity)
        {
            _context.Add(entity);
            return entity;
        }

        public override TEntity Update(TEntity entity)
        {
            _context.Update(entity);
            return entity;
        }

        public override void Delete(TEntity entity)
        {
            _context.Remove(entity);
        }

        public override void Delete(int id)
        {
            // An unknown id throws here, because Get throws when no entity is found. The
            // Abp.EntityFrameworkCore repository does nothing in that case.
            Delete(Get(id));
        }
    }
}
