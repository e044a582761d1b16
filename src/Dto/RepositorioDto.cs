/*
 * Repositorio read model that AutoMapper fills from the entity: id and tenant id.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapFrom(typeof(Repositorio))]
    public class RepositorioDto : EntityDto
    {
        public int TenantId { get; set; }
    }
}
