using GrapeCity.ActiveReports.Blazor.Designer.I;
using System;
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
        public String Header { get; set; }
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
}
