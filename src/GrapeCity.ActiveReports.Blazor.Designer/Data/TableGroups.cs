using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Designer;

/// <summary>
/// Defines the table groups of the report.
/// </summary>
public class TableGroups
{
    /// <summary>
    /// Gets or sets styles to use for the groups in the report.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public TableStyles[] Styles { get; set; }
}
