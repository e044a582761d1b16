/*
 * Input mapped onto RepositorioColumna. Sending an existing id with another RepositorioId moves
 * the columna, as the tests show.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapTo(typeof(RepositorioColumna))]
    public class RepositorioColumnaEditInput : NullableIdDto
    {
        public int RepositorioId { get; set; }
    }
}
