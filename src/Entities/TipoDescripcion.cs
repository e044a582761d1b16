/*
 * Tenant-bound entity with Descripcion text and the long EmpresaId it belongs to.
 */
using Abp.Domain.Entities;

namespace Peltafen.Compliance.GddModule.Entities
{
    public class TipoDescripcion : Entity, IMustHaveTenant
    {
        public int TenantId { get; set; }
        public string Descripcion { get; set; }
        public long EmpresaId { get; set; }
    }
}
