/*
 * Tenant-bound entity for one item of a TipoDescripcion, linked only through the TipoDescripcionId
 * value.
 */
using Abp.Domain.Entities;

namespace Peltafen.Compliance.GddModule.Entities
{
    public class ItemDescripcion : Entity, IMustHaveTenant
    {
        public int TenantId { get; set; }
        public string Descripcion { get; set; }
        public int TipoDescripcionId { get; set; }
    }
}
