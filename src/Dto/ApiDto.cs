/*
 * Api read model that AutoMapper fills from the entity: id, creation audit fields and tenant id.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapFrom(typeof(Api))]
    public class ApiDto : CreationAuditedEntityDto
    {
        public int TenantId { get; set; }
    }
}
