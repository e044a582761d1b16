/*
 * Adds one-way AutoMapper maps from each Gdd DTO to its entity. GddApplicationModule calls
 * CreateMappings while configuring AutoMapper.
 */
using AutoMapper;
using Peltafen.Compliance.GddModule.Entities;


namespace Peltafen.Compliance.GddModule
{
    static class GddDtoMapper
    {
        public static void CreateMappings(IMapperConfigurationExpression configuration)
        {
            configuration.CreateMap<ApiDto, Api>();
            
            configuration.CreateMap<FormularioDto, Formulario>();
            
            configuration.CreateMap<WorkflowDto, Workflow>();
            
            configuration.CreateMap<WorkflowPasoDto, WorkflowPaso>();
        }

    }
}
