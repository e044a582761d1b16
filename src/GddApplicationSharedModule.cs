/*
 * ABP module whose only content is its dependency on AbpAutoMapperModule.
 */
using Abp.AutoMapper;
using Abp.Modules;

namespace Peltafen.Compliance.GddModule
{
    [DependsOn(typeof(AbpAutoMapperModule))]
    public class GddApplicationSharedModule : AbpModule
    {
    }
}
