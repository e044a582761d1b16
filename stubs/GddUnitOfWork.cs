// Stand-in for the EF Core unit of work of Abp.EntityFrameworkCore, a package that is not served:
// it saves the request's GddDbContext when a service asks it to and when the unit of work completes.
using System.Threading.Tasks;
using Abp.Domain.Uow;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Peltafen.Compliance.GddModule.Host;

namespace Peltafen.Compliance.GddModule.Stubs
{
    public class GddUnitOfWork : UnitOfWorkBase
    {
        private readonly IHttpContextAccessor _httpContextAccessor;

        public GddUnitOfWork(IHttpContextAccessor httpContextAccessor, IConnectionStringResolver connectionStringResolver, IUnitOfWorkDefaultOptions defaultOptions, IUnitOfWorkFilterExecuter filterExecuter)
            : base(connectionStringResolver, defaultOptions, filterExecuter)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        private GddDbContext Context => _httpContextAccessor.HttpContext.RequestServices.GetRequiredService<GddDbContext>();

        public override void SaveChanges()
        {
            Context.SaveChanges();
        }

        public override Task SaveChangesAsync()
        {
            return Context.SaveChangesAsync();
        }

        protected override void CompleteUow()
        {
            SaveChanges();
        }

        protected override Task CompleteUowAsync()
        {
            return SaveChangesAsync();
        }

        protected override void DisposeUow()
        {
        }
    }
}
