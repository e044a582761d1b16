/*
 * Maps both ways with TipoDescripcion, so the for-edit call can return it with Descripcion and
 * EmpresaId.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMap(typeof(TipoDescripcion))]
    public class TipoDescripcionEditInput : NullableIdDto
    {
        public string Descripcion { get; set; }
        public long EmpresaId { get; set; }
    }
}
