/*
 * Formulario read model that AutoMapper fills from the entity: id, creation audit fields and
 * tenant id.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapFrom(typeof(Formulario))]
    public class FormularioDto : CreationAuditedEntityDto
    {
        public int TenantId { get; set; }
    }
}
