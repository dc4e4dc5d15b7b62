using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Playwright;
using Xunit;
using static Microsoft.Playwright.Assertions;

namespace GrapeCity.ActiveReports.Blazor.Designer.Tests;

// One test a job of the component, with the C# API called on the live component in headless Chromium.
public class DesignerJobsTests : IClassFixture<DesignerHost>
{
    private readonly DesignerHost host;

    public DesignerJobsTests(DesignerHost host) => this.host = host;

    [Fact]
    public async Task StartsWithTheSettingsOfItsParametersAndOpensTheDocument()
    {
        var requests = new List<string>();
        var (page, _) = await host.Open(("Units", Units.Cm), ("Fonts", new object[] { new FontHeader { Header = "Sans" }, "Arial" }),
            ("LockLayout", true), ("Document", new Document { Id = "Sample.rdlx", Type = SupportedDocumentType.cpl }));

        await Expect(page.Locator("[id^=ar-designer-] .wd-status")).ToHaveTextAsync("cm | Sample.rdlx");
        await Expect(page.Locator(".wd-content")).ToHaveValueAsync(DesignerHost.Sample);
        await Expect(page.Locator(".wd-content")).ToHaveAttributeAsync("readonly", "");
        await Expect(page.Locator(".wd-fonts option")).ToHaveTextAsync(["Sans", "Arial"]);
        await Expect(page.Locator(".wd-fonts option").First).ToBeDisabledAsync();
    }
}
