/*
 * Wires the Gdd application layer into ABP. It depends on the shared module, adds AutoMapper maps
 * during pre-initialization and registers this assembly's classes with the container.
 */
using Abp.AutoMapper;
using Abp.Modules;
using Abp.Reflection.Extensions;
using System.Reflection;
using AbpWeb;

namespace Peltafen.Compliance.GddModule
{
    [DependsOn(
        typeof(GddApplicationSharedModule)
        )]
    public class GddApplicationModule : AbpModule
    {
        public override void PreInitialize()
        {

            // Maps are added in PreInitialize so they are part of the configuration before the
            // mapper is built.
            Configuration.Modules.AbpAutoMapper().Configurators.Add(
            cfg =>
            {
                // ReverseMap adds the opposite direction too, so each pair maps both ways.
                cfg.CreateMap<AbpPermissions, EditPermissionModelView>()
                .ReverseMap();

                cfg.CreateMap<EditPermissionModelView, AbpRoles>()
                .ReverseMap();
                
                GddDtoMapper.CreateMappings(cfg);
            });
        }

        public override void Initialize()
        {
            // Conventional registration lets the container resolve GddAppService along with its
            // four repositories.
            IocManager.RegisterAssemblyByConvention(Assembly.GetExecutingAssembly());
        }
    }
}
