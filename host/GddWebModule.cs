/*
 * ABP module for the web host. It loads the application module and ASP.NET Core support, and
 * exposes the application services of GddApplicationModule's assembly as controllers under
 * /api/services/app/. It also puts GddUnitOfWork in place of ABP's unit of work.
 */
using Abp.AspNetCore;
using Abp.AspNetCore.Configuration;
using Abp.Configuration.Startup;
using Abp.Dependency;
using Abp.Domain.Repositories;
using Abp.Domain.Uow;
using Abp.Modules;
using Peltafen.Compliance.GddModule.Stubs;

namespace Peltafen.Compliance.GddModule.Host
{
    [DependsOn(
        typeof(GddApplicationModule),
        typeof(AbpAspNetCoreModule)
        )]
    public class GddWebModule : AbpModule
    {
        public override void PreInitialize()
        {
            Configuration.Modules.AbpAspNetCore().CreateControllersForAppServices(typeof(GddApplicationModule).Assembly);
            Configuration.ReplaceService<IUnitOfWork, GddUnitOfWork>(DependencyLifeStyle.Transient);
        }

        public override void Initialize()
        {
            // This runs in Initialize, after PreInitialize. Every IRepository<T> then resolves to
            // GddRepository<T> over the request's GddDbContext.
            IocManager.Register(typeof(IRepository<>), typeof(GddRepository<>), DependencyLifeStyle.Transient);
        }
    }
}
