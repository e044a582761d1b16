/*
 * End-to-end tests of the Gdd service over HTTP, each on a fresh GddHost with an empty database.
 * Api and Formulario share one scenario of create, update, paging and delete. Two Workflow tests
 * check that a workflow is returned with its own pasos, that deleting it removes them, and that a
 * paso can move to another workflow and be deleted.
 */
using System.Threading.Tasks;
using Xunit;
using static Peltafen.Compliance.GddModule.Tests.GddHost;

namespace Peltafen.Compliance.GddModule.Tests
{
    public class GddTests
    {
        [Theory]
        [InlineData("Api")]
        [InlineData("Formulario")]
        public async Task Items_are_created_updated_paged_newest_first_and_deleted(string name)
        {
            using var host = new GddHost();
            var first = await host.Create($"Gdd/CreateOrUpdate{name}", new { });
            var second = await host.Create($"Gdd/CreateOrUpdate{name}", new { });
            // An empty body creates a row. Sending an existing id updates that row and gives back
            // the same id, so there are still two items.
            Assert.Equal(first, await host.Create($"Gdd/CreateOrUpdate{name}", new { id = first }));

            // The list is newest first, so the order is second, first. With page size 1 and skip 1
            // the page holds only first, while totalCount still counts both.
            var page = await host.Post($"Gdd/Get{name}s", new { maxResultCount = 1, skipCount = 1 });
            Assert.Equal(2, page.GetProperty("totalCount").GetInt32());
            Assert.Equal(new[] { first }, Ids(page.GetProperty("items")));
            // With no body the default page size covers both items, and second comes ahead of
            // first.
            Assert.Equal(new[] { second, first }, Ids((await host.Post($"Gdd/Get{name}s", new { })).GetProperty("items")));
            Assert.Equal(first, Id(await host.Get($"Gdd/Get{name}ForEdit?Id={first}")));

            await host.Delete($"Gdd/Delete{name}?Id={first}");
            Assert.Equal(new[] { second }, Ids((await host.Post($"Gdd/Get{name}s", new { })).GetProperty("items")));
        }

        [Fact]
        public async Task Workflow_is_read_with_its_pasos_and_deleted_with_them()
        {
            using var host = new GddHost();
            var first = await host.Create("Gdd/CreateOrUpdateWorkflow", new { });
            var second = await host.Create("Gdd/CreateOrUpdateWorkflow", new { });
            var firstPaso = await host.Create("Gdd/CreateOrUpdateWorkflowPaso", new { workflowId = first });
            var secondPaso = await host.Create("Gdd/CreateOrUpdateWorkflowPaso", new { workflowId = second });
            Assert.Equal(first, await host.Create("Gdd/CreateOrUpdateWorkflow", new { id = first }));

            Assert.Equal(new[] { second, first }, Ids((await host.Post("Gdd/GetWorkflows", new { })).GetProperty("items")));
            // GetWorkflow lists only the pasos whose workflowId is first, so secondPaso stays out.
            Assert.Equal(new[] { firstPaso }, Ids((await host.Get($"Gdd/GetWorkflow?Id={first}")).GetProperty("pasos")));

            await host.Delete($"Gdd/DeleteWorkflow?Id={first}");
            // Deleting the workflow also removes its paso, which now answers 404. The other
            // workflow's paso survives.
            await host.NotFound($"Gdd/GetWorkflowPaso?Id={firstPaso}");
            Assert.Equal(secondPaso, Id(await host.Get($"Gdd/GetWorkflowPaso?Id={secondPaso}")));
            Assert.Equal(new[] { second }, Ids((await host.Post("Gdd/GetWorkflows", new { })).GetProperty("items")));
        }

        [Fact]
        public async Task Paso_moves_to_another_workflow_and_is_deleted()
        {
            using var host = new GddHost();
            var first = await host.Create("Gdd/CreateOrUpdateWorkflow", new { });
            var second = await host.Create("Gdd/CreateOrUpdateWorkflow", new { });
            var paso = await host.Create("Gdd/CreateOrUpdateWorkflowPaso", new { workflowId = first });
            var other = await host.Create("Gdd/CreateOrUpdateWorkflowPaso", new { workflowId = first });

            // Sending the paso's id with a new workflowId moves it: first keeps only other, and
            // second gets paso.
            Assert.Equal(paso, await host.Create("Gdd/CreateOrUpdateWorkflowPaso", new { id = paso, workflowId = second }));
            Assert.Equal(second, (await host.Get($"Gdd/GetWorkflowPaso?Id={paso}")).GetProperty("workflowId").GetInt32());
            Assert.Equal(new[] { other }, Ids((await host.Get($"Gdd/GetWorkflow?Id={first}")).GetProperty("pasos")));
            Assert.Equal(new[] { paso }, Ids((await host.Get($"Gdd/GetWorkflow?Id={second}")).GetProperty("pasos")));

            await host.Delete($"Gdd/DeleteWorkflowPaso?Id={paso}");
            await host.NotFound($"Gdd/GetWorkflowPaso?Id={paso}");
            // After the delete, second has an empty pasos list.
            Assert.Empty(Ids((await host.Get($"Gdd/GetWorkflow?Id={second}")).GetProperty("pasos")));
        }
    }
}
