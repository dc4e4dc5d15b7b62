using GrapeCity.ActiveReports.Blazor.Designer.Internal;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Designer
{
    /// <summary>
    /// Represents a font header.
    /// </summary>
    public class FontHeader
    {
        /// <summary>Gets or sets the header.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Header { get; set; }
    }

    /// <summary>
    /// Represents the documents settings.
    /// </summary>
    public class DocumentsSettings
    {
        /// <summary>
        /// Gets or sets the file view.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public FileView? FileView { get; set; }
        /// <summary>
        /// Gets or sets the object containing C# methods for controlling documents interaction.
        /// </summary>
        [JsonIgnore]
        public Handlers Handlers { get; set; }
    }

    /// <summary>
    /// Contains the information about the changes made in the document.
    /// </summary>
    public class ChangedDocumentOptions
    {
        /// <summary>
        /// Gets or sets additional information about the document.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public object? Document { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the document has unsaved changes.
        /// </summary>
        public bool HasUnsavedChanges { get; set; }
    }

    /// <summary>Holds every setting handed to the designer when it starts.</summary>
    public class DesignerSettings
    {
        /// <summary>The language of the designer's interface.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Language { get; set; }

        /// <summary>The measurement units of the designer.</summary>
        public Units Units { get; set; }

        /// <summary>The fonts offered by the designer: font names and font headers.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public object[] Fonts { get; set; }

        /// <summary>The image MIME types the designer accepts.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string[] ImageMimeTypes { get; set; }

        /// <summary>Whether the layout of the document is locked against edits.</summary>
        public bool LockLayout { get; set; }

        /// <summary>The document opened when the designer starts.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Document Document { get; set; }

        /// <summary>Whether the designer keeps an unsaved report between sessions.</summary>
        public bool StoreUnsavedReport { get; set; }

        /// <summary>Whether the designer keeps the user's preferences.</summary>
        public bool StoreUserPreferences { get; set; }

        /// <summary>Whether the designer's focus timer is off.</summary>
        public bool DisableFocusTimer { get; set; }

        /// <summary>Whether the designer stays away from the system clipboard.</summary>
        public bool DisableSystemClipboard { get; set; }

        /// <summary>The editor settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public EditorSettings Editor { get; set; }

        /// <summary>The app bar settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public AppBarSettings AppBar { get; set; }

        /// <summary>The menu settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public MenuSettings Menu { get; set; }

        /// <summary>The status bar settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public StatusBarSettings StatusBar { get; set; }

        /// <summary>The property grid settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public PropertyGridSettings PropertyGrid { get; set; }

        /// <summary>The documents settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public DocumentsSettings Documents { get; set; }

        /// <summary>The data settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public DataSettings Data { get; set; }

        /// <summary>The styles settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public StylesSettings Styles { get; set; }

        /// <summary>The report server settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public ServerSettings Server { get; set; }

        /// <summary>The settings of the browser tab's title.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public TitleSettings Title { get; set; }

        /// <summary>The preview settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public PreviewSettings Preview { get; set; }

        /// <summary>The settings of rpx documents.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public RpxSettings Rpx { get; set; }

        /// <summary>The settings of rdlx documents.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public RdlxSettings Rdlx { get; set; }

        /// <summary>The tool bar settings.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public ToolBarSettings ToolBar { get; set; }
    }

    /// <summary>Names the document the designer opens at start.</summary>
    public class Document
    {
        /// <summary>The id of the document on the server.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Id { get; set; }

        /// <summary>The type of the document.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public SupportedDocumentType? Type { get; set; }
    }

    /// <summary>Holds the texts of one language for the designer.</summary>
    public class LocalizationResources
    {
        /// <summary>The language code, such as "fr".</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Language { get; set; }

        /// <summary>The JSON array of resource bundles: { "ns", "lng", "resources" }.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Resources { get; set; }
    }

    /// <summary>Holds the options of a request the designer sends to the server.</summary>
    public class RequestInit
    {
        /// <summary>The headers of the request.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Dictionary<string, string> Headers { get; set; }
    }

    /// <summary>Tells where and what the viewer shows.</summary>
    public class ViewerSettings
    {
        /// <summary>The id of the element to show the viewer in.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Element { get; set; }

        /// <summary>The document to show.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public CurrentDocumentInfo DocumentInfo { get; set; }
    }

    /// <summary>The settings of the file view.</summary>
    public class FileView
    {
        /// <summary>Whether the file view is shown.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? Visible { get; set; }
    }

    /// <summary>Holds the C# methods called at the steps of a document's life.</summary>
    public class Handlers
    {
        /// <summary>Called before a save; returning false cancels it.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Func<SaveDocumentInfo, bool> OnBeforeSave { get; set; }

        /// <summary>Called after a save.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Action<SaveDocumentInfo> OnAfterSave { get; set; }

        /// <summary>Called before a document is opened; returning false cancels it.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Func<bool> OnBeforeOpen { get; set; }

        /// <summary>Called after a document is opened.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Action OnAfterOpen { get; set; }

        /// <summary>Called before a document is created; returning false cancels it.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Func<bool> OnBeforeCreate { get; set; }

        /// <summary>Called after a document is created.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Action OnAfterCreate { get; set; }

        /// <summary>Called when the document's info changes.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Action<UpdateDocumentOptions> OnInfoUpdate { get; set; }

        /// <summary>Called when the document's content changes.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Action<ChangedDocumentOptions> OnDocumentChanged { get; set; }
    }

    /// <summary>The settings of the app bar.</summary>
    public class AppBarSettings
    {
        /// <summary>Whether the app bar is shown.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? Visible { get; set; }
    }

    /// <summary>The settings of the menu.</summary>
    public class MenuSettings
    {
        /// <summary>Whether the menu is shown.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? Visible { get; set; }
    }

    /// <summary>The settings of the status bar.</summary>
    public class StatusBarSettings
    {
        /// <summary>Whether the status bar is shown.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? Visible { get; set; }
    }

    /// <summary>The settings of the tool bar.</summary>
    public class ToolBarSettings
    {
        /// <summary>Whether the tool bar is shown.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? Visible { get; set; }
    }

    /// <summary>The settings of the styles panel.</summary>
    public class StylesSettings
    {
        /// <summary>Whether the styles panel is shown.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? Visible { get; set; }
    }

    /// <summary>The settings of the editor.</summary>
    public class EditorSettings
    {
        /// <summary>Whether the grid is shown.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? ShowGrid { get; set; }
    }

    /// <summary>The settings of the browser tab's title.</summary>
    public class TitleSettings
    {
        /// <summary>Whether the designer leaves the title alone.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? Disabled { get; set; }
    }

    /// <summary>The settings of the preview.</summary>
    public class PreviewSettings
    {
        /// <summary>Whether the document can be previewed.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? CanPreview { get; set; }

        /// <summary>Called to show the viewer for the current document.</summary>
        [JsonIgnore]
        public Action<ViewerSettings> OpenViewer { get; set; }
    }

    /// <summary>The settings of rpx documents.</summary>
    public class RpxSettings
    {
        /// <summary>Whether rpx documents are allowed.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public bool? Enabled { get; set; }
    }

    /// <summary>The settings of the property grid.</summary>
    public class PropertyGridSettings
    {
        /// <summary>The mode of the property grid.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Mode? Mode { get; set; }

        /// <summary>The order of the properties.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Sort? Sort { get; set; }
    }

    /// <summary>The settings of the data sources.</summary>
    public class DataSettings
    {
        /// <summary>The built-in data providers offered.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public Providers[] PredefinedProviders { get; set; }

        /// <summary>The custom data providers offered, by key and name.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonConverter(typeof(JsonButtonItemConverter))]
        public Dictionary<string, string> CustomProviders { get; set; }
    }

    /// <summary>The settings of rdlx documents.</summary>
    public class RdlxSettings
    {
        /// <summary>The syntax of expressions.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public ExpressionSyntax? ExpressionSyntax { get; set; }

        /// <summary>The items offered in the tool box.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public RdlxToolBoxItem[] ToolBoxContent { get; set; }

        /// <summary>The barcode symbologies offered.</summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public RdlxBarcodeSymbology[] BarcodeSymbologies { get; set; }
    }
}
