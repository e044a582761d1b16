/*
 * Builds and runs the web host. It sets up a SQLite GddDbContext from the Default connection
 * string and Castle Windsor as the container, shared with ABP through one IocManager. Then it adds
 * ABP's pipeline, creates the schema at startup, adds header sign-in and maps the controllers.
 */
using Abp.AspNetCore;
using Abp.AspNetCore.Dependency;
using Abp.Dependency;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Peltafen.Compliance.GddModule.Host;
using Peltafen.Compliance.GddModule.Stubs;

var builder = WebApplication.CreateBuilder(args);
var ioc = new IocManager();

builder.Services.AddDbContext<GddDbContext>(o => o.UseSqlite(builder.Configuration.GetConnectionString("Default")));
builder.Services.AddControllers();
builder.Host.UseCastleWindsor(ioc.IocContainer);
builder.Services.AddAbpWithoutCreatingServiceProvider<GddWebModule>(o => o.IocManager = ioc);

var app = builder.Build();
app.UseAbp();
using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the tables from the model when the database is empty. It runs in its
    // own scope because the context is registered per scope.
    scope.ServiceProvider.GetRequiredService<GddDbContext>().Database.EnsureCreated();
}
app.UseHeaderSignIn();
app.MapControllers();
app.Run();

public partial class Program { }
