/*
 * Wraps the edit input; in JSON it appears under the tipoDescripcion property.
 */
namespace Peltafen.Compliance.GddModule
{
    public class TipoDescripcionEditOutput
    {
        public TipoDescripcionEditInput TipoDescripcion { get; set; }
    }
}
