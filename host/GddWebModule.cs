using Abp.AspNetCore;
using Abp.AspNetCore.Configuration;
using Abp.Dependency;
using Abp.Domain.Repositories;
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
        }

        public override void Initialize()
        {
            IocManager.Register(typeof(IRepository<>), typeof(GddRepository<>), DependencyLifeStyle.Transient);
        }
    }
}
