/*
 * Read model of a TipoDescripcion from AutoMapper: id, tenant, Descripcion text, and EmpresaId, by
 * which lists can be narrowed.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapFrom(typeof(TipoDescripcion))]
    public class TipoDescripcionDto : EntityDto
    {
        public int TenantId { get; set; }
        public string Descripcion { get; set; }
        public long EmpresaId { get; set; }
    }
}
