/*
 * Starts a Blazor Server app on a free local port that renders HarnessApp and serves a temporary
 * report folder both at /api/reports and under /other/api/reports, then launches headless
 * Chromium. xUnit calls InitializeAsync before the first test of a class that uses this fixture
 * and DisposeAsync after its last, so those tests share one server, one browser and one folder.
 * Open hands a test's parameters to the harness page through Harness's static members and returns
 * once the designer reports itself initialized.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Playwright;
using WebDesigner;
using Xunit;

namespace GrapeCity.ActiveReports.Blazor.Designer.Tests;

// A Blazor Server host with the harness page and the report server over a temporary folder, and a headless Chromium.
public sealed class DesignerHost : IAsyncLifetime
{
    public const string Sample = "<Report>sample</Report>";
    public string Url { get; private set; }
    /// <summary>
    /// Created when the fixture is constructed, under a unique name; every file a test writes stays
    /// here until DisposeAsync deletes the whole tree.
    /// </summary>
    public string Reports { get; } = Directory.CreateTempSubdirectory().FullName;
    private WebApplication app;
    private IPlaywright playwright;
    private IBrowser browser;

    public async Task InitializeAsync()
    {
        File.WriteAllText(Path.Combine(Reports, "Sample.rdlx"), Sample);
        // The application name is that of the test assembly holding Harness, so that assembly's
        // static web assets are the ones found; the content root is the test output folder.
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            ApplicationName = typeof(Harness).Assembly.GetName().Name,
            ContentRootPath = AppContext.BaseDirectory,
            EnvironmentName = "Development"
        });
        // Port 0 lets the system pick a free port, so the real address is only known from app.Urls
        // after StartAsync.
        builder.WebHost.UseStaticWebAssets().UseUrls("http://127.0.0.1:0");
        builder.Services.AddRazorComponents().AddInteractiveServerComponents();
        app = builder.Build();
        app.UseAntiforgery();
        app.MapStaticAssets();
        app.MapReportServer(Reports);
        // A second copy under /other lets a test tell requests sent to a configured server URL
        // from requests sent to the default one.
        app.MapGroup("/other").MapReportServer(Reports);
        app.MapRazorComponents<HarnessApp>().AddInteractiveServerRenderMode();
        await app.StartAsync();
        // The trailing slash lets tests append relative paths such as "other/".
        Url = app.Urls.First() + "/";
        playwright = await Playwright.CreateAsync();
        browser = await playwright.Chromium.LaunchAsync(new()
        {
            ExecutablePath = "/usr/bin/chromium",
            Args = ["--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--no-first-run"]
        });
    }

    // Opens the harness page with these parameters and waits until the designer says it is initialized.
    public async Task<(IPage Page, Harness Harness)> Open(params (string Name, object Value)[] parameters)
    {
        // These members are static, so two Open calls must not overlap; a new TaskCompletionSource
        // each time keeps the wait from completing with an earlier page's harness, and its
        // continuations do not run inline on the thread that completes it.
        Harness.Parameters = parameters.ToDictionary(p => p.Name, p => p.Value);
        Harness.Initialized = new(TaskCreationOptions.RunContinuationsAsynchronously);
        var page = await browser.NewPageAsync();
        await page.GotoAsync(Url);
        // Throws a TimeoutException if the designer is not initialized within 30 seconds.
        return (page, await Harness.Initialized.Task.WaitAsync(TimeSpan.FromSeconds(30)));
    }

    public async Task DisposeAsync()
    {
        await browser.DisposeAsync();
        playwright.Dispose();
        await app.DisposeAsync();
        Directory.Delete(Reports, true);
    }
}
