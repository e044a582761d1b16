/*
 * Read model of an ItemDescripcion, filled by AutoMapper: id, tenant, Descripcion text, and
 * TipoDescripcionId, the id of the type it belongs to.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapFrom(typeof(ItemDescripcion))]
    public class ItemDescripcionDto : EntityDto
    {
        public int TenantId { get; set; }
        public string Descripcion { get; set; }
        public int TipoDescripcionId { get; set; }
    }
}
