/*
 * Read model of a RepositorioColumna from AutoMapper: id, tenant, and RepositorioId, the
 * repositorio that holds the columna.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapFrom(typeof(RepositorioColumna))]
    public class RepositorioColumnaDto : EntityDto
    {
        public int TenantId { get; set; }
        public int RepositorioId { get; set; }
    }
}
