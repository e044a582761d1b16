/*
 * Host-wide answers. The X-User-Id header gates the API, unknown ids answer 404 on both services
 * for reads and deletes, and a page size of zero is rejected with 400.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Peltafen.Compliance.GddModule.Tests
{
    public class HostTests
    {
        [Fact]
        public async Task GetApis_answers_401_without_user_and_200_with_one()
        {
            using var host = new GddHost();
            // Without the header the middleware sets no user, so the call answers 401. With it,
            // the empty database gives totalCount 0.
            await host.Call(HttpMethod.Post, "Gdd/GetApis", new { }, HttpStatusCode.Unauthorized, signedIn: false);
            var apis = await host.Post("Gdd/GetApis", new { });
            Assert.Equal(0, apis.GetProperty("totalCount").GetInt32());
        }

        [Fact]
        public async Task Unknown_id_answers_404_and_page_size_0_answers_400()
        {
            using var host = new GddHost();
            await host.NotFound("Gdd/GetApiForEdit?Id=99");
            await host.Call(HttpMethod.Delete, "Gdd/DeleteWorkflow?Id=99", expected: HttpStatusCode.NotFound);
            await host.NotFound("Repositorio/GetRepositorio?Id=99");
            await host.Call(HttpMethod.Delete, "Repositorio/DeleteTipoDescripcion?Id=99", expected: HttpStatusCode.NotFound);
            // maxResultCount must be at least 1, so 0 fails input validation and answers 400.
            await host.Call(HttpMethod.Post, "Gdd/GetFormularios", new { maxResultCount = 0 }, HttpStatusCode.BadRequest);
        }
    }
}
