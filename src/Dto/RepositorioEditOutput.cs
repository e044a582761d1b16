/*
 * Wraps the edit input; in JSON it appears under the repositorio property.
 */
namespace Peltafen.Compliance.GddModule
{
    public class RepositorioEditOutput
    {
        public RepositorioEditInput Repositorio { get; set; }
    }
}
