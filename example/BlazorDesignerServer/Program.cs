using BlazorDesignerServer.Components;
using WebDesigner;

var builder = WebApplication.CreateBuilder(args);
// Serves the library's and the stand-ins' files from their projects whatever the environment.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapReportServer(Path.Combine(app.Environment.ContentRootPath, "resources"));
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
