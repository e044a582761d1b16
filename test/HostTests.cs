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
            await host.Call(HttpMethod.Post, "Gdd/GetApis", new { }, HttpStatusCode.Unauthorized, signedIn: false);
            var apis = await host.Post("Gdd/GetApis", new { });
            Assert.Equal(0, apis.GetProperty("totalCount").GetInt32());
        }
    }
}
