/*
 * End-to-end tests of the Repositorio service, each on a fresh GddHost. Repositorios are inserted
 * or updated and are deleted together with their columnas, and columnas move between repositorios.
 * Tipos de descripción sort by descripcion, filter by empresa and take their items with them on
 * delete, and items filter by text.
 */
using System.Threading.Tasks;
using Xunit;
using static Peltafen.Compliance.GddModule.Tests.GddHost;

namespace Peltafen.Compliance.GddModule.Tests
{
    public class RepositorioTests
    {
        [Fact]
        public async Task Repositorio_is_updated_or_inserted_read_and_deleted_with_its_columnas()
        {
            using var host = new GddHost();
            var first = await host.Create("Repositorio/CreateOrUpdateRepositorio", new { });
            var second = await host.Create("Repositorio/CreateOrUpdateRepositorio", new { });
            Assert.Equal(first, await host.Create("Repositorio/CreateOrUpdateRepositorio", new { id = first }));
            // An id that does not exist is not kept: the call inserts a new row with a generated
            // id, so third is not 99 but still appears in the list below.
            var third = await host.Create("Repositorio/CreateOrUpdateRepositorio", new { id = 99 });
            Assert.NotEqual(99, third);

            // Unlike the Gdd lists, repositorios come back oldest first: first, second, third.
            Assert.Equal(new[] { first, second, third }, Ids((await host.Get("Repositorio/GetRepositorios")).GetProperty("items")));
            Assert.Equal(second, Id(await host.Get($"Repositorio/GetRepositorio?Id={second}")));
            // The for-edit call wraps the item under repositorio, as RepositorioEditOutput does.
            Assert.Equal(second, Id((await host.Get($"Repositorio/GetRepositorioForEdit?Id={second}")).GetProperty("repositorio")));

            var columna = await host.Create("Repositorio/CreateOrUpdateRepositorioColumna", new { repositorioId = first });
            var otra = await host.Create("Repositorio/CreateOrUpdateRepositorioColumna", new { repositorioId = second });
            // Deleting first also removes its columna, which then answers 404, while second's
            // columna stays.
            await host.Delete($"Repositorio/DeleteRepositorio?Id={first}");
            await host.NotFound($"Repositorio/GetRepositorioColumnaForEdit?Id={columna}");
            Assert.Equal(otra, Id(await host.Get($"Repositorio/GetRepositorioColumnaForEdit?Id={otra}")));
            Assert.Equal(new[] { second, third }, Ids((await host.Get("Repositorio/GetRepositorios")).GetProperty("items")));
        }

        [Fact]
        public async Task Columna_moves_to_another_repositorio_and_is_deleted()
        {
            using var host = new GddHost();
            var first = await host.Create("Repositorio/CreateOrUpdateRepositorio", new { });
            var second = await host.Create("Repositorio/CreateOrUpdateRepositorio", new { });
            var columna = await host.Create("Repositorio/CreateOrUpdateRepositorioColumna", new { repositorioId = first });

            // The columna's own id with another repositorioId moves it rather than adding a new
            // one.
            Assert.Equal(columna, await host.Create("Repositorio/CreateOrUpdateRepositorioColumna", new { id = columna, repositorioId = second }));
            Assert.Equal(second, (await host.Get($"Repositorio/GetRepositorioColumnaForEdit?Id={columna}")).GetProperty("repositorioId").GetInt32());

            await host.Delete($"Repositorio/DeleteRepositorioColumna?Id={columna}");
            await host.NotFound($"Repositorio/GetRepositorioColumnaForEdit?Id={columna}");
        }

        [Fact]
        public async Task TiposDescripcion_are_ordered_by_descripcion_per_empresa_and_deleted_with_their_items()
        {
            using var host = new GddHost();
            var zeta = await host.Create("Repositorio/CreateOrUpdateTipoDescripcion", new { descripcion = "Zeta", empresaId = 5 });
            var alfa = await host.Create("Repositorio/CreateOrUpdateTipoDescripcion", new { descripcion = "Alfa", empresaId = 6 });
            // This renames zeta to Beta in place. Sorting by descripcion then puts Alfa before
            // Beta, so alfa comes ahead of zeta although it was created later.
            await host.Create("Repositorio/CreateOrUpdateTipoDescripcion", new { id = zeta, descripcion = "Beta", empresaId = 5 });

            Assert.Equal(new[] { alfa, zeta }, Ids((await host.Post("Repositorio/GetTiposDescripcion", new { })).GetProperty("items")));
            // Only empresa 5 is asked for, so alfa, which belongs to empresa 6, is left out.
            Assert.Equal(new[] { zeta }, Ids((await host.Get("Repositorio/GetTiposDescripcionPorEmpresa?empresaId=5")).GetProperty("items")));
            var tipo = (await host.Get($"Repositorio/GetTipoDescripcionForEdit?Id={zeta}")).GetProperty("tipoDescripcion");
            // The for-edit output holds the updated text, Beta, not the first one, Zeta.
            Assert.Equal("Beta", tipo.GetProperty("descripcion").GetString());

            await host.Create("Repositorio/CreateOrUpdateItemDescripcion", new { descripcion = "uno", tipoDescripcionId = zeta });
            var otro = await host.Create("Repositorio/CreateOrUpdateItemDescripcion", new { descripcion = "otro", tipoDescripcionId = alfa });
            // Deleting tipo zeta also drops its item uno, leaving only otro and alfa.
            await host.Delete($"Repositorio/DeleteTipoDescripcion?Id={zeta}");
            Assert.Equal(new[] { otro }, Ids((await host.Post("Repositorio/GetItemsDescripcion", new { })).GetProperty("items")));
            Assert.Equal(new[] { alfa }, Ids((await host.Post("Repositorio/GetTiposDescripcion", new { })).GetProperty("items")));
        }

        [Fact]
        public async Task ItemsDescripcion_are_filtered_read_and_deleted()
        {
            using var host = new GddHost();
            var tipo = await host.Create("Repositorio/CreateOrUpdateTipoDescripcion", new { descripcion = "Color", empresaId = 5 });
            var rojo = await host.Create("Repositorio/CreateOrUpdateItemDescripcion", new { descripcion = "rojo", tipoDescripcionId = tipo });
            var azul = await host.Create("Repositorio/CreateOrUpdateItemDescripcion", new { descripcion = "azul", tipoDescripcionId = tipo });

            // azul is listed ahead of rojo, the item created earlier.
            Assert.Equal(new[] { azul, rojo }, Ids((await host.Post("Repositorio/GetItemsDescripcion", new { })).GetProperty("items")));
            // The filter "ro" keeps rojo and drops azul.
            Assert.Equal(new[] { rojo }, Ids((await host.Post("Repositorio/GetItemsDescripcion", new { filter = "ro" })).GetProperty("items")));
            Assert.Equal("rojo", (await host.Get($"Repositorio/GetItemDescripcionForEdit?Id={rojo}")).GetProperty("descripcion").GetString());

            await host.Delete($"Repositorio/DeleteItemDescripcion?Id={rojo}");
            // After rojo is deleted, only azul remains.
            Assert.Equal(new[] { azul }, Ids((await host.Post("Repositorio/GetItemsDescripcion", new { })).GetProperty("items")));
        }
    }
}
