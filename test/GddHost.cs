/*
 * Test host that boots the real Program in memory against its own temporary SQLite file. Call
 * sends a request under /api/services/app/, signed in through the X-User-Id header unless told
 * otherwise, asserts the status code and returns the result property of ABP's JSON envelope. The
 * other helpers are shortcuts over Call, and the assembly attribute runs the tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Peltafen.Compliance.GddModule.Tests
{
    public class GddHost : WebApplicationFactory<Program>
    {
        /// <summary>
        /// A new GUID file for each host keeps each test's database apart from the others.
        /// </summary>
        private readonly string _db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            // This overrides the Default connection string that Program reads, so EnsureCreated
            // builds the schema in this file.
            builder.UseSetting("ConnectionStrings:Default", "Data Source=" + _db);
        }

        public async Task<JsonElement> Call(HttpMethod method, string path, object body = null, HttpStatusCode expected = HttpStatusCode.OK, bool signedIn = true)
        {
            var request = new HttpRequestMessage(method, "/api/services/app/" + path);
            if (signedIn)
            {
                request.Headers.Add("X-User-Id", "1");
            }
            if (body != null)
            {
                request.Content = JsonContent.Create(body);
            }
            var response = await CreateClient().SendAsync(request);
            Assert.Equal(expected, response.StatusCode);
            // The status is asserted before parsing. Error answers, such as the 404 checks, still
            // carry a result property, which is null.
            return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("result");
        }

        public Task<JsonElement> Post(string path, object body)
        {
            return Call(HttpMethod.Post, path, body);
        }

        public Task<JsonElement> Get(string path)
        {
            return Call(HttpMethod.Get, path);
        }

        public Task<JsonElement> Delete(string path)
        {
            return Call(HttpMethod.Delete, path);
        }

        public Task<JsonElement> NotFound(string path)
        {
            return Call(HttpMethod.Get, path, expected: HttpStatusCode.NotFound);
        }

        public async Task<int> Create(string path, object body)
        {
            return Id(await Post(path, body));
        }

        public static int Id(JsonElement item)
        {
            return item.GetProperty("id").GetInt32();
        }

        public static int[] Ids(JsonElement items)
        {
            return items.EnumerateArray().Select(Id).ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            // The base dispose stops the server first, so the file is deleted only after the host
            // has let go of it.
            base.Dispose(disposing);
            File.Delete(_db);
        }
    }
}
