/*
 * Blazor component that hosts a JavaScript report designer inside a div it renders. The first
 * render emits stylesheet links and an empty div with a per-instance id. After that render it
 * imports designerWrapper.js, wraps the module in DesignerWrapper, registers localization
 * resources, then starts the designer in that div with settings built from the parameters, and
 * finally raises DesignerInitialized. App, Documents and Notifications read from the wrapper, so
 * they work only once that first-render sequence has created it. Later parameter changes are not
 * forwarded to the designer.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using GrapeCity.ActiveReports.Blazor.Designer.Internal;

namespace GrapeCity.ActiveReports.Blazor.Designer;

public class ReportDesigner : ComponentBase, IAsyncDisposable
{
    #region UI

    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"_content/GrapeCity.ActiveReports.Blazor.Designer/vendor/css/fonts-googleapis.css\" type=\"text/css\" b-p7f5p3khwr>\r\n<link href=\"_content/GrapeCity.ActiveReports.Blazor.Designer/web-designer.css\" rel=\"stylesheet\" b-p7f5p3khwr>\r\n");
        __builder.OpenElement(1, "div");
        // The same id is passed to InitJsDesigner, which is how the JavaScript designer finds this
        // div.
        __builder.AddAttribute(2, "id", this._designerId);
        // Height and Width are pasted in as raw CSS, so "600px" and "100%" give "height:600px;
        // width:100%"; null values leave the properties empty, as in "height:; width:".
        __builder.AddAttribute(3, "style", "height:" + this.Height + "; width:" + this.Width);
        __builder.AddAttribute(4, "b-p7f5p3khwr");
        __builder.CloseElement();
    }

    #endregion UI

    #region Parameters

    [Parameter]
    public string Height { get; set; }

    [Parameter]
    public string Width { get; set; }

    [Parameter]
    public string Language { get; set; }

    [Parameter]
    public object[] Fonts { get; set; }

    [Parameter]
    public string[] ImageMimeTypes { get; set; }

    [Parameter]
    public Units Units { get; set; }

    [Parameter]
    public bool LockLayout { get; set; }

    [Parameter]
    public Document Document { get; set; }

    [Parameter]
    public bool StoreUnsavedReport { get; set; }

    [Parameter]
    public bool StoreUserPreferences { get; set; }

    [Parameter]
    public bool DisableFocusTimer { get; set; }

    [Parameter]
    public bool DisableSystemClipboard { get; set; }

    [Parameter]
    public EditorSettings EditorSettings { get; set; }

    [Parameter]
    public AppBarSettings AppBarSettings { get; set; }

    [Parameter]
    public MenuSettings MenuSettings { get; set; }

    [Parameter]
    public StatusBarSettings StatusBarSettings { get; set; }

    [Parameter]
    public PropertyGridSettings PropertyGridSettings { get; set; }

    [Parameter]
    public DocumentsSettings DocumentsSettings { get; set; }

    [Parameter]
    public DataSettings DataSettings { get; set; }

    [Parameter]
    public StylesSettings StylesSettings { get; set; }

    [Parameter]
    public ServerSettings ServerSettings { get; set; }

    [Parameter]
    public TitleSettings TitleSettings { get; set; }

    [Parameter]
    public PreviewSettings PreviewSettings { get; set; }

    [Parameter]
    public RpxSettings RpxSettings { get; set; }

    [Parameter]
    public RdlxSettings RdlxSettings { get; set; }

    [Parameter]
    public Action DesignerInitialized { get; set; }

    [Parameter]
    public ToolBarSettings ToolBarSettings { get; set; }

    [Parameter]
    public LocalizationResources[] LocalizationResources { get; set; }

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    #endregion Parameters

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Running only on the first render means the div already exists in the DOM when the
        // designer attaches, and initialization happens once per component.
        if (firstRender)
        {
            var module = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/GrapeCity.ActiveReports.Blazor.Designer/designerWrapper.js");
            _designer = new DesignerWrapper(module);

            // Resources are registered before InitJsDesigner, so they are in place before the
            // designer is created.
            await AddLocalizationResources();

            await _designer.InitJsDesigner(_designerId, MakeDesignerSettings());

            // Raised only after the initialization task completes, so handlers can already use
            // App, Documents and Notifications.
            DesignerInitialized?.Invoke();
        }
    }

    /// <summary>
    /// A null array is skipped; otherwise each language is awaited in turn, in array order.
    /// </summary>
    private async Task AddLocalizationResources()
    {
        if (this.LocalizationResources != null)
        {
            foreach (var res in this.LocalizationResources)
            {
                await _designer.AddLanguage(res.Language, res.Resources);
            }
        }
    }

    /// <summary>
    /// Copies parameters one to one, except Server, which is rebuilt so its Url is normalized.
    /// </summary>
    private DesignerSettings MakeDesignerSettings()
    {
        return new DesignerSettings
        {
            Language = this.Language,
            Units = this.Units,
            Fonts = this.Fonts,
            ImageMimeTypes = this.ImageMimeTypes,
            LockLayout = this.LockLayout,
            Document = this.Document,
            StoreUnsavedReport = this.StoreUnsavedReport,
            StoreUserPreferences = this.StoreUserPreferences,
            DisableFocusTimer = this.DisableFocusTimer,
            DisableSystemClipboard = this.DisableSystemClipboard,
            Editor = this.EditorSettings,
            AppBar = this.AppBarSettings,
            Menu = this.MenuSettings,
            StatusBar = this.StatusBarSettings,
            PropertyGrid = this.PropertyGridSettings,
            Documents = this.DocumentsSettings,
            Data = this.DataSettings,
            Styles = this.StylesSettings,
            Server = this.MakeServer(),
            Title = this.TitleSettings,
            Preview = this.PreviewSettings,
            Rpx = this.RpxSettings,
            Rdlx = this.RdlxSettings,
            ToolBar = this.ToolBarSettings
        };
    }

    /// <summary>
    /// A null ServerSettings parameter still yields an object, with the default Url and a null
    /// OnBeforeRequest.
    /// </summary>
    private ServerSettings MakeServer()
    {
        return new ServerSettings
        {
            Url = this.MakeServerUrl(),
            OnBeforeRequest = this.ServerSettings?.OnBeforeRequest
        };
    }

    /// <summary>
    /// Null or empty gives the relative "api". An absolute base is resolved against "api" with
    /// standard URI rules: a base ending in "/reports/" gives ".../reports/api", but "/reports"
    /// without the slash gives ".../api" because the last segment is replaced. Any other value is
    /// returned unchanged.
    /// </summary>
    private string MakeServerUrl()
    {
        if (string.IsNullOrEmpty(this.ServerSettings?.Url))
        {
            return "api";
        }

        if (Uri.TryCreate(this.ServerSettings.Url, UriKind.Absolute, out var serverUri))
        {
            var endpointUri = new Uri(serverUri, "api");
            return endpointUri.AbsoluteUri;
        }

        return this.ServerSettings.Url;
    }

    #region Components API

    /// <summary>
    /// _designer is null until the first render finishes, so reading this earlier throws
    /// NullReferenceException; the same holds for Documents and Notifications.
    /// </summary>
    public App App
    {
        get
        {
            return _designer.App;
        }
    }

    public Documents Documents
    {
        get
        {
            return _designer.Documents;
        }
    }

    public Notifications Notifications
    {
        get
        {
            return _designer.Notifications;
        }
    }

    #endregion Components API

    async ValueTask IAsyncDisposable.DisposeAsync()
    {
        // The wrapper is absent if the component is disposed before its first render completed.
        if (_designer != null)
        {
            await _designer.DisposeAsync();
        }
    }

    #region Designer stuff

    /// <summary>
    /// Assigned only during the first render in OnAfterRenderAsync.
    /// </summary>
    private DesignerWrapper _designer;
    /// <summary>
    /// Interlocked.Increment on the shared static counter gives each instance its own id even
    /// across threads: the first is "ar-designer-1", the next "ar-designer-2".
    /// </summary>
    private readonly string _designerId = "ar-designer-" + System.Threading.Interlocked.Increment(ref _index);
    private static int _index;

    #endregion Designer stuff
}
