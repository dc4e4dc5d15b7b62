using System;
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Designer;

/// <summary>
/// Defines the relationship of the report server to the current layout.
/// </summary>
public class ServerSettings
{
    /// <summary>
    /// Gets or sets the URL of your report server. Set it to the root URL without the route segment, for example, https://localhost:5001.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string Url { get; set; }
    /// <summary>
    /// If set, called before the given request is submitted, so that it can be decorated with authorization parameters among others.
    /// </summary>
    [JsonIgnore]
    public Func<RequestInit, RequestInit> OnBeforeRequest { get; set; }
}
