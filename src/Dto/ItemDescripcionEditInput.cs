/*
 * Input mapped onto ItemDescripcion; it gives the nullable Id, the Descripcion text and the
 * TipoDescripcionId the item belongs to.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapTo(typeof(ItemDescripcion))]
    public class ItemDescripcionEditInput : NullableIdDto
    {
        public string Descripcion { get; set; }
        public int TipoDescripcionId { get; set; }
    }
}
