/*
 * Each test opens the harness page through the shared DesignerHost with some designer parameters,
 * drives the designer through its C# API with harness.Run or through the page, and checks the DOM,
 * the report folder or the returned values. The host, its server and its folder are shared by the
 * whole class, so files a test writes, such as Open.rdlx, stay there for later tests. Every Open
 * starts a new browser page, and tests that need other parameters call Open again.
 */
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
        // The first font is a FontHeader, which becomes the disabled first option, and LockLayout
        // shows as a readonly content box.
        var (page, _) = await host.Open(("Units", Units.Cm), ("Fonts", new object[] { new FontHeader { Header = "Sans" }, "Arial" }),
            ("LockLayout", true), ("Document", new Document { Id = "Sample.rdlx", Type = SupportedDocumentType.cpl }));

        // The status line reads the units, then the document id.
        await Expect(page.Locator("[id^=ar-designer-] .wd-status")).ToHaveTextAsync("cm | Sample.rdlx");
        await Expect(page.Locator(".wd-content")).ToHaveValueAsync(DesignerHost.Sample);
        await Expect(page.Locator(".wd-content")).ToHaveAttributeAsync("readonly", "");
        await Expect(page.Locator(".wd-fonts option")).ToHaveTextAsync(["Sans", "Arial"]);
        await Expect(page.Locator(".wd-fonts option").First).ToBeDisabledAsync();
    }

    [Fact]
    public async Task AddsTheLanguageResourcesBeforeItStarts()
    {
        var (page, _) = await host.Open(("Language", "fr"), ("LocalizationResources", new[] { new LocalizationResources
            { Language = "fr", Resources = "[{\"ns\":\"app\",\"lng\":\"fr\",\"resources\":{\"save\":\"Enregistrer\"}}]" } }));

        // The resources translate only save, so open keeps its default label: the added resources
        // supplement the built-in ones instead of replacing them.
        await Expect(page.Locator("[data-cmd=save]")).ToHaveTextAsync("Enregistrer");
        await Expect(page.Locator("[data-cmd=open]")).ToHaveTextAsync("Open");
    }

    [Fact]
    public async Task SendsRequestsToTheServerUrlWithTheHeadersOfOnBeforeRequest()
    {
        // OnBeforeRequest adds X-Test to each request, and the URL points at the copy of the
        // report server under /other/.
        var server = new ServerSettings { Url = host.Url + "other/", OnBeforeRequest = init => { init.Headers["X-Test"] = "yes"; return init; } };
        var (page, harness) = await host.Open(("ServerSettings", server));
        var requests = new List<IRequest>
        {
            await page.RunAndWaitForRequestFinishedAsync(() => harness.Run(d => d.Documents.OpenById("Sample.rdlx", SupportedDocumentType.cpl).AsTask())),
            await page.RunAndWaitForRequestFinishedAsync(() => harness.Run(d => d.Documents.SaveById("Server.rdlx").AsTask()))
        };
        (page, harness) = await host.Open();
        // A fresh page without ServerSettings sends to the default api/reports path relative to
        // the page, without the header.
        requests.Add(await page.RunAndWaitForRequestFinishedAsync(() => harness.Run(d => d.Documents.OpenById("Sample.rdlx", SupportedDocumentType.cpl).AsTask())));

        Assert.Equal([host.Url + "other/api/reports/Sample.rdlx", host.Url + "other/api/reports/Server.rdlx", host.Url + "api/reports/Sample.rdlx"],
            requests.ConvertAll(r => r.Url));
        // Playwright gives header names in lower case; a missing header gives null, so the third
        // entry ends in a space.
        Assert.Equal(["GET yes", "PUT yes", "GET "], requests.ConvertAll(r => r.Method + " " + r.Headers.GetValueOrDefault("x-test")));
    }

    [Fact]
    public async Task AppGivesItsAboutAndTakesFocus()
    {
        var (page, harness) = await host.Open();

        var about = await harness.Run(d => d.App.GetAbout());
        await harness.Run(d => d.App.Focus());

        Assert.Equal("Web Designer stand-in", about.ApplicationTitle);
        await Expect(page.Locator(".wd-content")).ToBeFocusedAsync();
    }

    [Fact]
    public async Task PanelsOpenCloseAndPin()
    {
        var (page, harness) = await host.Open();

        // The menu's state is checked only after Pin, the sidebar's straight away.
        await harness.Run(d => d.App.Panels.Menu.Open("data"));
        await harness.Run(d => d.App.Panels.Sidebar.Open("properties"));
        await Expect(page.Locator(".wd-sidebar")).ToHaveTextAsync("Sidebar: properties");
        await harness.Run(d => d.App.Panels.Menu.Pin());
        await Expect(page.Locator(".wd-menu")).ToHaveTextAsync("Menu: data (pinned)");
        await harness.Run(d => d.App.Panels.Menu.Close());
        await harness.Run(d => d.App.Panels.Sidebar.Close());
        // Closing keeps the pin: the menu reads closed but still pinned.
        await Expect(page.Locator(".wd-menu")).ToHaveTextAsync("Menu: closed (pinned)");
        await Expect(page.Locator(".wd-sidebar")).ToHaveTextAsync("Sidebar: closed");
    }

    [Fact]
    public async Task EditorUndoesRedoesAndWorksOnTheSelection()
    {
        var (page, harness) = await host.Open();
        var text = page.Locator(".wd-content");
        // The order is undo, redo, cut, copy, paste, delete.
        async Task<bool[]> Can() => [await harness.Run(d => d.App.Editor.CanUndo()), await harness.Run(d => d.App.Editor.CanRedo()),
            await harness.Run(d => d.App.Editor.CanCut()), await harness.Run(d => d.App.Editor.CanCopy()),
            await harness.Run(d => d.App.Editor.CanPaste()), await harness.Run(d => d.App.Editor.CanDelete())];
        // Nothing is typed, selected or copied yet, so every flag is false, paste included.
        Assert.Equal(new[] { false, false, false, false, false, false }, await Can());

        await text.FillAsync("abc def");
        // Typing enables undo alone.
        Assert.Equal(new[] { true, false, false, false, false, false }, await Can());
        await harness.Run(d => d.App.Editor.Undo());
        await Expect(text).ToHaveValueAsync("");
        // After undo, only redo is enabled.
        Assert.Equal(new[] { false, true, false, false, false, false }, await Can());
        await harness.Run(d => d.App.Editor.Redo());
        await Expect(text).ToHaveValueAsync("abc def");

        await text.EvaluateAsync("t => t.setSelectionRange(0, 3)");
        // With "abc" selected, cut, copy and delete turn on and undo stays on; paste stays off
        // because nothing has been copied yet.
        Assert.Equal(new[] { true, false, true, true, false, true }, await Can());
        await harness.Run(d => d.App.Editor.Copy());
        await harness.Run(d => d.App.Editor.Delete());
        await Expect(text).ToHaveValueAsync(" def");
        // The caret sits at 0 after the delete, so pasting the copied "abc" restores "abc def".
        await harness.Run(d => d.App.Editor.Paste());
        await Expect(text).ToHaveValueAsync("abc def");
        await text.EvaluateAsync("t => t.setSelectionRange(3, 7)");
        // Cutting " def" leaves "abc"; pasting at position 0 then gives " defabc".
        await harness.Run(d => d.App.Editor.Cut());
        await text.EvaluateAsync("t => t.setSelectionRange(0, 0)");
        await harness.Run(d => d.App.Editor.Paste());
        await Expect(text).ToHaveValueAsync(" defabc");
    }

    [Fact]
    public async Task DocumentStateFollowsTheDocument()
    {
        var (page, harness) = await host.Open(("Document", new Document { Id = "Sample.rdlx", Type = SupportedDocumentType.fpl }));

        var info = await harness.Run(d => d.Documents.Info());
        // Only an id was given, so the name equals the id.
        Assert.Equal(("Sample.rdlx", "Sample.rdlx", SupportedDocumentType.fpl), (info.Id, info.Name, info.Type));
        Assert.False(await harness.Run(d => d.Documents.IsNew()));
        Assert.False(await harness.Run(d => d.Documents.HasUnsavedChanges()));
        await page.Locator(".wd-content").FillAsync("changed");
        // Typing into the content box counts as an unsaved change.
        Assert.True(await harness.Run(d => d.Documents.HasUnsavedChanges()));
        await harness.Run(d => d.Documents.Create(new CreateDocumentOptions()).AsTask());
        // Create with default options makes the document new.
        Assert.True(await harness.Run(d => d.Documents.IsNew()));
    }

    [Fact]
    public async Task CreatesTheTypeAskedAndRefusesRpxUnlessEnabled()
    {
        var (page, harness) = await host.Open();

        var created = await harness.Run(d => d.Documents.Create(new CreateDocumentOptions { Type = SupportedDocumentType.dashboard }));
        // RpxSettings is not enabled, so this create is refused with an error notification naming
        // rpx and the dashboard stays current.
        await harness.Run(d => d.Documents.Create(new CreateDocumentOptions { Type = SupportedDocumentType.rpx }).AsTask());

        Assert.Equal(("Untitled", SupportedDocumentType.dashboard), (created.Name, created.Type));
        Assert.Equal(SupportedDocumentType.dashboard, (await harness.Run(d => d.Documents.Info())).Type);
        await Expect(page.Locator(".wd-notifications .error")).ToContainTextAsync("rpx");

        (page, harness) = await host.Open(("RpxSettings", new RpxSettings { Enabled = true }));
        // With RpxSettings enabled the same request succeeds.
        created = await harness.Run(d => d.Documents.Create(new CreateDocumentOptions { Type = SupportedDocumentType.rpx }));
        Assert.Equal(SupportedDocumentType.rpx, created.Type);
    }

    [Fact]
    public async Task OpensFromTheListByIdOrFromContent()
    {
        // Written before Open so that the list shown by Documents.Open includes it; it stays in
        // the shared folder for later tests.
        File.WriteAllText(Path.Combine(host.Reports, "Open.rdlx"), "opened");
        var (page, harness) = await host.Open();
        var text = page.Locator(".wd-content");

        await harness.Run(d => d.Documents.Open());
        // Documents.Open shows each report as a button named after its file.
        await page.GetByRole(AriaRole.Button, new() { Name = "Open.rdlx" }).ClickAsync();
        await Expect(text).ToHaveValueAsync("opened");
        var opened = await harness.Run(d => d.Documents.OpenById("Sample.rdlx", SupportedDocumentType.cpl));
        Assert.Equal(("Sample.rdlx", DesignerHost.Sample), (opened.Id, opened.Content));
        // Given.rdlx is not in the folder, so the name and content passed here are what the
        // designer shows.
        opened = await harness.Run(d => d.Documents.OpenById("Given.rdlx", SupportedDocumentType.cpl, "Given", "given content"));
        Assert.Equal("Given", opened.Name);
        await Expect(text).ToHaveValueAsync("given content");
        // A missing id gives a 404 error notification and leaves the open document as it was.
        await harness.Run(d => d.Documents.OpenById("Missing.rdlx", SupportedDocumentType.cpl).AsTask());
        await Expect(page.Locator(".wd-notifications .error")).ToContainTextAsync("Missing.rdlx: 404");
        await Expect(text).ToHaveValueAsync("given content");
    }

    [Fact]
    public async Task SavesUnderTheRightIdAndClearsTheUnsavedState()
    {
        var (page, harness) = await host.Open(("Document", new Document { Id = "Sample.rdlx" }));
        var text = page.Locator(".wd-content");
        string Saved(string id) => File.ReadAllText(Path.Combine(host.Reports, id));
        // SaveAs asks for the id in a browser dialog, and this handler answers it with
        // SavedAs.rdlx.
        page.Dialog += (_, dialog) => dialog.AcceptAsync("SavedAs.rdlx");

        // SaveById writes the current content, still the opened sample, under the given id.
        await harness.Run(d => d.Documents.SaveById("SavedById.rdlx", "By id").AsTask());
        Assert.Equal(DesignerHost.Sample, Saved("SavedById.rdlx"));
        await text.FillAsync("by name");
        await harness.Run(d => d.Documents.SaveByName("SavedByName.rdlx").AsTask());
        Assert.Equal("by name", Saved("SavedByName.rdlx"));
        Assert.False(await harness.Run(d => d.Documents.HasUnsavedChanges()));
        await text.FillAsync("saved");
        // Save reuses the id that SaveByName made current.
        await harness.Run(d => d.Documents.Save());
        Assert.Equal("saved", Saved("SavedByName.rdlx"));
        await text.FillAsync("saved as");
        await harness.Run(d => d.Documents.SaveAs());
        Assert.Equal("saved as", Saved("SavedAs.rdlx"));
        // SaveAs makes the new id current.
        Assert.Equal("SavedAs.rdlx", (await harness.Run(d => d.Documents.Info())).Id);
        Assert.False(await harness.Run(d => d.Documents.HasUnsavedChanges()));
    }

    [Fact]
    public async Task CallsEachHandlerAtItsMomentAndCancelsWhenABeforeHandlerSaysNo()
    {
        var calls = new List<string>();
        var goAhead = true;
        var handlers = new Handlers
        {
            OnBeforeSave = info => { calls.Add($"before save {info.Id} {info.Name}"); return goAhead; },
            OnAfterSave = info => calls.Add($"after save {info.Id}"),
            OnBeforeOpen = () => { calls.Add("before open"); return goAhead; },
            OnAfterOpen = () => calls.Add("after open"),
            OnBeforeCreate = () => { calls.Add("before create"); return goAhead; },
            OnAfterCreate = () => calls.Add("after create"),
            OnInfoUpdate = options => calls.Add($"info {options.Id} {options.Name} {options.Platform} {options.Type}"),
            OnDocumentChanged = options => calls.Add($"changed {options.HasUnsavedChanges}")
        };
        // Opening with a Document runs the open handlers and an info update before the test does
        // anything.
        var (page, harness) = await host.Open(("DocumentsSettings", new DocumentsSettings { Handlers = handlers }),
            ("Document", new Document { Id = "Sample.rdlx" }));
        await page.Locator(".wd-content").FillAsync("handled");
        await harness.Run(d => d.Documents.SaveById("Handled.rdlx", "Handled").AsTask());
        await harness.Run(d => d.Documents.Create(new CreateDocumentOptions()).AsTask());
        // Each info entry prints Id, Name, Platform and Type; after Create the id is null, which
        // interpolates as empty, hence the double space. Only one changed entry is expected, for
        // the fill.
        Assert.Equal(["before open", "after open", "info Sample.rdlx Sample.rdlx rdlx report", "changed True",
            "before save Handled.rdlx Handled", "after save Handled.rdlx", "info Handled.rdlx Handled rdlx report",
            "before create", "after create", "info  Untitled rdlx report"], calls);

        // From here every before handler returns false, so each of the three actions below is
        // cancelled.
        goAhead = false;
        await harness.Run(d => d.Documents.SaveById("Refused.rdlx").AsTask());
        await harness.Run(d => d.Documents.OpenById("Sample.rdlx", SupportedDocumentType.cpl).AsTask());
        await harness.Run(d => d.Documents.Create(new CreateDocumentOptions { Type = SupportedDocumentType.fpl }).AsTask());
        Assert.False(File.Exists(Path.Combine(host.Reports, "Refused.rdlx")));
        // The untitled document created earlier stays current, with no id and type cpl, so neither
        // Sample.rdlx nor fpl took its place.
        Assert.Equal((null, SupportedDocumentType.cpl), ((await harness.Run(d => d.Documents.Info())).Id, (await harness.Run(d => d.Documents.Info())).Type));
    }

    [Fact]
    public async Task NotificationsAreSentAndDismissed()
    {
        var (page, harness) = await host.Open();
        var list = page.Locator(".wd-notifications li");

        // Each entry reads level, title and message.
        await harness.Run(d => d.Notifications.Send(Level.warning, "Sent", "one"));
        await harness.Run(d => d.Notifications.Info("Info", "two"));
        await harness.Run(d => d.Notifications.Warning("Warning", "three"));
        await harness.Run(d => d.Notifications.Error("Error", "four"));
        await Expect(list).ToHaveTextAsync(["warning: Sent: one", "info: Info: two", "warning: Warning: three", "error: Error: four"]);
        await harness.Run(d => d.Notifications.DismissAll());
        await Expect(list).ToHaveCountAsync(0);
    }

    [Fact]
    public async Task PreviewReachesOpenViewerWithTheViewerSettings()
    {
        var viewer = new TaskCompletionSource<ViewerSettings>();
        // SetResult completes the task with the settings the designer passes to OpenViewer; a
        // second call would throw.
        var (page, _) = await host.Open(("PreviewSettings", new PreviewSettings { OpenViewer = viewer.SetResult }),
            ("Document", new Document { Id = "Sample.rdlx", Type = SupportedDocumentType.msl }));

        await page.ClickAsync("[data-cmd=preview]");
        var settings = await viewer.Task.WaitAsync(System.TimeSpan.FromSeconds(10));

        // The viewer element's id is the designer element's id plus -viewer, and the element with
        // that id must be in the page.
        Assert.Equal(await page.EvalOnSelectorAsync<string>("[id^=ar-designer-]", "e => e.id + '-viewer'"), settings.Element);
        Assert.Equal(("Sample.rdlx", SupportedDocumentType.msl), (settings.DocumentInfo.Id, settings.DocumentInfo.Type));
        await Expect(page.Locator("#" + settings.Element)).ToBeAttachedAsync();
    }

    [Fact]
    public async Task RemovingTheComponentDestroysTheDesigner()
    {
        var (page, harness) = await host.Open();
        // The element is kept on window because once removed it can no longer be found by
        // selector.
        await page.EvaluateAsync("() => window.kept = document.querySelector('[id^=ar-designer-]')");

        await harness.Remove();

        // Passes once the element is detached from the document and emptied.
        await page.WaitForFunctionAsync("() => !window.kept.isConnected && window.kept.childElementCount === 0");
    }
}
